using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public sealed partial class TrayForm : Form {
    private NotifyIcon notifyIcon;
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem menuItem1;
    private ToolStripMenuItem menuItem2;
    private ToolStripMenuItem menuItem3;
    private ToolStripMenuItem menuItem4;
    private IContainer components;
    private Config config;
    private Bitmap bitmap;
    private Boolean flag;
    private ToolStripMenuItem menuItem5;
    private SaveFileDialog saveFileDialog;
    private ToolStripMenuItem menuItem6;
    private ToolStripMenuItem menuItem7;
    private ToolStripSeparator separator1;
    private ToolStripSeparator separator2;

    /// <summary>
    /// The formats of the options' format buttons and of the save dialog's filters, in their order.
    /// </summary>
    private static readonly ImageFormat[] Formats = { ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Tiff };
    private static readonly String[] Extensions = { ".bmp", ".gif", ".jpg", ".png", ".tif" };

    /// <summary>
    /// flag is set before InitializeComponent() and cb() run, so both already see it as true.
    /// </summary>
    public TrayForm() {
        flag = true;
        InitializeComponent();
        cb();
    }

    /// <summary>
    /// Loads the settings, then the trial check: unless the licence server grants a licence, the
    /// trial window must be accepted, or the program ends here.
    /// </summary>
    private void cb() {
        this.config = Config.Load();
        if (!Countdown.ju()) {
            using (CountdownForm countdownForm = new CountdownForm(this)) {
                countdownForm.ShowDialog();
                if (countdownForm.GetResult() != DialogOutcome.Accept) {
                    Environment.Exit(0);
                }
            }
        }

        this.notifyIcon.Visible = true;
    }

    /// <summary>
    /// Waits the configured delay, copies the screen into bitmap and saves it in the configured
    /// folder. Returns the file's path; throws where the folder is missing or cannot be written.
    /// </summary>
    internal String SaveCapture() {
        Thread.Sleep(this.config.Delay * 1000);
        Rectangle bounds = this.config.AllScreens ? SystemInformation.VirtualScreen : Screen.PrimaryScreen.Bounds;
        if (this.bitmap != null) {
            this.bitmap.Dispose();
        }

        this.bitmap = new Bitmap(bounds.Width, bounds.Height);
        using (Graphics graphics = Graphics.FromImage(this.bitmap)) {
            graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
        }

        if (!Directory.Exists(this.config.Folder)) {
            throw new DirectoryNotFoundException("The folder " + this.config.Folder + " does not exist.");
        }

        String path = Path.Combine(this.config.Folder, this.config.Prefix + DateTime.Now.ToString("yyyyMMdd-HHmmss") + Extensions[this.config.Format]);
        this.bitmap.Save(path, Formats[this.config.Format]);
        return path;
    }

    private void ShowWarning(Exception exception) {
        MessageBox.Show("The capture could not be saved. " + exception.Message, AppInfo.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    private void HandleCaptureClick(Object sender, EventArgs e) {
        try {
            String path = this.SaveCapture();
            if (this.config.ShowNotice) {
                this.notifyIcon.ShowBalloonTip(5000, AppInfo.GetProductName(), path, ToolTipIcon.Info);
            }
        } catch (Exception exception) {
            this.ShowWarning(exception);
        }
    }

    /// <summary>
    /// The chosen filter gives the format. Does nothing before the first capture.
    /// </summary>
    private void HandleSaveAsClick(Object sender, EventArgs e) {
        if (this.bitmap != null && this.saveFileDialog.ShowDialog() == DialogResult.OK) {
            try {
                this.bitmap.Save(this.saveFileDialog.FileName, Formats[this.saveFileDialog.FilterIndex - 1]);
            } catch (Exception exception) {
                this.ShowWarning(exception);
            }
        }
    }

    private void HandleCopyClick(Object sender, EventArgs e) {
        if (this.bitmap != null) {
            Clipboard.SetImage(this.bitmap);
        }
    }

    /// <summary>
    /// The settings are read again first, so that saving the options keeps what the trial and the
    /// connection dialog saved meanwhile.
    /// </summary>
    private void HandleOptionsClick(Object sender, EventArgs e) {
        this.config = Config.Load();
        using (OptionsForm optionsForm = new OptionsForm(this.config)) {
            optionsForm.ShowDialog();
        }
    }

    private void HandleConnectionClick(Object sender, EventArgs e) {
        using (ConnectionForm connectionForm = new ConnectionForm()) {
            connectionForm.ShowDialog();
        }
    }

    private void HandleAboutClick(Object sender, EventArgs e) {
        using (AboutForm aboutForm = new AboutForm()) {
            aboutForm.SetDetailsText(AppInfo.GetProductName() + " " + AppInfo.GetProductVersion() + Environment.NewLine + AppInfo.GetCompanyName());
            aboutForm.ShowDialog();
        }
    }

    private void HandleExitClick(Object sender, EventArgs e) {
        this.Dispose();
    }

    /// <summary>
    /// AppHost.ExitMessageLoop() runs before the owned components are released, both only when
    /// disposing is true; the base call always runs.
    /// </summary>
    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            AppHost.ExitMessageLoop();

            if (components != null) {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }
}
