/*
 * Checks the translation loader: a temporary file of key=value lines is loaded, then form, control
 * and plain-key texts are checked, and a line with two equal signs or a missing file must make the
 * load return false.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

public class TranslatorTests
{
	[Fact]
	public void LoadedTranslationsReplaceTextsOfControlsAndKeys()
	{
		string file = Path.GetTempFileName();
		// The separator between a form's name and its control's name is a hidden string.
		string separator = StringResources.Lookup(-53514711);
		File.WriteAllLines(file, new[]
		{
			"TestForm=Titel",
			"TestForm" + separator + "okButton=Gut",
			"Hello = Hallo",
			"x",
		});
		Translator translator = new Translator();
		// The line "x" has no equal sign, yet the load still succeeds.
		Assert.True(translator.LoadTranslations(file));

		Form form = new Form { Name = "TestForm", Text = "Title" };
		Button button = new Button { Name = "okButton", Text = "OK" };
		form.Controls.Add(button);
		translator.Translate(form);

		Assert.Equal("Titel", form.Text);
		Assert.Equal("Gut", button.Text);
		// Key matching ignores case, and spaces around the equal sign are dropped.
		Assert.Equal("Hallo", translator.Translate("HELLO"));
		Assert.Equal("unknown", translator.Translate("unknown"));
	}

	[Fact]
	public void ALineWithTwoEqualSignsFailsTheLoad()
	{
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, new[] { "a=b=c" });
		Assert.False(new Translator().LoadTranslations(file));
		Assert.False(new Translator().LoadTranslations(file + ".missing"));
	}
}
