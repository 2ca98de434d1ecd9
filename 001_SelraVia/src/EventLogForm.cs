/*
 * Shows the events SkyModel reports for one day as a two-column table, with a bulleted description
 * on the left and a local-time link on the right. The date selector hosted in the tool strip
 * drives the form. The previous and next buttons move its Julian date by one day, and its change
 * handler clears the table and rebuilds it through AddEvent, adding a placeholder row when the day
 * has no events. Clicking a time link moves the model to that moment, shows the event's target if
 * it has one, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public sealed class EventLogForm : Form
{
	private System.ComponentModel.IContainer components;
	private Button okButton;
	private ToolStrip toolStrip;
	private ToolStripButton previousDayButton;
	private ToolStripButton nextDayButton;
	private ToolStripHostItem dateLabel;
	private TableLayoutPanel table;
	private CheckBox showOnStartCheckBox;
	private Label line;

	/// <summary>
	/// Event View Form Constructor
	/// </summary>
	public EventLogForm()
	{
		InitializeComponent();
		// The checkbox starts from the stored setting, so the closing handler only writes the
		// setting back when the user has changed it.
		showOnStartCheckBox.Checked = AppContext.Settings.ShowEventsOnStart;

		// Set up the date selector and register for its updates
		dateLabel.GetHostedControl().SetTimeFormat(DateKind.Date);
		// The handler is registered before the initial date is set, so that first date goes
		// through the same refresh path as later changes if the control raises its change event.
		dateLabel.GetHostedControl().AddValueChanged(new EventHandler(dateLabel_ValueChanged));
		// The selector opens on the model's current Julian day.
		dateLabel.GetHostedControl().SetJulianDate(SkyModel.GetJulianDay());

		// Translate the form
		AppContext.Translator.Translate(this);
	}

	/// <summary>
	/// Disposes this object
	/// </summary>
	/// <param name="disposing">True, if called from Dispose</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Initializes the components
	/// </summary>
	private void InitializeComponent()
	{
		okButton = new System.Windows.Forms.Button();
		toolStrip = new System.Windows.Forms.ToolStrip();
		previousDayButton = new System.Windows.Forms.ToolStripButton();
		dateLabel = new ToolStripHostItem();
		nextDayButton = new System.Windows.Forms.ToolStripButton();
		table = new System.Windows.Forms.TableLayoutPanel();
		showOnStartCheckBox = new System.Windows.Forms.CheckBox();
		line = new System.Windows.Forms.Label();
		toolStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// okButton
		// 
		okButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		okButton.Location = new System.Drawing.Point(386, 332);
		okButton.Name = "okButton";
		okButton.Size = new System.Drawing.Size(74, 26);
		okButton.TabIndex = 14;
		okButton.Text = "Close";
		okButton.UseVisualStyleBackColor = true;
		// 
		// toolStrip
		// 
		toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            previousDayButton,
            dateLabel,
            nextDayButton});
		toolStrip.Location = new System.Drawing.Point(0, 0);
		toolStrip.Name = "toolStrip";
		toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		toolStrip.Size = new System.Drawing.Size(472, 25);
		toolStrip.TabIndex = 15;
		toolStrip.Text = "toolStrip";
		// 
		// previousDayButton
		// 
		previousDayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		previousDayButton.Image = LocalizedResources.LoadBitmapResource05();
		previousDayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		previousDayButton.Name = "previousDayButton";
		previousDayButton.Size = new System.Drawing.Size(23, 22);
		previousDayButton.Click += new System.EventHandler(previousDayButton_Click);
		// 
		// dateLabel
		// 
		dateLabel.AutoSize = false;
		dateLabel.Name = "dateLabel";
		dateLabel.Size = new System.Drawing.Size(100, 22);
		dateLabel.Text = "2011-02-06";
		// 
		// nextDayButton
		// 
		nextDayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		nextDayButton.Image = LocalizedResources.LoadBitmapResource04();
		nextDayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		nextDayButton.Name = "nextDayButton";
		nextDayButton.Size = new System.Drawing.Size(23, 22);
		nextDayButton.Click += new System.EventHandler(nextDayButton_Click);
		// 
		// table
		// 
		table.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right));
		table.AutoScroll = true;
		table.BackColor = System.Drawing.SystemColors.Control;
		table.ColumnCount = 2;
		table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 83.8791F));
		table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.12091F));
		table.Location = new System.Drawing.Point(12, 38);
		table.Name = "table";
		table.RowCount = 1;
		table.RowStyles.Add(new System.Windows.Forms.RowStyle());
		table.Size = new System.Drawing.Size(448, 276);
		table.TabIndex = 12;
		// 
		// showOnStartCheckBox
		// 
		showOnStartCheckBox.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
		showOnStartCheckBox.AutoSize = true;
		showOnStartCheckBox.Location = new System.Drawing.Point(10, 338);
		showOnStartCheckBox.Name = "showOnStartCheckBox";
		showOnStartCheckBox.Size = new System.Drawing.Size(91, 17);
		showOnStartCheckBox.TabIndex = 0;
		showOnStartCheckBox.Text = "Show on start";
		showOnStartCheckBox.UseVisualStyleBackColor = true;
		// 
		// line
		// 
		line.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right));
		line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		line.Location = new System.Drawing.Point(10, 323);
		line.Name = "line";
		line.Size = new System.Drawing.Size(450, 2);
		line.TabIndex = 16;
		// 
		// EventLogForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(472, 366);
		this.Controls.Add(line);
		this.Controls.Add(showOnStartCheckBox);
		this.Controls.Add(table);
		this.Controls.Add(okButton);
		this.Controls.Add(toolStrip);
		this.MinimumSize = new System.Drawing.Size(480, 400);
		this.Name = "EventsForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Events";
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(EventLogForm_FormClosing);
		toolStrip.ResumeLayout(false);
		toolStrip.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion

	#region Private Implementation

	/// <summary>
	/// Adds an event row to the form.
	/// </summary>
	/// <param name="eventInfo">Event information</param>
	private void AddEvent(LabeledValue eventInfo)
	{
		// Create event label for the first column
		var label = new Label();

		label.Text = "• " + eventInfo.Label();
		label.AutoSize = true;
		label.Visible = true;
		label.Padding = new Padding(0, 0, 0, 7);
		label.Anchor = AnchorStyles.Top | AnchorStyles.Left;

		table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
		// The row index is RowCount - 1, so RowCount must stay one ahead of the last filled row.
		// After a reset RowCount is 1, so the first event lands in row 0, then RowCount becomes 2
		// and the next event uses row 1.
		table.Controls.Add(label, 0, table.RowCount - 1);

		// Create date/time label for the second column
		var dateLabel = new LinkLabel();

		// The event value is read as a Julian day in universal time and shifted to local time
		// before formatting; the click handler passes the same value to SetJulianDay.
		dateLabel.Text = AppContext.FormatDateTime(AppContext.Settings.UniversalToLocalTime(new CalendarDate(eventInfo.Value())));

		// All-day entries, such as the "no events" placeholder, show no time link and carry no
		// tag, so clicking them does nothing.
		if (eventInfo.IsAllDay())
			dateLabel.Visible = false;
		else
		{
			dateLabel.Visible = true;
			// The tag hands the event to dateLabel_LinkClicked, which ignores links without a tag.
			dateLabel.Links[0].Tag = eventInfo;
		}

		dateLabel.LinkClicked += dateLabel_LinkClicked;
		dateLabel.AutoSize = true;
		dateLabel.Padding = new Padding(0, 0, 0, 7);
		dateLabel.LinkColor = System.Drawing.Color.RoyalBlue;
		dateLabel.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
		dateLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		dateLabel.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
		dateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;

		// Table row
		table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
		table.Controls.Add(dateLabel, 1, table.RowCount - 1);

		// Incremented only after both columns are placed, so both labels share one row index.
		table.RowCount++;
	}

	/// <summary>
	/// Handles the LinkClicked event of the date/time labels.
	/// </summary>
	private void dateLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Set time
		if (e.Link.Tag != null)
		{
			// AddEvent is the only place tags are set, and it always stores a LabeledValue.
			var eventInfo = (LabeledValue)e.Link.Tag;
			SkyModel.SetJulianDay(eventInfo.Value());

			if (eventInfo.Target() != null)
				AppContext.MainForm.SkyMap.ShowObject(eventInfo.Target());

			// Close raises FormClosing, so the checkbox state is saved here as well.
			Close();
		}
	}

	/// <summary>
	/// Handles the Click event of the previousDayButton control.
	/// </summary>
	private void previousDayButton_Click(object sender, EventArgs e)
	{
		// Previous day
		var timeControl = dateLabel.GetHostedControl();
		// Julian dates count in days, so subtracting 1.0 moves back exactly one day and keeps the
		// time of day.
		timeControl.SetJulianDate(timeControl.GetJulianDate() - 1.0);
	}

	/// <summary>
	/// Handles the Click event of the nextDayButton control.
	/// </summary>
	private void nextDayButton_Click(object sender, EventArgs e)
	{
		// Next day
		var timeControl = dateLabel.GetHostedControl();
		timeControl.SetJulianDate(timeControl.GetJulianDate() + 1.0);
	}

	/// <summary>
	/// Handles the value change of the date selector.
	/// </summary>
	private void dateLabel_ValueChanged(object sender, EventArgs e)
	{
		// Update date
		List<LabeledValue> events = SkyModel.GetEvents(dateLabel.GetHostedControl().GetJulianDate(), 65535);

		// Clearing; the removed labels are disposed, since Clear alone keeps their handles
		for (int i = table.Controls.Count - 1; i >= 0; i--)
			table.Controls[i].Dispose();
		table.Controls.Clear();
		// Row styles are cleared too, otherwise each refresh would keep adding styles for rows
		// that no longer exist.
		table.RowStyles.Clear();
		// Resetting to 1 makes the next AddEvent fill row 0.
		table.RowCount = 1;

		// Add text rows
		foreach (var eventInfo in events)
		{
			AddEvent(eventInfo);
		}

		// No events
		if (events.Count == 0)
			AddEvent(new LabeledValue(0D, AppContext.Translator.Translate("no events occured on this date"), true));
	}

	/// <summary>
	/// Handles the FormClosing event of the form.
	/// </summary>
	private void EventLogForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (AppContext.Settings.ShowEventsOnStart != showOnStartCheckBox.Checked)
		{
			AppContext.Settings.ShowEventsOnStart = showOnStartCheckBox.Checked;
			// The setting's name is passed so that only this setting is saved.
			AppContext.Settings.Save("ShowEventsOnStart");
		}
	}
	#endregion
}
