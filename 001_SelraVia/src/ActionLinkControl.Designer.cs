using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public class ActionLinkControl : System.Windows.Forms.UserControl
{
	private System.ComponentModel.IContainer components;

	protected System.Windows.Forms.Button ActionButton;

	protected System.Windows.Forms.LinkLabel InfoLink;
	private System.EventHandler whenClick;

	public ActionLinkControl()
	{
		InitializeComponent();
	}

	// Clean up any resources being used.
	protected override void Dispose(bool disposing)
	{
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose((disposing));
	}

	private void InitializeComponent()
	{
		this.ActionButton = new System.Windows.Forms.Button();
		this.InfoLink = new System.Windows.Forms.LinkLabel();
		this.SuspendLayout();
		//
		//ActionButton
		//
		this.ActionButton.Cursor = System.Windows.Forms.Cursors.Hand;
		this.ActionButton.Location = new System.Drawing.Point(121, 1);
		this.ActionButton.Margin = new System.Windows.Forms.Padding(0);
		this.ActionButton.Name = "btnAction";
		this.ActionButton.Size = new System.Drawing.Size(18, 18);
		this.ActionButton.TabIndex = 1;
		this.ActionButton.TabStop = false;
		this.ActionButton.UseVisualStyleBackColor = true;
		this.ActionButton.Click += new System.EventHandler(btnAction_Click);
		this.ActionButton.Enter += new System.EventHandler(btn_Enter);
		//
		//InfoLink
		//
		this.InfoLink.ActiveLinkColor = System.Drawing.Color.RoyalBlue;
		this.InfoLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.InfoLink.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.InfoLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
		this.InfoLink.LinkColor = System.Drawing.SystemColors.ControlText;
		this.InfoLink.Location = new System.Drawing.Point(0, 0);
		this.InfoLink.Name = "lblMain";
		this.InfoLink.Size = new System.Drawing.Size(142, 15);
		this.InfoLink.TabIndex = 3;
		this.InfoLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.InfoLink.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
		this.InfoLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMain_LinkClicked);
		//
		//ActionLinkControl
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.ActionButton);
		this.Controls.Add(this.InfoLink);
		this.Name = "Button_with_text";
		this.Size = new System.Drawing.Size(142, 48);
		this.Resize += new System.EventHandler(this.Button_with_text_Resize);
		this.ResumeLayout(false);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddClicked(EventHandler value)
	{
		whenClick = (EventHandler)System.Delegate.Combine(whenClick, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveClicked(EventHandler value)
	{
		whenClick = (EventHandler)System.Delegate.Remove(whenClick, value);
	}

	private void Button_with_text_Resize(object sender, EventArgs e)
	{
		ActionButton.Left = 0;
		ActionButton.Top = 0;
		ActionButton.Width = this.Width;
		this.Height = InfoLink.Height = 22;
		InfoLink.Width = this.Width;
		ActionButton.Width = ActionButton.Height = InfoLink.Height - 2;
		ActionButton.Top = 1;
		ActionButton.Left = InfoLink.Width - ActionButton.Width - 1;
	}
	private void btn_Enter(object sender, EventArgs e)
	{
		this.Focus();
	}
	private void btnAction_Click(object sender, EventArgs e)
	{
		if ((whenClick != null)) {
			whenClick(this, new EventArgs());
		}
	}

	private void lblMain_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		if ((whenClick != null)) {
			whenClick(this, new EventArgs());
		}
	}
}
