using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A small window with a text, a progress bar (0 to 100) and a Cancel button, shown while a long
/// job runs on the UI thread. Cancel, or closing the window, calls the handler given to the
/// constructor; the dialog itself stays alive, so one instance serves every run.
/// </summary>
public sealed class ProgressDialog : Form
{
	private Label textLabel;
	private ProgressBar progressBar;
	private Button cancelButton;
	private EventHandler cancelHandler;

	public ProgressDialog(string title, string text, EventHandler onCancel)
	{
		InitializeComponent();
		Text = title;
		textLabel.Text = text;
		cancelHandler = onCancel;
	}

	public void SetProgressValue(int percent)
	{
		progressBar.Value = percent;
	}

	private void cancelButton_Click(object sender, EventArgs e)
	{
		cancelHandler(this, e);
	}

	/// <summary>
	/// Closing the window by hand counts as Cancel; the window is only hidden, by the handler.
	/// </summary>
	private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (e.CloseReason == CloseReason.UserClosing)
		{
			e.Cancel = true;
			cancelHandler(this, e);
		}
	}

	private void InitializeComponent()
	{
		textLabel = new Label();
		progressBar = new ProgressBar();
		cancelButton = new Button();
		SuspendLayout();
		//
		// textLabel
		//
		textLabel.AutoSize = true;
		textLabel.Location = new Point(12, 12);
		textLabel.Name = "textLabel";
		textLabel.Size = new Size(0, 13);
		textLabel.TabIndex = 0;
		//
		// progressBar
		//
		progressBar.Location = new Point(12, 34);
		progressBar.Name = "progressBar";
		progressBar.Size = new Size(296, 18);
		progressBar.TabIndex = 1;
		//
		// cancelButton
		//
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(237, 62);
		cancelButton.Name = "cancelButton";
		cancelButton.Size = new Size(71, 23);
		cancelButton.TabIndex = 2;
		cancelButton.Text = "Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Click += new EventHandler(cancelButton_Click);
		//
		// ProgressDialog
		//
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = cancelButton;
		ClientSize = new Size(320, 95);
		Controls.Add(textLabel);
		Controls.Add(progressBar);
		Controls.Add(cancelButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "ProgressDialog";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		FormClosing += new FormClosingEventHandler(ProgressDialog_FormClosing);
		ResumeLayout(false);
		PerformLayout();
	}
}
