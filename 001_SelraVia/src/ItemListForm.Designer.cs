using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class ItemListForm
{
	/// <summary>
	/// The point chosen in the list, or null when the form closes without a choice.
	/// </summary>
	public MagnitudePoint GetSelectedPoint()
	{
		return selectedPoint;
	}

	/// <summary>
	/// One row per point: its name, magnitude, right ascension and declination. The first row is
	/// selected; selection events are muted while the list is built.
	/// </summary>
	private void FillList()
	{
		listView.BeginUpdate();
		listView.Items.Clear();
		foreach (MagnitudePoint point in points)
		{
			ListViewItem item = new ListViewItem(AppContext.GetObjectNames(point)[0]);
			item.SubItems.Add(AppContext.FormatMagnitude(point.Magnitude));
			item.SubItems.Add(AppContext.FormatRightAscension(point.Equatorial.Alpha));
			item.SubItems.Add(AppContext.FormatDeclination(point.Equatorial.Delta));
			item.Tag = point;
			listView.Items.Add(item);
		}
		listView.EndUpdate();
		initializing = false;
		if (listView.Items.Count > 0)
		{
			listView.Items[0].Selected = true;
		}
	}

	private void listView_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (initializing || listView.SelectedIndices.Count == 0)
		{
			return;
		}
		currentIndex = listView.SelectedIndices[0];
		selectedPoint = points[currentIndex];
		button1.Enabled = true;
	}

	private void listView_DoubleClick(object sender, EventArgs e)
	{
		if (selectedPoint != null)
		{
			DialogResult = DialogResult.OK;
		}
	}

	private void InitializeComponent()
	{
		listView = new ListView();
		columnHeader1 = new ColumnHeader();
		columnHeader2 = new ColumnHeader();
		columnHeader3 = new ColumnHeader();
		columnHeader4 = new ColumnHeader();
		button1 = new Button();
		label1 = new Label();
		SuspendLayout();
		//
		// listView
		//
		listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		listView.Columns.AddRange(new ColumnHeader[] {
			columnHeader1,
			columnHeader2,
			columnHeader3,
			columnHeader4});
		listView.FullRowSelect = true;
		listView.HideSelection = false;
		listView.Location = new Point(12, 32);
		listView.MultiSelect = false;
		listView.Name = "listView";
		listView.Size = new Size(400, 180);
		listView.TabIndex = 0;
		listView.UseCompatibleStateImageBehavior = false;
		listView.View = View.Details;
		listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
		listView.DoubleClick += new EventHandler(listView_DoubleClick);
		//
		// columnHeader1
		//
		columnHeader1.Width = 160;
		//
		// columnHeader2
		//
		columnHeader2.Width = 60;
		//
		// columnHeader3
		//
		columnHeader3.Width = 85;
		//
		// columnHeader4
		//
		columnHeader4.Width = 85;
		//
		// button1
		//
		button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		button1.DialogResult = DialogResult.OK;
		button1.Enabled = false;
		button1.Location = new Point(341, 222);
		button1.Name = "button1";
		button1.Size = new Size(71, 23);
		button1.TabIndex = 1;
		button1.Text = "OK";
		button1.UseVisualStyleBackColor = true;
		//
		// label1
		//
		label1.AutoSize = true;
		label1.Location = new Point(12, 12);
		label1.Name = "label1";
		label1.Size = new Size(0, 13);
		label1.TabIndex = 2;
		label1.Text = "Choose an object:";
		//
		// ItemListForm
		//
		AcceptButton = button1;
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(424, 257);
		Controls.Add(label1);
		Controls.Add(button1);
		Controls.Add(listView);
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new Size(300, 200);
		Name = "ItemListForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Objects";
		ResumeLayout(false);
		PerformLayout();
	}
}
