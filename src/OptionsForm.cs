using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Options dialog; only its fields and disposal appear here.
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
