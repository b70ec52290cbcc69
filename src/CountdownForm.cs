/*
 * Shows how many trial days remain, read from Countdown.hu() on Load. It records in result how the
 * window was left, and the caller reads that through GetResult after ShowDialog returns. Accept
 * and Close set the outcome directly. Connect opens the connection settings and accepts only if
 * Countdown.ju() then reports a licence. With no control box, the window is closed through these
 * buttons or with Esc, which clicks closeButton as the CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class CountdownForm : Form {
    private TrayForm trayForm;
    private DialogOutcome result;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button acceptButton;
    private System.Windows.Forms.Button connectButton;
    private System.Windows.Forms.Label remainingLabel;
    private System.Windows.Forms.ProgressBar remainingProgressBar;
    private System.Windows.Forms.Label minimumLabel;
    private System.Windows.Forms.Label maximumLabel;
    private System.Windows.Forms.Label versionLabel;
    private System.Windows.Forms.Button closeButton;

    public CountdownForm(TrayForm app) {
        this.trayForm = app;
        this.InitializeComponent();
        this.InitializeText();
    }

    private void InitializeText() {
        this.versionLabel.Text = AppInfo.GetProductName() + ResourceStrings.GetString(1619436175) + AppInfo.GetProductVersion() + ResourceStrings.GetString(1619439004) + AppInfo.GetCompanyName();
    }

    /// <summary>
    /// Read this after ShowDialog returns; it holds whatever the last button handler stored.
    /// </summary>
    public DialogOutcome GetResult() {
        return this.result;
    }

    private void HandleAcceptClick(object sender, EventArgs e) {
        this.result = DialogOutcome.Accept;
        this.Close();
    }

    private void HandleConnectClick(object sender, EventArgs e) {
        ConnectionForm connectionForm = new ConnectionForm();
        connectionForm.ShowDialog(this);
        // The check runs however the connection dialog was closed, including when it was
        // cancelled.
        if (Countdown.ju()) {
            this.result = DialogOutcome.Accept;
            this.Close();
        }
    }

    private void HandleLoad(object sender, EventArgs e) {
        Int32 daysLeft = Countdown.hu();
        // The bar counts used days on its 0–14 scale, so 10 days left gives 4. With 14 days left
        // it shows 1 instead of 0, so a fresh trial still shows a sliver. A value of hu() outside
        // 0–14 falls outside the bar's range.
        if (daysLeft == 14) {
            this.remainingProgressBar.Value = 1;
        } else {
            this.remainingProgressBar.Value = 14 - daysLeft;
        }

        // At 0 days the bar is full and Accept is disabled, which leaves Close or Connect.
        if (daysLeft == 0) {
            this.remainingLabel.Text = ResourceStrings.GetString(1619436165);
            this.acceptButton.Enabled = false;
        } else {
            this.remainingLabel.Text = ResourceStrings.GetString(1619436106) + daysLeft + ResourceStrings.GetString(1619436131);
        }
    }

    private void HandleCloseClick(object sender, EventArgs e) {
        this.result = DialogOutcome.Cancel;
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CountdownForm));
        this.acceptButton = new System.Windows.Forms.Button();
        this.connectButton = new System.Windows.Forms.Button();
        this.remainingLabel = new System.Windows.Forms.Label();
        this.remainingProgressBar = new System.Windows.Forms.ProgressBar();
        this.minimumLabel = new System.Windows.Forms.Label();
        this.maximumLabel = new System.Windows.Forms.Label();
        this.versionLabel = new System.Windows.Forms.Label();
        this.closeButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        this.acceptButton.Location = new System.Drawing.Point(30, 74);
        this.acceptButton.Name = ResourceStrings.GetString(1619436157);
        this.acceptButton.Size = new System.Drawing.Size(80, 23);
        this.acceptButton.TabIndex = 0;
        this.acceptButton.Text = ResourceStrings.GetString(1619436038);
        this.acceptButton.UseVisualStyleBackColor = true;
        this.acceptButton.Click += new System.EventHandler(this.HandleAcceptClick);
        this.connectButton.Location = new System.Drawing.Point(183, 74);
        this.connectButton.Name = ResourceStrings.GetString(1619435849);
        this.connectButton.Size = new System.Drawing.Size(73, 23);
        this.connectButton.TabIndex = 1;
        this.connectButton.Text = ResourceStrings.GetString(1619436072);
        this.connectButton.UseVisualStyleBackColor = true;
        this.connectButton.Click += new System.EventHandler(this.HandleConnectClick);
        this.remainingLabel.AutoSize = true;
        this.remainingLabel.Location = new System.Drawing.Point(57, 25);
        this.remainingLabel.Name = ResourceStrings.GetString(1619436092);
        this.remainingLabel.Size = new System.Drawing.Size(167, 13);
        this.remainingLabel.TabIndex = 4;
        this.remainingLabel.Text = ResourceStrings.GetString(1619436484);
        this.remainingProgressBar.Location = new System.Drawing.Point(30, 50);
        this.remainingProgressBar.Maximum = 14;
        this.remainingProgressBar.Name = ResourceStrings.GetString(1619436529);
        this.remainingProgressBar.Size = new System.Drawing.Size(226, 13);
        this.remainingProgressBar.Step = 3;
        this.remainingProgressBar.TabIndex = 5;
        this.remainingProgressBar.Value = 1;
        this.minimumLabel.AutoSize = true;
        this.minimumLabel.Location = new System.Drawing.Point(11, 50);
        this.minimumLabel.Name = ResourceStrings.GetString(1619438889);
        this.minimumLabel.Size = new System.Drawing.Size(13, 13);
        this.minimumLabel.TabIndex = 6;
        this.minimumLabel.Text = ResourceStrings.GetString(1619436420);
        this.maximumLabel.AutoSize = true;
        this.maximumLabel.Location = new System.Drawing.Point(262, 50);
        this.maximumLabel.Name = ResourceStrings.GetString(1619439312);
        this.maximumLabel.Size = new System.Drawing.Size(19, 13);
        this.maximumLabel.TabIndex = 7;
        this.maximumLabel.Text = ResourceStrings.GetString(1619436444);
        this.versionLabel.AutoSize = true;
        this.versionLabel.Location = new System.Drawing.Point(117, 9);
        this.versionLabel.Name = ResourceStrings.GetString(1619438852);
        this.versionLabel.Size = new System.Drawing.Size(72, 13);
        this.versionLabel.TabIndex = 2;
        this.versionLabel.Text = ResourceStrings.GetString(1619438852);
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.closeButton.Location = new System.Drawing.Point(116, 74);
        this.closeButton.Name = ResourceStrings.GetString(1619437116);
        this.closeButton.Size = new System.Drawing.Size(61, 23);
        this.closeButton.TabIndex = 8;
        this.closeButton.Text = ResourceStrings.GetString(1619436795);
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.HandleCloseClick);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        this.ClientSize = new System.Drawing.Size(289, 111);
        this.ControlBox = false;
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.maximumLabel);
        this.Controls.Add(this.minimumLabel);
        this.Controls.Add(this.remainingProgressBar);
        this.Controls.Add(this.remainingLabel);
        this.Controls.Add(this.versionLabel);
        this.Controls.Add(this.connectButton);
        this.Controls.Add(this.acceptButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString(1619436437))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = ResourceStrings.GetString(1619436474);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(1619436364);
        this.Load += new System.EventHandler(this.HandleLoad);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
