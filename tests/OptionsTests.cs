/*
 * Exercises Options, the program's settings object. It covers saving and loading the stored
 * settings, one-property saves, two-way bindings between option pages and properties, and the XML
 * settings file. It also covers OK and Cancel in OptionsDialog and the optics figures derived from
 * the chosen telescope, eyepiece and Barlow lens. The tests that save to the stored settings end
 * by saving a fresh Options so later tests start from defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SelraVia;
using Xunit;

public class OptionsTests
{
	/// <summary>
	/// Same private-field reader as InfoFormsTests.Field.
	/// </summary>
	private static T Field<T>(object o, string name)
	{
		return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	/// <summary>
	/// Reads the value rs under the registry key that LoadStringResource07 gives; the first test
	/// compares it before and after saving.
	/// </summary>
	private static object LicenceValue()
	{
		return Registry.GetValue(LocalizedResources.LoadStringResource07(), "rs", null);
	}

	[Fact]
	public void SavedOptionsLoadBackAndSaveOfOneNameWritesOnlyThatProperty()
	{
		TestProgram.Start();
		object licence = LicenceValue();
		Options saved = new Options();
		saved.Comets = false;
		saved.SatellitesMagFilter = 5;
		saved.GRSLongitude = 123.5m;
		saved.SchemaType = SchemaKind.Press;
		saved.SunSohoImageDate = new DateTime(2024, 4, 8, 18, 17, 0);
		saved.Location = new Observer("Kranj", 46.24, -14.36, 1);
		saved.Save();

		Options loaded = new Options();
		loaded.Load();
		Assert.False(loaded.Comets);
		Assert.Equal(5, loaded.SatellitesMagFilter);
		Assert.Equal(123.5m, loaded.GRSLongitude);
		Assert.Equal(SchemaKind.NightRed, loaded.SchemaType);
		Assert.Equal(new DateTime(2024, 4, 8, 18, 17, 0), loaded.SunSohoImageDate);
		Assert.Equal("Kranj", loaded.Location.GetName());
		Assert.Equal(-14.36, loaded.Location.GetLongitude());

		// A property name saves that property only; any other name saves the whole object.
		saved.Comets = true;
		saved.Stars = false;
		// Only Stars is written, so the stored Comets stays false although the object now holds
		// true.
		saved.Save("Stars");
		loaded.Load();
		Assert.False(loaded.Stars);
		Assert.False(loaded.Comets);
		// The stored Comets reads true afterwards, which shows the whole object was written under
		// this name.
		saved.Save("DefaultLocationPath");
		loaded.Load();
		Assert.True(loaded.Comets);

		new Options().Save();
		// Saving defaults resets the stored settings for later tests and must leave the rs value
		// unchanged.
		Assert.Equal(licence, LicenceValue());
	}

	[Fact]
	public void BoundCheckBoxAndOptionFollowEachOtherAndAPanelOnlyFollows()
	{
		TestProgram.Start();
		Options options = new Options();
		using (Form form = new Form())
		{
			MeteorsLabelsPage page = new MeteorsLabelsPage(options);
			form.Controls.Add(page);
			form.Show();
			CheckBox meteors = Field<CheckBox>(page, "checkBoxMeteorsVisible");
			Panel panel = Field<Panel>(page, "panel2");
			Assert.True(meteors.Checked);

			// From option to control: the property change clears the check box and hides the
			// panel.
			options.Meteors = false;
			Assert.False(meteors.Checked);
			Assert.False(panel.Visible);
			// From control to option: checking the box writes Meteors and shows the panel again.
			meteors.Checked = true;
			Assert.True(options.Meteors);
			Assert.True(panel.Visible);

			// Hiding the window makes the panel's Visible read false; that is not written back.
			form.Hide();
			Assert.False(panel.Visible);
			Assert.True(options.Meteors);
		}
	}

	[Fact]
	public void TheSatellitePagesIntervalSpinnerSetsTheUpdateInterval()
	{
		TestProgram.Start();
		Options options = new Options();
		using (Form form = new Form())
		{
			SatelliteOptionsControl page = new SatelliteOptionsControl(options);
			form.Controls.Add(page);
			form.Show();
			// The spinner writes the interval through its binding and leaves the loaded flag
			// false.
			Field<NumericUpDown>(page, "orbitalElementsUpdateInterval").Value = 7;
			Assert.Equal(7, options.SatellitesOrbitalElementsUpdateInterval);
			Assert.False(options.SatellitesOrbitalElementsLoaded);
		}
	}

	[Fact]
	public void LoadingTheSettingsFileKeepsTheChangeListeners()
	{
		TestProgram.Start();
		string file = Path.GetTempFileName();
		Options options = new Options();
		// optionsFile is private; pointing it at a temp file keeps the real settings file
		// untouched.
		typeof(Options).GetField("optionsFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(options, file);
		int changes = 0;
		options.PropertyChanged += (s, e) => changes++;
		try
		{
			Assert.True(options.SaveToXML());
			// Loading replaces the values from the file, yet the handler added earlier must still
			// be attached.
			Assert.True(options.LoadFromXML());
			options.Meteors = false;
			// A count of one shows that the save and load raised no counted change and the Meteors
			// change raised one.
			Assert.Equal(1, changes);
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void SchemaRadioButtonsWriteTheSchemaType()
	{
		TestProgram.Start();
		Options options = new Options();
		options.SchemaType = SchemaKind.Http;
		using (RadioOptionsPanel page = new RadioOptionsPanel(options))
		{
			// As these asserts show, radioButton3 matches Http, radioButton2 NightRed and
			// radioButton1 Day.
			Assert.True(Field<RadioButton>(page, "radioButton3").Checked);
			Field<RadioButton>(page, "radioButton2").Checked = true;
			Assert.Equal(SchemaKind.NightRed, options.SchemaType);
			Field<RadioButton>(page, "radioButton1").Checked = true;
			Assert.Equal(SchemaKind.Day, options.SchemaType);
		}
	}

	[Fact]
	public void OptionsDialogSavesOnOkAndRestoresOnCancel()
	{
		TestProgram.Start();
		Options options = new Options();
		options.Meteors = true;
		using (OptionsDialog dialog = new OptionsDialog(options))
		{
			dialog.Show();
			// The change is made while the dialog is open, so Cancel has a value to undo.
			options.Meteors = false;
			dialog.DialogResult = DialogResult.Cancel;
			dialog.Close();
		}
		// Cancel put back the value the options held when the dialog opened.
		Assert.True(options.Meteors);

		using (OptionsDialog dialog = new OptionsDialog(options))
		{
			dialog.Show();
			options.Meteors = false;
			dialog.DialogResult = DialogResult.OK;
			dialog.Close();
		}
		// A fresh Options loaded from storage shows that OK saved the change.
		Options loaded = new Options();
		loaded.Load();
		Assert.False(loaded.Meteors);
		// Resets the stored settings to defaults for later tests.
		new Options().Save();
	}

	[Fact]
	public void OpticsFiguresOfATelescopeAndEyepieceFollowTheChoice()
	{
		TestProgram.Start();
		RecordEntry telescope = new RecordEntry();
		telescope.SetName("Newton 200/1000");
		telescope.SetAperture(200);
		telescope.SetFocalLength(1000);
		Eyepiece eyepiece25 = new Eyepiece();
		eyepiece25.SetName("Plössl 25");
		eyepiece25.SetFocalLength(25.0);
		Eyepiece eyepiece10 = new Eyepiece();
		eyepiece10.SetName("Plössl 10");
		eyepiece10.SetFocalLength(10.0);
		// Magnification = focal length / eyepiece focal length, times the Barlow lens.
		Assert.Equal(80.0, RateCalculator.ComputeMagnification(telescope, eyepiece25, 2m), 9);

		// The test's items go into the shared SkyModel lists and are removed again in finally.
		SkyModel.Telescopes.Add(telescope);
		SkyModel.Eyepieces.Add(eyepiece25);
		SkyModel.Eyepieces.Add(eyepiece10);
		try
		{
			Options options = new Options();
			options.SelectedTelescope = telescope;
			options.SelectedEyepiece = eyepiece25;
			options.BarlowLens = 2m;
			using (OpticsSettingsControl page = new OpticsSettingsControl(options))
			{
				// The second column of this list view carries the true field.
				ListView figures = Field<ListView>(page, "lvFieldOfView");
				// True field = the 2000' apparent field / magnification: 25' at 80x, 10' at 200x.
				Assert.Contains(figures.Items.Cast<ListViewItem>(), item => item.SubItems[1].Text == AppContext.FormatArcSeconds(25 * 60.0));
				// Choosing in the combo box writes SelectedEyepiece and refreshes the figures.
				Field<ComboBox>(page, "cbEyepieces").SelectedItem = eyepiece10;
				Assert.Same(eyepiece10, options.SelectedEyepiece);
				Assert.Contains(figures.Items.Cast<ListViewItem>(), item => item.SubItems[1].Text == AppContext.FormatArcSeconds(10 * 60.0));
			}
		}
		finally
		{
			SkyModel.Telescopes.Remove(telescope);
			SkyModel.Eyepieces.Remove(eyepiece25);
			SkyModel.Eyepieces.Remove(eyepiece10);
		}
	}
}
