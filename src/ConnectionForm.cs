/*
 * Loads the saved settings into four text boxes when the dialog is built. OK parses the port,
 * writes all four values back into the same Config object and saves it. Test sends the typed
 * values to Countdown.ju without saving anything. Cancel closes through the button's DialogResult,
 * so nothing is written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Connection settings dialog: the licence server's address, port, user and password.
/// </summary>
public sealed class ConnectionForm : Form {
    private IContainer components;
    private Button button1;
    private GroupBox groupBox1;
    private Button button2;
    private Button button3;
    private TextBox textBox1;
    private Label label1;
    private TextBox textBox2;
    private Label label2;
    private Label label3;
    private TextBox textBox3;
    private Label label4;
    private TextBox textBox4;
    private Config config;

    public ConnectionForm() {
        this.InitializeComponent();
        // The boxes show the settings as they were saved when the dialog opened, and OK writes
        // back into this same object.
        this.config = Config.Load();
        this.textBox1.Text = this.config.Server;
        this.textBox2.Text = this.config.Port.ToString();
        this.textBox3.Text = this.config.User;
        this.textBox4.Text = this.config.Password;
    }

    /// <summary>
    /// Saves the typed settings. A port that is not a number is refused: the dialog stays open
    /// with the port selected.
    /// </summary>
    private void HandleOkClick(Object sender, EventArgs e) {
        Int32 port;
        // The port is checked before any field is assigned, so a refused port leaves config
        // untouched.
        if (!Int32.TryParse(this.textBox2.Text, out port)) {
            this.textBox2.Focus();
            this.textBox2.SelectAll();
            return;
        }

        this.config.Server = this.textBox1.Text;
        this.config.Port = port;
        this.config.User = this.textBox3.Text;
        this.config.Password = this.textBox4.Text;
        this.config.Save();
        this.Close();
    }

    /// <summary>
    /// Asks the server with the typed values, not the saved ones.
    /// </summary>
    private void HandleTestClick(Object sender, EventArgs e) {
        Int32 port;
        // A port that fails to parse stays 0 and the test still runs, so "abc" is tried as port 0.
        Int32.TryParse(this.textBox2.Text, out port);
        if (Countdown.ju(this.textBox1.Text, port, this.textBox3.Text, this.textBox4.Text)) {
            MessageBox.Show(this, "The server granted a licence.", this.Text);
        } else {
            MessageBox.Show(this, "The server refused: no licence was granted.", this.Text);
        }
    }

    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.groupBox1 = new GroupBox();
        this.label1 = new Label();
        this.textBox1 = new TextBox();
        this.label2 = new Label();
        this.textBox2 = new TextBox();
        this.label3 = new Label();
        this.textBox3 = new TextBox();
        this.label4 = new Label();
        this.textBox4 = new TextBox();
        this.button1 = new Button();
        this.button2 = new Button();
        this.button3 = new Button();
        this.SuspendLayout();
        this.groupBox1.Controls.Add(this.label1);
        this.groupBox1.Controls.Add(this.textBox1);
        this.groupBox1.Controls.Add(this.label2);
        this.groupBox1.Controls.Add(this.textBox2);
        this.groupBox1.Controls.Add(this.label3);
        this.groupBox1.Controls.Add(this.textBox3);
        this.groupBox1.Controls.Add(this.label4);
        this.groupBox1.Controls.Add(this.textBox4);
        this.groupBox1.Location = new Point(12, 12);
        this.groupBox1.Size = new Size(260, 134);
        this.groupBox1.Text = "Licence server";
        this.label1.AutoSize = true;
        this.label1.Location = new Point(10, 25);
        this.label1.Text = "Server:";
        this.textBox1.Location = new Point(80, 22);
        this.textBox1.Size = new Size(165, 20);
        this.label2.AutoSize = true;
        this.label2.Location = new Point(10, 52);
        this.label2.Text = "Port:";
        this.textBox2.Location = new Point(80, 49);
        this.textBox2.Size = new Size(165, 20);
        this.label3.AutoSize = true;
        this.label3.Location = new Point(10, 79);
        this.label3.Text = "User:";
        this.textBox3.Location = new Point(80, 76);
        this.textBox3.Size = new Size(165, 20);
        this.label4.AutoSize = true;
        this.label4.Location = new Point(10, 106);
        this.label4.Text = "Password:";
        this.textBox4.Location = new Point(80, 103);
        this.textBox4.PasswordChar = '*';
        this.textBox4.Size = new Size(165, 20);
        this.button3.Location = new Point(12, 156);
        this.button3.Text = "Test";
        this.button3.Click += new EventHandler(this.HandleTestClick);
        this.button1.Location = new Point(116, 156);
        this.button1.Text = "OK";
        this.button1.Click += new EventHandler(this.HandleOkClick);
        this.button2.DialogResult = DialogResult.Cancel;
        this.button2.Location = new Point(197, 156);
        this.button2.Text = "Cancel";
        this.AcceptButton = this.button1;
        this.CancelButton = this.button2;
        this.ClientSize = new Size(284, 191);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.button3);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.button2);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Connection";
        this.ResumeLayout(false);

    }
}
