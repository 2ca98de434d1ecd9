using System;
using System.Windows.Forms;

public sealed partial class MainForm
{
	/// <summary>
	/// Asks for the survey images folder, keeps it in the options and reloads the image list from
	/// it, then repaints the sky.
	/// </summary>
	public void afy(object sender, EventArgs e)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			dialog.SelectedPath = AppContext.Settings.DSSImagesPath;
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			AppContext.Settings.DSSImagesPath = dialog.SelectedPath;
		}
		// LoadDssImages only appends, so the images of the old folder go first.
		DssImages.GetPages().Clear();
		DssImages.LoadDssImages();
		this.skyArea.Invalidate(true);
	}
}
