using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SelraVia;

public partial class BasePanel : UserControl
{
	protected Options options;

	protected ProgressDialog worker;

	protected Thread updateThread;

	private IContainer components;

	protected CheckBox headerCheck;

	protected Panel headerPanel;

	protected CheckBox footerCheck;

	protected GroupBox detailsGroup;

	protected Label pathLabel;

	protected Button browseButton;

	protected TextBox pathTextBox;

	protected Label keyLabel;

	protected TextBox keyTextBox;

	protected Button testButton;

	protected LinkLabel helpLink;

	public BasePanel()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.headerCheck = new CheckBox();
		this.headerPanel = new Panel();
		this.footerCheck = new CheckBox();
		this.detailsGroup = new GroupBox();
		this.pathLabel = new Label();
		this.pathTextBox = new TextBox();
		this.browseButton = new Button();
		this.keyLabel = new Label();
		this.keyTextBox = new TextBox();
		this.testButton = new Button();
		this.helpLink = new LinkLabel();
		this.headerPanel.SuspendLayout();
		this.detailsGroup.SuspendLayout();
		this.SuspendLayout();

		this.headerCheck.AutoSize = true;
		this.headerCheck.Location = new Point(10, 10);
		this.headerCheck.Name = "headerCheck";
		this.headerCheck.Size = new Size(90, 17);
		this.headerCheck.TabIndex = 0;
		this.headerCheck.Text = "headerCheck";
		this.headerCheck.UseVisualStyleBackColor = true;

		this.headerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.headerPanel.Controls.Add(this.footerCheck);
		this.headerPanel.Controls.Add(this.detailsGroup);
		this.headerPanel.Location = new Point(0, 30);
		this.headerPanel.Name = "headerPanel";
		this.headerPanel.Size = new Size(300, 180);
		this.headerPanel.TabIndex = 1;

		this.footerCheck.AutoSize = true;
		this.footerCheck.Location = new Point(10, 3);
		this.footerCheck.Name = "footerCheck";
		this.footerCheck.Size = new Size(90, 17);
		this.footerCheck.TabIndex = 0;
		this.footerCheck.Text = "footerCheck";
		this.footerCheck.UseVisualStyleBackColor = true;

		this.detailsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.detailsGroup.Controls.Add(this.pathLabel);
		this.detailsGroup.Controls.Add(this.pathTextBox);
		this.detailsGroup.Controls.Add(this.browseButton);
		this.detailsGroup.Controls.Add(this.keyLabel);
		this.detailsGroup.Controls.Add(this.keyTextBox);
		this.detailsGroup.Controls.Add(this.testButton);
		this.detailsGroup.Controls.Add(this.helpLink);
		this.detailsGroup.Location = new Point(3, 26);
		this.detailsGroup.Name = "detailsGroup";
		this.detailsGroup.Size = new Size(294, 145);
		this.detailsGroup.TabIndex = 1;
		this.detailsGroup.TabStop = false;
		this.detailsGroup.Text = "detailsGroup";

		this.pathLabel.AutoSize = true;
		this.pathLabel.Location = new Point(6, 20);
		this.pathLabel.Name = "pathLabel";
		this.pathLabel.Size = new Size(60, 13);
		this.pathLabel.TabIndex = 0;
		this.pathLabel.Text = "pathLabel";

		this.pathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.pathTextBox.Location = new Point(9, 36);
		this.pathTextBox.Name = "pathTextBox";
		this.pathTextBox.Size = new Size(196, 20);
		this.pathTextBox.TabIndex = 1;

		this.browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.browseButton.Location = new Point(211, 34);
		this.browseButton.Name = "browseButton";
		this.browseButton.Size = new Size(75, 23);
		this.browseButton.TabIndex = 2;
		this.browseButton.Text = "browseButton";
		this.browseButton.UseVisualStyleBackColor = true;

		this.keyLabel.AutoSize = true;
		this.keyLabel.Location = new Point(6, 64);
		this.keyLabel.Name = "keyLabel";
		this.keyLabel.Size = new Size(60, 13);
		this.keyLabel.TabIndex = 3;
		this.keyLabel.Text = "keyLabel";

		this.keyTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.keyTextBox.Location = new Point(9, 80);
		this.keyTextBox.Name = "keyTextBox";
		this.keyTextBox.Size = new Size(196, 20);
		this.keyTextBox.TabIndex = 4;

		this.testButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.testButton.Location = new Point(211, 78);
		this.testButton.Name = "testButton";
		this.testButton.Size = new Size(75, 23);
		this.testButton.TabIndex = 5;
		this.testButton.Text = "testButton";
		this.testButton.UseVisualStyleBackColor = true;

		this.helpLink.AutoSize = true;
		this.helpLink.Location = new Point(6, 110);
		this.helpLink.Name = "helpLink";
		this.helpLink.Size = new Size(60, 13);
		this.helpLink.TabIndex = 6;
		this.helpLink.TabStop = true;
		this.helpLink.Text = "helpLink";

		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.headerPanel);
		this.Controls.Add(this.headerCheck);
		this.Name = "BasePanel";
		this.Size = new Size(300, 300);
		this.headerPanel.ResumeLayout(false);
		this.headerPanel.PerformLayout();
		this.detailsGroup.ResumeLayout(false);
		this.detailsGroup.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
