/*
 * Holds a selected MagnitudePoint and shows its name in the inherited link label. Clicking the
 * button or link opens ObjectSearchForm, limited by the solarSystemOnly flag, and an OK selection
 * is stored through SetCurrentItem. Every SetCurrentItem call refreshes the label and raises the
 * handlers added with AddChanged.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class ItemPicker : ActionLinkControl
{
	private EventHandler itemChanged;
	private bool solarSystemOnly;
	private MagnitudePoint currentItem;
	private System.ComponentModel.IContainer components;

	public ItemPicker()
	{
		InitializeComponent();

		// No change handler can be registered yet, so this call only sets the placeholder text.
		SetCurrentItem(null);
		ActionButton.Image = LocalizedResources.LoadBitmapResource02();
		AddClicked(new EventHandler(OnActionClicked));
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddChanged(EventHandler value)
	{
		itemChanged = (EventHandler)System.Delegate.Combine(itemChanged, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveChanged(EventHandler value)
	{
		itemChanged = (EventHandler)System.Delegate.Remove(itemChanged, value);
	}

	private void OnActionClicked(object sender, EventArgs e)
	{
		ObjectSearchForm f = new ObjectSearchForm(solarSystemOnly);

		if (f.ShowDialog() == DialogResult.OK) {
			SetCurrentItem(ObjectCloner.DeepClone<MagnitudePoint>(f.GetSelection()));
		}
	}

	public bool GetSolarSystemOnly()
	{
		return solarSystemOnly;
	}

	public void SetSolarSystemOnly(bool value)
	{
		// Only read when the search form is built on a click, so a change affects the next search.
		solarSystemOnly = value;
	}

	public MagnitudePoint GetCurrentItem()
	{
		return currentItem;
	}

	public void SetCurrentItem(MagnitudePoint item)
	{
		currentItem = item;
		// Reads the overridden Text property, which derives the display string from currentItem.
		InfoLink.Text = Text;
		// Raised on every call, even when the same item is set again. Handlers receive this
		// control as the sender.
		if (itemChanged != null) {
			itemChanged(this, new EventArgs());
		}
	}

	[Browsable(false)]
	public override string Text {
		get {
			if (this.DesignMode)
				return "location";

			// With nothing selected, a placeholder is built from three looked-up strings, with
			// only the middle one translated.
			if (currentItem == null) {
				return StringResources.Lookup(-53488645) + AppContext.Translator.Translate(StringResources.Lookup(-53534047)) + StringResources.Lookup(-53537434);
			}

			// Shows only the first of the names returned for the item.
			return AppContext.GetObjectNames(currentItem)[0];
		}
	}

	private void ActionButton_Click(object sender, EventArgs e)
	{
	}
	override protected void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.SuspendLayout();
		ActionButton.Click += new System.EventHandler(ActionButton_Click);
		//
		//ItemPicker
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Name = "Button_with_text_location";
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
