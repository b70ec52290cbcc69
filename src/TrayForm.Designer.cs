using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class TrayForm {
    private void InitializeComponent() {
        this.components = new Container();
        this.notifyIcon = new NotifyIcon(this.components);
        // Mono's NotifyIcon does not join the container it is given; disposing it with the others
        // takes the icon down before the message loop ends.
        this.components.Add(this.notifyIcon);
        this.contextMenuStrip = new ContextMenuStrip(this.components);
        this.menuItem1 = new ToolStripMenuItem();
        this.menuItem2 = new ToolStripMenuItem();
        this.menuItem3 = new ToolStripMenuItem();
        this.separator1 = new ToolStripSeparator();
        this.menuItem4 = new ToolStripMenuItem();
        this.menuItem5 = new ToolStripMenuItem();
        this.menuItem6 = new ToolStripMenuItem();
        this.separator2 = new ToolStripSeparator();
        this.menuItem7 = new ToolStripMenuItem();
        this.saveFileDialog = new SaveFileDialog();
        this.contextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
        this.notifyIcon.Icon = IconProvider.GetIcon();
        this.notifyIcon.Text = AppInfo.GetProductName();
        this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3,
            this.separator1,
            this.menuItem4,
            this.menuItem5,
            this.menuItem6,
            this.separator2,
            this.menuItem7});
        this.menuItem1.Text = "Capture";
        this.menuItem1.Click += new EventHandler(this.HandleCaptureClick);
        this.menuItem2.Text = "Save last capture as…";
        this.menuItem2.Click += new EventHandler(this.HandleSaveAsClick);
        this.menuItem3.Text = "Copy last capture";
        this.menuItem3.Click += new EventHandler(this.HandleCopyClick);
        this.menuItem4.Text = "Options…";
        this.menuItem4.Click += new EventHandler(this.HandleOptionsClick);
        this.menuItem5.Text = "Connection…";
        this.menuItem5.Click += new EventHandler(this.HandleConnectionClick);
        this.menuItem6.Text = "About…";
        this.menuItem6.Click += new EventHandler(this.HandleAboutClick);
        this.menuItem7.Text = "Exit";
        this.menuItem7.Click += new EventHandler(this.HandleExitClick);
        this.saveFileDialog.Filter = "BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg)|*.jpg|PNG (*.png)|*.png|TIFF (*.tif)|*.tif";
        this.ShowInTaskbar = false;
        this.contextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
