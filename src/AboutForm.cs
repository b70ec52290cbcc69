/*
 * A fixed-size window with read-only details text, a clickable link and a close button. The caller
 * fills the text and the link through SetDetailsText and SetLinkText before showing it. A click on
 * the link passes the label's current text to Process.Start, and a failure there is reported in a
 * message box instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public sealed class AboutForm : Form {
    private IContainer components;
    private TextBox detailsTextBox;
    private LinkLabel linkLabel;
    private Button closeButton;

    public AboutForm() {
        this.InitializeComponent();
        // Runs after InitializeComponent, so this title replaces the one InitializeComponent sets.
        this.ApplyIconAndTitle();
    }

    /// <summary>
    /// Uses the icon from IconProvider.GetIcon() instead of a designer resource.
    /// </summary>
    private void ApplyIconAndTitle() {
        this.Icon = IconProvider.GetIcon();
        this.Text = ResourceStrings.GetString(1619436372);
    }

    private void HandleLoad(Object sender, EventArgs e) {
        // Focus starts on the link rather than on the details box, even though the box has tab
        // index 0.
        this.linkLabel.Select();
    }

    /// <summary>
    /// Sets the information shown in this form.
    /// </summary>
    public void SetDetailsText(String text) {
        this.detailsTextBox.Text = text;
    }

    /// <summary>
    /// Returns the link currently shown by this form.
    /// </summary>
    public String GetLinkText() {
        return this.linkLabel.Text;
    }

    /// <summary>
    /// Sets the link to show in the link area.
    /// </summary>
    public void SetLinkText(String url) {
        this.linkLabel.Text = url;
    }

    private void HandleLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e) {
        try {
            // Whatever text SetLinkText last stored is what gets opened; an exception of any type
            // is caught below.
            Process.Start(this.GetLinkText());
        } catch {
            MessageBox.Show(this, ResourceStrings.GetString(1619436390), ResourceStrings.GetString(1619436348), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    private void HandleCloseClick(Object sender, EventArgs e) {
        this.Close();
    }

    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.detailsTextBox = new System.Windows.Forms.TextBox();
        this.linkLabel = new System.Windows.Forms.LinkLabel();
        this.closeButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        this.detailsTextBox.Location = new System.Drawing.Point(12, 12);
        this.detailsTextBox.Multiline = true;
        this.detailsTextBox.Name = ResourceStrings.GetString(1619442892);
        this.detailsTextBox.ReadOnly = true;
        this.detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.detailsTextBox.Size = new System.Drawing.Size(384, 56);
        this.detailsTextBox.TabIndex = 0;
        this.linkLabel.AutoSize = true;
        this.linkLabel.Location = new System.Drawing.Point(9, 82);
        this.linkLabel.Name = ResourceStrings.GetString(1619442908);
        this.linkLabel.Size = new System.Drawing.Size(34, 13);
        this.linkLabel.TabIndex = 2;
        this.linkLabel.TabStop = true;
        this.linkLabel.Text = ResourceStrings.GetString(1619442908);
        this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleLinkClicked);
        this.closeButton.Location = new System.Drawing.Point(321, 104);
        this.closeButton.Name = ResourceStrings.GetString(1619442921);
        this.closeButton.Size = new System.Drawing.Size(75, 23);
        this.closeButton.TabIndex = 3;
        this.closeButton.Text = ResourceStrings.GetString(1619437513);
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.HandleCloseClick);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(408, 138);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.linkLabel);
        this.Controls.Add(this.detailsTextBox);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = ResourceStrings.GetString(1619442937);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(1619442937);
        this.Load += new System.EventHandler(this.HandleLoad);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
