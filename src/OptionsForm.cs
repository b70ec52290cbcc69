/*
 * Binds the fields of a Config passed in by the caller to the dialog's controls. OK copies them
 * back into that same object and saves it, so the caller sees the changes without loading again.
 * The format is stored as the index of the checked button in formatButtons, which ties the meaning
 * of config.Format to that array's order. Cancel closes without touching config.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Options dialog: the capture's area, format, folder, file-name prefix, delay and notice.
/// </summary>
public sealed class OptionsForm : Form {
    private IContainer components;
    private GroupBox groupBox1;
    private RadioButton radioButton1;
    private RadioButton radioButton2;
    private Label label1;
    private TextBox textBox1;
    private Label label2;
    private TextBox textBox2;
    private CheckBox checkBox1;
    private RadioButton radioButton3;
    private RadioButton radioButton4;
    private RadioButton radioButton5;
    private RadioButton radioButton6;
    private RadioButton radioButton7;
    private Button button1;
    private Button button2;
    private GroupBox groupBox2;
    private GroupBox groupBox3;
    private FolderBrowserDialog folderBrowserDialog;
    private Button button3;
    private ComboBox comboBox1;
    private Label label3;
    private Label label4;
    private Label label5;
    private Config config;
    private RadioButton[] formatButtons;

    public OptionsForm(Config config) {
        this.InitializeComponent();
        this.config = config;
        // The order BMP, GIF, JPEG, PNG, TIFF gives config.Format its meaning. Format must lie in
        // 0–4, or indexing formatButtons below throws.
        this.formatButtons = new RadioButton[] { this.radioButton3, this.radioButton4, this.radioButton5, this.radioButton6, this.radioButton7 };
        this.radioButton1.Checked = !config.AllScreens;
        this.radioButton2.Checked = config.AllScreens;
        this.formatButtons[config.Format].Checked = true;
        this.textBox1.Text = config.Folder;
        this.textBox2.Text = config.Prefix;
        // The items are boxed Int32 values matched by Equals, so a Delay missing from the list,
        // such as 4, leaves nothing selected.
        this.comboBox1.SelectedItem = config.Delay;
        this.checkBox1.Checked = config.ShowNotice;
    }

    private void HandleOkClick(Object sender, EventArgs e) {
        this.config.AllScreens = this.radioButton2.Checked;
        // The constructor checks one button and all five share a group box, so one is checked here
        // and the index falls in 0–4.
        this.config.Format = Array.FindIndex(this.formatButtons, button => button.Checked);
        this.config.Folder = this.textBox1.Text;
        this.config.Prefix = this.textBox2.Text;
        // With nothing selected, SelectedItem is null and Convert.ToInt32(null) gives 0, so a
        // Delay missing from the list is saved as 0 seconds.
        this.config.Delay = Convert.ToInt32(this.comboBox1.SelectedItem);
        this.config.ShowNotice = this.checkBox1.Checked;
        this.config.Save();
        this.Close();
    }

    private void HandleBrowseClick(Object sender, EventArgs e) {
        // The dialog opens at the typed folder, and Cancel leaves the text as it was.
        this.folderBrowserDialog.SelectedPath = this.textBox1.Text;
        if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK) {
            this.textBox1.Text = this.folderBrowserDialog.SelectedPath;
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
        this.radioButton1 = new RadioButton();
        this.radioButton2 = new RadioButton();
        this.groupBox2 = new GroupBox();
        this.radioButton3 = new RadioButton();
        this.radioButton4 = new RadioButton();
        this.radioButton5 = new RadioButton();
        this.radioButton6 = new RadioButton();
        this.radioButton7 = new RadioButton();
        this.groupBox3 = new GroupBox();
        this.label1 = new Label();
        this.textBox1 = new TextBox();
        this.button3 = new Button();
        this.label2 = new Label();
        this.textBox2 = new TextBox();
        this.label3 = new Label();
        this.comboBox1 = new ComboBox();
        this.label4 = new Label();
        this.checkBox1 = new CheckBox();
        this.label5 = new Label();
        this.button1 = new Button();
        this.button2 = new Button();
        this.folderBrowserDialog = new FolderBrowserDialog();
        this.SuspendLayout();
        this.groupBox1.Controls.Add(this.radioButton1);
        this.groupBox1.Controls.Add(this.radioButton2);
        this.groupBox1.Location = new Point(12, 12);
        this.groupBox1.Size = new Size(150, 72);
        this.groupBox1.Text = "Area";
        this.radioButton1.AutoSize = true;
        this.radioButton1.Location = new Point(10, 20);
        this.radioButton1.Text = "Primary screen";
        this.radioButton2.AutoSize = true;
        this.radioButton2.Location = new Point(10, 44);
        this.radioButton2.Text = "All screens";
        this.groupBox2.Controls.Add(this.radioButton3);
        this.groupBox2.Controls.Add(this.radioButton4);
        this.groupBox2.Controls.Add(this.radioButton5);
        this.groupBox2.Controls.Add(this.radioButton6);
        this.groupBox2.Controls.Add(this.radioButton7);
        this.groupBox2.Location = new Point(174, 12);
        this.groupBox2.Size = new Size(186, 72);
        this.groupBox2.Text = "Format";
        this.radioButton3.Location = new Point(10, 20);
        this.radioButton3.Size = new Size(55, 20);
        this.radioButton3.Text = "BMP";
        this.radioButton4.Location = new Point(65, 20);
        this.radioButton4.Size = new Size(55, 20);
        this.radioButton4.Text = "GIF";
        this.radioButton5.Location = new Point(120, 20);
        this.radioButton5.Size = new Size(55, 20);
        this.radioButton5.Text = "JPEG";
        this.radioButton6.Location = new Point(10, 44);
        this.radioButton6.Size = new Size(55, 20);
        this.radioButton6.Text = "PNG";
        this.radioButton7.Location = new Point(65, 44);
        this.radioButton7.Size = new Size(55, 20);
        this.radioButton7.Text = "TIFF";
        this.groupBox3.Controls.Add(this.label1);
        this.groupBox3.Controls.Add(this.textBox1);
        this.groupBox3.Controls.Add(this.button3);
        this.groupBox3.Controls.Add(this.label2);
        this.groupBox3.Controls.Add(this.textBox2);
        this.groupBox3.Controls.Add(this.label3);
        this.groupBox3.Controls.Add(this.comboBox1);
        this.groupBox3.Controls.Add(this.label4);
        this.groupBox3.Controls.Add(this.checkBox1);
        this.groupBox3.Controls.Add(this.label5);
        this.groupBox3.Location = new Point(12, 92);
        this.groupBox3.Size = new Size(348, 152);
        this.groupBox3.Text = "Files";
        this.label1.AutoSize = true;
        this.label1.Location = new Point(10, 25);
        this.label1.Text = "Folder:";
        this.textBox1.Location = new Point(70, 22);
        this.textBox1.Size = new Size(186, 20);
        this.button3.Location = new Point(262, 20);
        this.button3.Text = "Browse…";
        this.button3.Click += new EventHandler(this.HandleBrowseClick);
        this.label2.AutoSize = true;
        this.label2.Location = new Point(10, 53);
        this.label2.Text = "Prefix:";
        this.textBox2.Location = new Point(70, 50);
        this.textBox2.Size = new Size(186, 20);
        this.label3.AutoSize = true;
        this.label3.Location = new Point(10, 81);
        this.label3.Text = "Delay:";
        this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBox1.Items.AddRange(new Object[] { 0, 1, 2, 3, 5, 10 });
        this.comboBox1.Location = new Point(70, 78);
        this.comboBox1.Size = new Size(60, 21);
        this.label4.AutoSize = true;
        this.label4.Location = new Point(136, 81);
        this.label4.Text = "seconds";
        this.checkBox1.AutoSize = true;
        this.checkBox1.Location = new Point(10, 104);
        this.checkBox1.Text = "Show a notice after saving";
        this.label5.AutoSize = true;
        this.label5.Location = new Point(10, 128);
        this.label5.Text = "Files are named prefix + yyyyMMdd-HHmmss + extension.";
        this.button1.Location = new Point(204, 254);
        this.button1.Text = "OK";
        this.button1.Click += new EventHandler(this.HandleOkClick);
        this.button2.DialogResult = DialogResult.Cancel;
        this.button2.Location = new Point(285, 254);
        this.button2.Text = "Cancel";
        this.AcceptButton = this.button1;
        this.CancelButton = this.button2;
        this.ClientSize = new Size(372, 289);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox3);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.button2);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Options";
        this.ResumeLayout(false);

    }
}
