/*
 * Loads the place list once, in the constructor, and keeps it in entries; the list box shows only
 * the places whose name contains the filter text. Each change to the filter rebuilds the list, and
 * OK is enabled only while a place is selected. Callers preselect a place by name and read back a
 * copy of the chosen one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Picks a place by name from Data\Locations.txt, whose lines read
/// "name;latitude;longitude;time zone": degrees north, degrees west (east negative) and hours east
/// of Greenwich, as Observer holds them. Typing in the box narrows the list.
/// </summary>
public sealed class ItemPickerForm : Form
{
	private List<Observer> entries = new List<Observer>();
	private TextBox filterTextBox;
	private ListBox entryListBox;
	private Button okButton;
	private Button cancelButton;

	public ItemPickerForm()
	{
		InitializeComponent();
		// Lines that do not split into exactly four fields are skipped; a number that will not
		// parse, or a missing file, throws from the constructor.
		foreach (string line in File.ReadAllLines(AppContext.ApplicationDirectory + @"Data\Locations.txt"))
		{
			string[] fields = line.Split(';');
			if (fields.Length == 4)
			{
				entries.Add(new Observer(fields[0],
					double.Parse(fields[1], CultureInfo.InvariantCulture),
					double.Parse(fields[2], CultureInfo.InvariantCulture),
					double.Parse(fields[3], CultureInfo.InvariantCulture)));
			}
		}
		FillList();
		AppContext.Translator.Translate(this);
	}

	/// <summary>
	/// Clears the filter and selects the place of that name, if the list has it.
	/// </summary>
	public void SelectEntry(Observer entry)
	{
		filterTextBox.Text = string.Empty;
		// The match is by name because callers hold copies; if no name matches, the selection is
		// cleared.
		entryListBox.SelectedItem = entries.Find(o => o.GetName() == entry.GetName());
	}

	/// <summary>
	/// A copy of the chosen place, so the caller may change it freely; null if none is chosen.
	/// </summary>
	public Observer GetSelectedEntry()
	{
		var entry = entryListBox.SelectedItem as Observer;
		return entry == null ? null : (Observer)entry.Clone();
	}

	private void FillList()
	{
		entryListBox.BeginUpdate();
		entryListBox.Items.Clear();
		foreach (var entry in entries)
		{
			// The match is a case-insensitive substring, so "ber" keeps Berlin and Bern, and an
			// empty filter keeps every place.
			if (entry.GetName().IndexOf(filterTextBox.Text, StringComparison.CurrentCultureIgnoreCase) >= 0)
			{
				entryListBox.Items.Add(entry);
			}
		}
		entryListBox.EndUpdate();
		// Clearing the items drops the selection, so OK turns off until a new pick.
		okButton.Enabled = entryListBox.SelectedItem != null;
	}

	private void filterTextBox_TextChanged(object sender, EventArgs e)
	{
		FillList();
	}

	private void entryListBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		okButton.Enabled = entryListBox.SelectedItem != null;
	}

	private void entryListBox_DoubleClick(object sender, EventArgs e)
	{
		if (entryListBox.SelectedItem != null)
		{
			DialogResult = DialogResult.OK;
		}
	}

	private void entryListBox_Format(object sender, ListControlConvertEventArgs e)
	{
		// The items are Observer objects, so this handler supplies the name that is shown.
		e.Value = ((Observer)e.ListItem).GetName();
	}

	private void InitializeComponent()
	{
		filterTextBox = new TextBox();
		entryListBox = new ListBox();
		okButton = new Button();
		cancelButton = new Button();
		SuspendLayout();
		//
		// filterTextBox
		//
		filterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		filterTextBox.Location = new Point(12, 12);
		filterTextBox.Name = "filterTextBox";
		filterTextBox.Size = new Size(256, 20);
		filterTextBox.TabIndex = 0;
		filterTextBox.TextChanged += new EventHandler(filterTextBox_TextChanged);
		//
		// entryListBox
		//
		entryListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		entryListBox.FormattingEnabled = true;
		entryListBox.IntegralHeight = false;
		entryListBox.Location = new Point(12, 38);
		entryListBox.Name = "entryListBox";
		entryListBox.Size = new Size(256, 212);
		entryListBox.TabIndex = 1;
		entryListBox.SelectedIndexChanged += new EventHandler(entryListBox_SelectedIndexChanged);
		entryListBox.DoubleClick += new EventHandler(entryListBox_DoubleClick);
		entryListBox.Format += new ListControlConvertEventHandler(entryListBox_Format);
		//
		// okButton
		//
		okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new Point(120, 260);
		okButton.Name = "okButton";
		okButton.Size = new Size(71, 23);
		okButton.TabIndex = 2;
		okButton.Text = "OK";
		okButton.UseVisualStyleBackColor = true;
		//
		// cancelButton
		//
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(197, 260);
		cancelButton.Name = "cancelButton";
		cancelButton.Size = new Size(71, 23);
		cancelButton.TabIndex = 3;
		cancelButton.Text = "Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		//
		// ItemPickerForm
		//
		AcceptButton = okButton;
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = cancelButton;
		ClientSize = new Size(280, 295);
		Controls.Add(filterTextBox);
		Controls.Add(entryListBox);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new Size(240, 200);
		Name = "ItemPickerForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Locations";
		ResumeLayout(false);
		PerformLayout();
	}
}
