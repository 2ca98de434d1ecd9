/*
 * Shows this machine's digits in a read-only box and passes the typed key to
 * LicenseGuard.TryActivate. When the license state is Expired, cancelling, closing the form any
 * other way, or failing the third time ends the whole application. Otherwise the form just closes.
 * The constructor sets texts only after InitializeComponent has created the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ActivationForm : System.Windows.Forms.Form {
  /// <summary>
  /// Counts failed keys for this form instance only, so a newly opened form starts again at zero.
  /// </summary>
  private int failedAttempts;
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.Button activateButton;
  private System.Windows.Forms.Button cancelButton;
  private System.Windows.Forms.TextBox machineCodeTextBox;
  private System.Windows.Forms.TextBox keyTextBox;
  private System.Windows.Forms.Label machineCodeLabel;
  private System.Windows.Forms.Label keyLabel;
  private System.Windows.Forms.Label infoLabel;
  private System.Windows.Forms.LinkLabel siteLinkLabel;
  private System.Windows.Forms.Label trialsLabel;

  public ActivationForm() {
    InitializeComponent();
    machineCodeTextBox.Text = LicenseGuard.GetMachineDigits();
    // Translate(this) runs first, so the cancel, link and trials texts assigned below are the ones
    // that remain.
    AppContext.Translator.Translate(this);
    if (LicenseGuard.GetLicenseState() == LicenseMode.Expired) {
      cancelButton.Text = AppContext.Translator.Translate(StringResources.Lookup(-53491399));
    } else {
      cancelButton.Text = AppContext.Translator.Translate(StringResources.Lookup(-53491426));
    }
    siteLinkLabel.Text = LocalizedResources.LoadStringResource08();
    // The remaining trial count is passed to string.Format together with the translated text.
    trialsLabel.Text = string.Format(AppContext.Translator.Translate(StringResources.Lookup(-53491202)), LicenseGuard.GetRemainingTrials());
  }

  private void CancelButton_Click(object sender, EventArgs e) {
    if (LicenseGuard.GetLicenseState() == LicenseMode.Expired) {
      System.Windows.Forms.Application.Exit();
      return;
    }
    this.Close();
  }

  private void ActivateButton_Click(object sender, EventArgs e) {
    if (!LicenseGuard.TryActivate(keyTextBox.Text)) {
      failedAttempts++;
      System.Windows.Forms.MessageBox.Show(
        AppContext.Translator.Translate(StringResources.Lookup(-53491234)), 
        System.Windows.Forms.Application.ProductName, 
        System.Windows.Forms.MessageBoxButtons.OK, 
        System.Windows.Forms.MessageBoxIcon.Exclamation);
      // The application exits only on exactly the third failure while Expired. Any other failure
      // leaves the form open for another try.
      if (LicenseGuard.GetLicenseState() == LicenseMode.Expired && failedAttempts == 3) {
        System.Windows.Forms.Application.Exit();
        return;
      }
    } else {
      // Successful activation hides the element shown through AppContext.MainForm.Ok before confirming and
      // closing.
      AppContext.MainForm.Ok.Visible = false;
      System.Windows.Forms.MessageBox.Show(
        AppContext.Translator.Translate(StringResources.Lookup(-53491306)), 
        System.Windows.Forms.Application.ProductName, 
        System.Windows.Forms.MessageBoxButtons.OK, 
        System.Windows.Forms.MessageBoxIcon.Asterisk);
      this.Close();
    }
  }

  /// <summary>
  /// Runs for every close, including the this.Close() calls in both button handlers. If the state
  /// is Expired at that moment, the application ends no matter what closed the form.
  /// </summary>
  private void ActivationForm_FormClosing(object sender, FormClosingEventArgs e) {
    // A close that Application.Exit itself makes is already ending the application.
    if (LicenseGuard.GetLicenseState() == LicenseMode.Expired && e.CloseReason != CloseReason.ApplicationExitCall) {
      System.Windows.Forms.Application.Exit();
    }
  }

  private void SiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
    AppContext.MainForm.OpenInInternetBrowser(siteLinkLabel.Text);
  }

  protected override void Dispose(bool disposing) {
    if (disposing) {
      if (components != null) {
        components.Dispose();
      }
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Creates the controls and wires the Click, LinkClicked and FormClosing handlers. ControlBox is
  /// false, so the title bar has no close button. keyTextBox takes at most 8 characters and
  /// machineCodeTextBox is read-only.
  /// </summary>
  private void InitializeComponent() {
    this.activateButton = new System.Windows.Forms.Button();
    this.cancelButton = new System.Windows.Forms.Button();
    this.machineCodeTextBox = new System.Windows.Forms.TextBox();
    this.keyTextBox = new System.Windows.Forms.TextBox();
    this.machineCodeLabel = new System.Windows.Forms.Label();
    this.keyLabel = new System.Windows.Forms.Label();
    this.infoLabel = new System.Windows.Forms.Label();
    this.siteLinkLabel = new System.Windows.Forms.LinkLabel();
    this.trialsLabel = new System.Windows.Forms.Label();
    this.SuspendLayout();
    this.activateButton.Anchor = (
      (
          System.Windows.Forms.AnchorStyles
            .Bottom
        | 
        System.Windows.Forms.AnchorStyles
          .Right));
    this.activateButton.AutoSize = true;
    this.activateButton.Location = new System.Drawing.Point(211, 197);
    this.activateButton.Name = StringResources.Lookup(-53526262);
    this.activateButton.Size = new System.Drawing.Size(108, 26);
    this.activateButton.TabIndex = 0;
    this.activateButton.Text = StringResources.Lookup(-53491635);
    this.activateButton.UseVisualStyleBackColor = true;
    this.activateButton.Click += this.ActivateButton_Click;
    this.cancelButton.Anchor = (
      (
          System.Windows.Forms.AnchorStyles
            .Bottom
        | 
        System.Windows.Forms.AnchorStyles
          .Right));
    this.cancelButton.AutoSize = true;
    this.cancelButton.Location = new System.Drawing.Point(97, 197);
    this.cancelButton.Name = StringResources.Lookup(-53510819);
    this.cancelButton.Size = new System.Drawing.Size(108, 26);
    this.cancelButton.TabIndex = 1;
    this.cancelButton.Text = StringResources.Lookup(-53491630);
    this.cancelButton.UseVisualStyleBackColor = true;
    this.cancelButton.Click += this.CancelButton_Click;
    this.machineCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
    this.machineCodeTextBox.Location = new System.Drawing.Point(12, 119);
    this.machineCodeTextBox.Name = StringResources.Lookup(-53491674);
    this.machineCodeTextBox.ReadOnly = true;
    this.machineCodeTextBox.Size = new System.Drawing.Size(307, 20);
    this.machineCodeTextBox.TabIndex = 2;
    this.keyTextBox.Location = new System.Drawing.Point(12, 166);
    this.keyTextBox.MaxLength = 8;
    this.keyTextBox.Name = StringResources.Lookup(-53491661);
    this.keyTextBox.Size = new System.Drawing.Size(307, 20);
    this.keyTextBox.TabIndex = 3;
    this.machineCodeLabel.AutoSize = true;
    this.machineCodeLabel.Location = new System.Drawing.Point(12, 103);
    this.machineCodeLabel.Name = StringResources.Lookup(-53491691);
    this.machineCodeLabel.Size = new System.Drawing.Size(43, 13);
    this.machineCodeLabel.TabIndex = 4;
    this.machineCodeLabel.Text = StringResources.Lookup(-53491482);
    this.keyLabel.AutoSize = true;
    this.keyLabel.Location = new System.Drawing.Point(12, 150);
    this.keyLabel.Name = StringResources.Lookup(-53491468);
    this.keyLabel.Size = new System.Drawing.Size(91, 13);
    this.keyLabel.TabIndex = 5;
    this.keyLabel.Text = StringResources.Lookup(-53491506);
    this.infoLabel.Location = new System.Drawing.Point(12, 45);
    this.infoLabel.Name = StringResources.Lookup(-53491546);
    this.infoLabel.Size = new System.Drawing.Size(307, 28);
    this.infoLabel.TabIndex = 6;
    this.infoLabel.Text = StringResources.Lookup(-53491524);
    this.siteLinkLabel.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
    this.siteLinkLabel.AutoSize = true;
    this.siteLinkLabel.LinkColor = System.Drawing.Color.RoyalBlue;
    this.siteLinkLabel.Location = new System.Drawing.Point(12, 79);
    this.siteLinkLabel.Name = StringResources.Lookup(-53486769);
    this.siteLinkLabel.Size = new System.Drawing.Size(85, 13);
    this.siteLinkLabel.TabIndex = 54;
    this.siteLinkLabel.TabStop = true;
    this.siteLinkLabel.Text = StringResources.Lookup(-53490824);
    this.siteLinkLabel.LinkClicked += this.SiteLinkLabel_LinkClicked;
    this.trialsLabel.Font = new System.Drawing.Font(
      StringResources.Lookup(-53520389), 
      9.75f, 
      System.Drawing.FontStyle.Bold, 
      System.Drawing.GraphicsUnit.Point, 
      ((byte) (204)));
    this.trialsLabel.Location = new System.Drawing.Point(12, 6);
    this.trialsLabel.Name = StringResources.Lookup(-53490858);
    this.trialsLabel.Size = new System.Drawing.Size(307, 32);
    this.trialsLabel.TabIndex = 55;
    this.trialsLabel.Text = StringResources.Lookup(-53490905);
    this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(327, 231);
    this.ControlBox = false;
    this.Controls.Add(this.trialsLabel);
    this.Controls.Add(this.siteLinkLabel);
    this.Controls.Add(this.infoLabel);
    this.Controls.Add(this.keyLabel);
    this.Controls.Add(this.machineCodeLabel);
    this.Controls.Add(this.keyTextBox);
    this.Controls.Add(this.machineCodeTextBox);
    this.Controls.Add(this.cancelButton);
    this.Controls.Add(this.activateButton);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringResources.Lookup(-53490925);
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = StringResources.Lookup(-53490712);
    this.FormClosing += this.ActivationForm_FormClosing;
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
