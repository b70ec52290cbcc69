using System;
using System.ComponentModel;
using System.Drawing;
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
    /// flag is set before cc() and cb() run, so both already see it as true.
    /// </summary>
    public TrayForm() {
        flag = true;
        cc();
        cb();
    }

    /// <summary>
    /// AppHost.gn() runs before the owned components are released. Everything here, including the
    /// base call, happens only when disposing is true.
    /// </summary>
    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            AppHost.gn();

            if (components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
