/*
 * An options page that ties its check boxes, two panels and a read-only folder box to members of
 * the given Options object, and lets the user pick a folder through a browse dialog. The
 * constructor builds the controls first and binds them afterwards, so InitializeComponent must run
 * before any AddBinding call. The enable check box and the outer options panel are bound to one
 * option member, as are the folder check box and the inner folder panel, so each panel follows its
 * check box's option. The browse handler writes the folder box only after the chosen folder passes
 * a file check.
 */
namespace SelraVia {
using System;
// System.AppContext would hide the program's own AppContext inside this namespace.
using AppContext = global::AppContext;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;


public sealed class FolderOptionsControl : UserControl {

protected override void Dispose (bool disposing)
{
	if (disposing && this.components != null)
	{
		this.components.Dispose ();
	}
	base.Dispose (disposing);
}
private IContainer components;
private CheckBox generalCheckBox;
private CheckBox enableCheckBox;
private Panel optionsPanel;
private Panel folderPanel;
private TextBox folderTextBox;
private Button browseButton;
private Label folderLabel;
private CheckBox folderCheckBox;
private CheckBox folderOptionCheckBox;
/// <summary>
/// The options object is used only for the bindings and is not kept in a field, so the control
/// holds no other reference to it.
/// </summary>
public FolderOptionsControl (Options options)
{
	this.InitializeComponent ();
	this.Text = StringResources.Lookup (-53489014);
	// Each binding pairs a control property name with the options object and an option member
	// name, all from looked-up strings. This binding and the next use the same option member, so
	// the enable check box and the options panel follow one setting.
	AppContext.AddBinding (this.enableCheckBox, StringResources.Lookup (-53518498), options, StringResources.Lookup (-53513872));
	AppContext.AddBinding (this.optionsPanel, StringResources.Lookup (-53518533), options, StringResources.Lookup (-53513872));
	AppContext.AddBinding (this.generalCheckBox, StringResources.Lookup (-53518498), options, StringResources.Lookup (-53513920));
	// This binding and the folder panel's binding share one option member, so the folder panel
	// follows the folder check box's setting.
	AppContext.AddBinding (this.folderCheckBox, StringResources.Lookup (-53518498), options, StringResources.Lookup (-53512838));
	AppContext.AddBinding (this.folderTextBox, StringResources.Lookup (-53521107), options, StringResources.Lookup (-53512876));
	AppContext.AddBinding (this.folderPanel, StringResources.Lookup (-53518533), options, StringResources.Lookup (-53512838));
	AppContext.AddBinding (this.folderOptionCheckBox, StringResources.Lookup (-53518498), options, StringResources.Lookup (-53512926));
}
private void InitializeComponent ()
{
	this.generalCheckBox = new CheckBox ();
	this.enableCheckBox = new CheckBox ();
	this.optionsPanel = new Panel ();
	this.folderPanel = new Panel ();
	this.folderOptionCheckBox = new CheckBox ();
	this.folderTextBox = new TextBox ();
	this.browseButton = new Button ();
	this.folderLabel = new Label ();
	this.folderCheckBox = new CheckBox ();
	// Layout is suspended on both panels and on the control while children and bounds are set,
	// then resumed at the end, so positions are not recalculated after every property change.
	this.optionsPanel.SuspendLayout ();
	this.folderPanel.SuspendLayout ();
	this.SuspendLayout ();
	this.generalCheckBox.AutoSize = true;
	this.generalCheckBox.Location = new System.Drawing.Point (10, 3);
	this.generalCheckBox.Name = StringResources.Lookup (-53519707);
	this.generalCheckBox.Size = new System.Drawing.Size (90, 17);
	this.generalCheckBox.TabIndex = 9;
	this.generalCheckBox.Text = StringResources.Lookup (-53519691);
	this.generalCheckBox.UseVisualStyleBackColor = true;
	this.enableCheckBox.AutoSize = true;
	this.enableCheckBox.Location = new System.Drawing.Point (10, 10);
	this.enableCheckBox.Name = StringResources.Lookup (-53488735);
	this.enableCheckBox.Size = new System.Drawing.Size (143, 17);
	this.enableCheckBox.TabIndex = 12;
	this.enableCheckBox.Text = StringResources.Lookup (-53488718);
	this.enableCheckBox.UseVisualStyleBackColor = true;
	// Adding Right to the default Top|Left anchor makes the panel stretch with the control's
	// width. The folder panel and the text box do the same.
	this.optionsPanel.Anchor |= AnchorStyles.Right;
	this.optionsPanel.Controls.Add (this.folderPanel);
	this.optionsPanel.Controls.Add (this.folderCheckBox);
	this.optionsPanel.Controls.Add (this.generalCheckBox);
	this.optionsPanel.Location = new System.Drawing.Point (0, 30);
	this.optionsPanel.Name = StringResources.Lookup (-53488749);
	this.optionsPanel.Size = new System.Drawing.Size (300, 122);
	this.optionsPanel.TabIndex = 13;
	this.folderPanel.Anchor |= AnchorStyles.Right;
	this.folderPanel.Controls.Add (this.folderOptionCheckBox);
	this.folderPanel.Controls.Add (this.folderTextBox);
	this.folderPanel.Controls.Add (this.browseButton);
	this.folderPanel.Controls.Add (this.folderLabel);
	this.folderPanel.Location = new System.Drawing.Point (3, 47);
	this.folderPanel.Name = StringResources.Lookup (-53489044);
	this.folderPanel.Size = new System.Drawing.Size (294, 70);
	this.folderPanel.TabIndex = 14;
	this.folderOptionCheckBox.AutoSize = true;
	this.folderOptionCheckBox.Location = new System.Drawing.Point (7, 3);
	this.folderOptionCheckBox.Name = StringResources.Lookup (-53489038);
	this.folderOptionCheckBox.Size = new System.Drawing.Size (131, 17);
	this.folderOptionCheckBox.TabIndex = 14;
	this.folderOptionCheckBox.Text = StringResources.Lookup (-53489080);
	this.folderOptionCheckBox.UseVisualStyleBackColor = true;
	this.folderTextBox.Anchor |= AnchorStyles.Right;
	// A read-only text box would otherwise take the control background colour. Window keeps it
	// looking like a normal field.
	this.folderTextBox.BackColor = System.Drawing.SystemColors.Window;
	this.folderTextBox.Location = new System.Drawing.Point (6, 42);
	this.folderTextBox.Name = StringResources.Lookup (-53489105);
	// Read-only, so the user cannot type a path. Only the browse handler or the binding changes
	// the text.
	this.folderTextBox.ReadOnly = true;
	this.folderTextBox.Size = new System.Drawing.Size (256, 20);
	this.folderTextBox.TabIndex = 10;
	this.browseButton.Image = LocalizedResources.LoadBitmapResource24 ();
	// With a Top|Right anchor the button keeps its size and stays at the right edge while the text
	// box beside it widens.
	this.browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
	this.browseButton.Location = new System.Drawing.Point (266, 39);
	this.browseButton.Name = StringResources.Lookup (-53489093);
	this.browseButton.Size = new System.Drawing.Size (24, 24);
	this.browseButton.TabIndex = 11;
	this.browseButton.UseVisualStyleBackColor = true;
	this.browseButton.Click += new System.EventHandler (this.BrowseButton_Click);
	this.folderLabel.AutoSize = true;
	this.folderLabel.Location = new System.Drawing.Point (4, 26);
	this.folderLabel.Name = StringResources.Lookup (-53489123);
	this.folderLabel.Size = new System.Drawing.Size (98, 13);
	this.folderLabel.TabIndex = 12;
	this.folderLabel.Text = StringResources.Lookup (-53488919);
	this.folderCheckBox.AutoSize = true;
	this.folderCheckBox.Location = new System.Drawing.Point (10, 26);
	this.folderCheckBox.Name = StringResources.Lookup (-53488957);
	this.folderCheckBox.Size = new System.Drawing.Size (122, 17);
	this.folderCheckBox.TabIndex = 13;
	this.folderCheckBox.Text = StringResources.Lookup (-53488930);
	this.folderCheckBox.UseVisualStyleBackColor = true;
	// Font scaling on a 6×13 base resizes the whole layout when the system font differs from the
	// design font.
	this.AutoScaleDimensions = new System.Drawing.SizeF (6, 13);
	this.AutoScaleMode = AutoScaleMode.Font;
	this.Controls.Add (this.enableCheckBox);
	this.Controls.Add (this.optionsPanel);
	this.Name = StringResources.Lookup (-53488976);
	this.Size = new System.Drawing.Size (300, 300);
	this.optionsPanel.ResumeLayout (false);
	this.optionsPanel.PerformLayout ();
	this.folderPanel.ResumeLayout (false);
	this.folderPanel.PerformLayout ();
	this.ResumeLayout (false);
	this.PerformLayout ();
}
private void BrowseButton_Click (object sender, EventArgs e)
{
	FolderBrowserDialog dialog = new FolderBrowserDialog ();
	dialog.Description = AppContext.Translator.Translate (StringResources.Lookup (-53490333));
	dialog.ShowNewFolderButton = false;
	// The dialog opens at the program's own folder, and no new folder can be created from it.
	dialog.SelectedPath = Application.StartupPath;
	// The dialog reopens after each rejected choice. The loop ends only when the dialog returns
	// anything other than OK, or when a folder is accepted.
	while (dialog.ShowDialog () == DialogResult.OK)
	{
		DirectoryInfo directory = new DirectoryInfo (dialog.SelectedPath);
		// A folder is accepted when its top level, not its subfolders, holds at least one file
		// matching either of the two looked-up patterns. The warning appears only when both
		// searches come back empty.
		if (directory.GetFiles (StringResources.Lookup (-53490337), SearchOption.TopDirectoryOnly).Length == 0 && directory.GetFiles (StringResources.Lookup (-53490397), SearchOption.TopDirectoryOnly).Length == 0)
		{
			MessageBox.Show (
			        AppContext.Translator.Translate (StringResources.Lookup (-53490378)),
			        Application.ProductName, 
			        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		else
		{
			// Only an accepted path reaches the text box. The break leaves the loop without
			// showing the dialog again.
			this.folderTextBox.Text = dialog.SelectedPath;
			break;
		}
	}
	// The dialog is disposed once the loop ends, whether a folder was accepted or the user
	// cancelled.
	dialog.Dispose ();
}
}

}
