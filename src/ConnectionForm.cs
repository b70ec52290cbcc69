using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Connection settings dialog; only its fields and disposal appear here.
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

    /// <summary>
    /// Releases the designer-owned components before the base form cleans up its own handle.
    /// </summary>
    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }
}
