/*
 * Drives the program's dialogs and report forms through their controls, found by type or through
 * private fields read by reflection. What they show is compared with values computed directly by
 * SkyModel and AstronomyMath. Modal dialogs are answered by WinForms timers that poll
 * Application.OpenForms while the call that opened them blocks; ViewerText wraps this pattern for
 * TextViewerForm. The tests that change the shared location or track list restore them in finally
 * blocks.
 */
using System;
using System.Linq;
using System.Reflection;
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
		// The handler hides its sender itself, so the Visible check below shows that it ran with
		// the dialog as sender.
		var dialog = new ProgressDialog("Title", "Working", (s, e) => { cancels++; ((Form)s).Hide(); });
		dialog.Show();
		dialog.SetProgressValue(40);
		Assert.Equal(40, dialog.Controls.OfType<ProgressBar>().Single().Value);

		dialog.Controls.OfType<Button>().Single().PerformClick();
		Assert.Equal(1, cancels);
		Assert.False(dialog.Visible);

		dialog.Show();
		// Closing by hand goes through the same handler, and the dialog is left undisposed, so the
		// test disposes it.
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

		// Only the name is given; the picker fills latitude, longitude and zone from its own
		// entry, with east longitudes negative, as -139.6503 shows.
		picker.SelectEntry(new Observer("Tokyo", 0, 0, 0));
		Observer tokyo = picker.GetSelectedEntry();
		Assert.Equal(35.6762, tokyo.GetLatitude(), 4);
		Assert.Equal(-139.6503, tokyo.GetLongitude(), 4);
		Assert.Equal(9.0, tokyo.GetTimeZone());
		// The picker's entry still reads 35.6762 after this change, so GetSelectedEntry returns a
		// copy.
		tokyo.SetLatitude(0);
		Assert.Equal(35.6762, picker.GetSelectedEntry().GetLatitude(), 4);

		// The lowercase "new" matches both names regardless of case, and filtering clears the
		// selection.
		picker.Controls.OfType<TextBox>().Single().Text = "new";
		Assert.Equal(new[] { "New Delhi", "New York" }, list.Items.Cast<Observer>().Select(o => o.GetName()));
		Assert.Null(picker.GetSelectedEntry());
		// The count taken before filtering is above two, which shows the filter removed entries.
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

		// Rows follow the list order, and the third column holds the right ascension in the
		// program's own format.
		Assert.Equal(new[] { "Sun", "Moon" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
		Assert.Equal(AppContext.FormatRightAscension(15.0), list.Items[0].SubItems[2].Text);
		// Before any row is picked, the first point counts as selected.
		Assert.Same(sun, form.GetSelectedPoint());

		list.Items[1].Selected = true;
		Assert.Same(moon, form.GetSelectedPoint());
		form.Dispose();
	}

	/// <summary>
	/// Reads a private instance field by name; an unknown name gives a null FieldInfo and so a
	/// NullReferenceException. The coordinate dialog tests use it too.
	/// </summary>
	internal static T Field<T>(object form, string name)
	{
		return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	/// <summary>
	/// Runs action, which ends in a modal TextViewerForm, and gives that viewer's text.
	/// </summary>
	private static string ViewerText(Action action)
	{
		// A quit left by an earlier Application.Exit (the licence test's expired close) would end
		// the next modal loop at once under Mono; pumping the queue takes it away first.
		Application.DoEvents();
		string text = null;
		// The timer ticks on the UI thread inside the modal loop that action starts; disposing the
		// viewer ends that loop so action can return.
		var closer = new Timer { Interval = 100 };
		closer.Tick += (s, e) =>
		{
			foreach (Form form in Application.OpenForms)
				if (form is TextViewerForm)
				{
					closer.Stop();
					text = form.Controls.OfType<TextBox>().Single().Text;
					form.Dispose();
					return;
				}
		};
		closer.Start();
		action();
		// Stopped here as well in case no viewer appeared, so the timer does not go on polling.
		closer.Stop();
		return text;
	}

	[Fact]
	public void RangeReportWithOnlyThePhasesListsThePhasesOfTheWeek()
	{
		TestProgram.Start();
		var form = new TimeRangeReportForm();
		// 1977 February 15 to 22, 0h UT, holds the New Moon of February 18 (Meeus 49.a) and no other phase.
		Field<TimeDisplayControl>(form, "timeFrom").SetJulianDate(2443189.5);
		Field<TimeDisplayControl>(form, "timeTo").SetJulianDate(2443196.5);
		// Clearing the all-types box and checking only the first entry leaves the phases as the
		// only event type.
		Field<CheckBox>(form, "checkEventTypes").Checked = false;
		Field<CheckedListBox>(form, "checkedListBoxEventTypes").SetItemChecked(0, true);
		form.Show();
		string text = ViewerText(() => Field<Button>(form, "btnOk").PerformClick());
		form.Dispose();

		// Lines end in CRLF, and empty lines are dropped, leaving the date line and the one event
		// line.
		string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		// The phase time is computed from a JD inside the week, then converted to local time as
		// the report does.
		double newMoon = AstronomyMath.MoonPhaseTime(2443190.5, MoonPhase.NewMoon);
		CalendarDate local = AppContext.Settings.UniversalToLocalTime(new CalendarDate(newMoon));
		Assert.Equal(new[]
		{
			AppContext.FormatDate(local),
			StringResources.Lookup(-53518319) + AppContext.FormatTime(local) + StringResources.Lookup(-53520415) + StringResources.Lookup(-53536632)
		}, lines);
	}

	[Fact]
	public void EphemerisOfTheMoonHasARowPerStepAndLeavesTheChartsMoonAlone()
	{
		TestProgram.Start();
		// A fixed chart time gives a known live Moon position to compare after the export.
		SkyModel.SetJulianDay(2451545.0);
		double liveAlpha = SkyModel.Moon.Equatorial.Alpha;
		var form = new EphemerisExportForm(SkyModel.Moon);
		Field<TimeDisplayControl>(form, "jdTime1").SetJulianDate(2460000.5);
		Field<TimeDisplayControl>(form, "jdTime2").SetJulianDate(2460001.5);
		// A 6 h step from 2460000.5 to 2460001.5 gives the four rows that the later comment lists.
		Field<LocationControl>(form, "parametersBox").SetInterval(new Interval(6, TimeUnit.Hour));
		form.Show();
		string text = ViewerText(() => Field<Button>(form, "calculateButton").PerformClick());
		form.Dispose();

		// Caption, column captions, then one row per step: 0, 6, 12 and 18 h.
		string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		// Two header lines plus four rows; the end time itself adds no row.
		Assert.Equal(6, lines.Length);
		MagnitudePoint moon = new Moon();
		// A separate Moon object is positioned at the first step, so the expected values come from
		// the same model without moving SkyModel.Moon.
		SkyModel.UpdatePosition(2460000.5, ref moon);
		Assert.StartsWith(AppContext.FormatDateTime(AppContext.Settings.UniversalToLocalTime(new CalendarDate(2460000.5))), lines[2]);
		Assert.Contains(" " + AppContext.FormatRightAscension(moon.Equatorial.Alpha) + " ", lines[2]);
		Assert.Contains(" " + AppContext.FormatDeclination(moon.Equatorial.Delta) + " ", lines[2]);
		// Exact equality: the export must have worked on its own Moon object.
		Assert.Equal(liveAlpha, SkyModel.Moon.Equatorial.Alpha);
	}

	[Fact]
	public void InfoPageOfTheSunHoldsItsRiseAndSetTimes()
	{
		TestProgram.Start();
		SkyModel.SetJulianDay(2451545.0);
		var form = new CelestialInfoForm(SkyModel.Sun);
		string page = Field<string>(form, "_html");
		form.Dispose();

		// Rise and set for the same date, turned into local time, must each appear as a link
		// anchored on its JD.
		OrbitalElements2 riseSet = SkyModel.ComputeRiseSet(2451545.0, SkyModel.Sun);
		foreach (double jd in new[] { riseSet.Rise, riseSet.Set })
		{
			string time = AppContext.FormatTime(AppContext.Settings.UniversalToLocalTime(new CalendarDate(jd)));
			// The "R" format with the invariant culture gives round-trip digits with a dot as
			// separator, and this has to match the anchor text the form wrote.
			Assert.Contains("<a href=\"#jd" + jd.ToString("R", System.Globalization.CultureInfo.InvariantCulture) + "\">" + time + "</a>", page);
		}
		Assert.StartsWith("<h1>Sun</h1><table>", page);
	}

	[Fact]
	public void CtrlCInAViewerWithNoTextDoesNotThrow()
	{
		TestProgram.Start();
		// A range report over days without events opens the viewer with no text.
		using (TextViewerForm viewer = new TextViewerForm("Title", string.Empty))
		{
			viewer.Show();
			// OnKeyDown is protected, so reflection sends Ctrl+C without a real keystroke; the
			// test passes if nothing throws.
			typeof(Form).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(viewer, new object[] { new KeyEventArgs(Keys.Control | Keys.C) });
		}
	}

	[Fact]
	public void EventLogOfAFullMoonDateListsThatFullMoon()
	{
		TestProgram.Start();
		// Full Moon of 2000 January 21, 4h 40m UT.
		SkyModel.SetJulianDay(2451565.0);
		var form = new EventLogForm();
		// LinkLabels are left out, keeping only the plain labels that hold event texts, each after
		// a bullet and a space.
		string[] events = Field<TableLayoutPanel>(form, "table").Controls.OfType<Label>()
			.Where(l => !(l is LinkLabel)).Select(l => l.Text).ToArray();
		form.Dispose();

		Assert.Contains("\u2022 " + StringResources.Lookup(-53535933), events);
	}

	[Fact]
	public void ChoosingATownSetsTheLocationAndMovesTheSun()
	{
		TestProgram.Start();
		// The shared location is saved here and put back in finally, along with the day.
		Observer before = AppContext.Settings.Location;
		try
		{
			SkyModel.SetJulianDay(2451545.0);
			// The Sun's altitude at J2000 for the old place, compared afterwards at one decimal.
			double altitude = SkyModel.Sun.Horisontal.Altitude;
			var form = new ObserverLocationForm();
			form.Show();
			// ShowTown opens the picker modally; this timer selects Tokyo in it and sets
			// DialogResult to OK, which closes it.
			var picker = new Timer { Interval = 100 };
			picker.Tick += (s, e) =>
			{
				foreach (Form open in Application.OpenForms)
					if (open is ItemPickerForm && open.Visible)
					{
						picker.Stop();
						((ItemPickerForm)open).SelectEntry(new Observer("Tokyo", 0, 0, 0));
						open.DialogResult = DialogResult.OK;
						return;
					}
			};
			// Pending messages are pumped first, for the same reason as in ViewerText.
			Application.DoEvents();
			picker.Start();
			// ShowTown is a private event handler, so it is called by reflection with a null
			// sender and null arguments.
			form.GetType().GetMethod("ShowTown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
			picker.Stop();
			Field<Button>(form, "label34").PerformClick();
			form.Dispose();
			// Setting the day again recomputes the Sun for the new place.
			SkyModel.SetJulianDay(2451545.0);

			Assert.Equal("Tokyo", AppContext.Settings.Location.GetName());
			Assert.Equal(9.0, AppContext.Settings.Location.GetTimeZone());
			// NotEqual at precision 1 requires the two altitudes to differ once rounded to one
			// decimal.
			Assert.NotEqual(altitude, SkyModel.Sun.Horisontal.Altitude, 1);
		}
		finally
		{
			AppContext.Settings.Location = before;
			SkyModel.SetJulianDay(2451545.0);
		}
	}

	[Fact]
	public void TheTimeZonesNamedIndiaAndNepalGiveTheirOffsets()
	{
		TestProgram.Start();
		using (var form = new ObserverLocationForm())
		{
			ComboBox zones = Field<ComboBox>(form, "cbGMT");
			// The zones are found by name rather than index; ToList collects them before any
			// selection changes.
			foreach (object zone in zones.Items.Cast<object>().Where(z => z.ToString().Contains("India") || z.ToString().Contains("Nepal")).ToList())
			{
				zones.SelectedItem = zone;
				// Selecting a zone writes its offset into the form's iLoc: 5.5 h for India, 5.75 h
				// for Nepal.
				Assert.Equal(zone.ToString().Contains("India") ? 5.5 : 5.75, Field<Observer>(form, "iLoc").GetTimeZone());
			}
		}
	}

	[Fact]
	public void AddingATrackInTheTrackListAddsItToTheSky()
	{
		TestProgram.Start();
		SkyModel.SetJulianDay(2451545.0);
		// Tracks is shared, so the old count marks where the new track lands and where removal
		// starts.
		int count = SkyModel.Tracks.Count;
		var form = new ItemListForm2(SkyModel.Tracks);
		form.Show();
		var dialogs = new Timer { Interval = 100 };
		// The add button opens DateRangeDialog modally; the timer sets the Moon as the object and
		// presses OK.
		dialogs.Tick += (s, e) =>
		{
			foreach (Form open in Application.OpenForms)
				if (open is SelraVia.DateRangeDialog && open.Visible)
				{
					dialogs.Stop();
					Field<ItemPicker>(open, "objectPicker").SetCurrentItem(new Moon());
					Field<Button>(open, "okButton").PerformClick();
					return;
				}
		};
		Application.DoEvents();
		dialogs.Start();
		Field<Button>(form, "btnAdd").PerformClick();
		dialogs.Stop();
		try
		{
			Assert.Equal(count + 1, SkyModel.Tracks.Count);
			EphemerisOptions track = SkyModel.Tracks[count];
			Assert.IsType<Moon>(track.Body);
			// Hourly samples from start to end, both included.
			Assert.Equal(25, track.Points.Count);
			// The form's list view gains a row for the new track at the same index.
			Assert.Equal("Moon", Field<ListView>(form, "listView").Items[count].Text);
		}
		finally
		{
			form.Dispose();
			// Removes every track from the old count on, even when an assertion failed.
			SkyModel.Tracks.RemoveRange(count, SkyModel.Tracks.Count - count);
		}
	}
}
