using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using SelraVia.Core.Objects;
using Xunit;

/// <summary>
/// The dialogs that the info, ephemeris, event and location forms use.
/// </summary>
public class InfoFormsTests
{
	[Fact]
	public void ProgressDialogCancelAndHandClosingCallTheHandlerAndKeepTheDialog()
	{
		TestProgram.Start();
		int cancels = 0;
		var dialog = new ProgressDialog("Title", "Working", (s, e) => { cancels++; ((Form)s).Hide(); });
		dialog.Show();
		dialog.SetProgressValue(40);
		Assert.Equal(40, dialog.Controls.OfType<ProgressBar>().Single().Value);

		dialog.Controls.OfType<Button>().Single().PerformClick();
		Assert.Equal(1, cancels);
		Assert.False(dialog.Visible);

		dialog.Show();
		dialog.Close();
		Assert.Equal(2, cancels);
		Assert.False(dialog.IsDisposed);
		dialog.Dispose();
	}

	[Fact]
	public void ItemPickerSelectsANamedPlaceFiltersByNameAndReturnsACopy()
	{
		TestProgram.Start();
		var picker = new ItemPickerForm();
		var list = picker.Controls.OfType<ListBox>().Single();
		int all = list.Items.Count;

		picker.SelectEntry(new Observer("Tokyo", 0, 0, 0));
		Observer tokyo = picker.GetSelectedEntry();
		Assert.Equal(35.6762, tokyo.GetLatitude(), 4);
		Assert.Equal(-139.6503, tokyo.GetLongitude(), 4);
		Assert.Equal(9.0, tokyo.GetTimeZone());
		tokyo.SetLatitude(0);
		Assert.Equal(35.6762, picker.GetSelectedEntry().GetLatitude(), 4);

		picker.Controls.OfType<TextBox>().Single().Text = "new";
		Assert.Equal(new[] { "New Delhi", "New York" }, list.Items.Cast<Observer>().Select(o => o.GetName()));
		Assert.Null(picker.GetSelectedEntry());
		Assert.True(all > 2);
		picker.Dispose();
	}

	[Fact]
	public void ItemListFormListsThePointsAndGivesThePickedOne()
	{
		TestProgram.Start();
		var sun = new Sun();
		sun.Equatorial.Alpha = 15.0;
		var moon = new Moon();
		var form = new ItemListForm(new List<MagnitudePoint> { sun, moon });
		var list = form.Controls.OfType<ListView>().Single();
		form.Show();

		Assert.Equal(new[] { "Sun", "Moon" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
		Assert.Equal(AppContext.FormatRightAscension(15.0), list.Items[0].SubItems[2].Text);
		Assert.Same(sun, form.GetSelectedPoint());

		list.Items[1].Selected = true;
		Assert.Same(moon, form.GetSelectedPoint());
		form.Dispose();
	}
}
