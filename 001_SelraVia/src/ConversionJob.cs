using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Downloads a source address to a file while a progress dialog shows how far it has got. Run
/// returns true when the whole file arrived; a failure is shown through the error format ({0} is
/// the reason), and Cancel stops the download quietly.
/// </summary>
public sealed class ConversionJob
{
	private string source;
	private string targetFile;
	private string caption;
	private string text;
	private string errorFormat;

	public ConversionJob(string source, string targetFile, string caption, string text, string errorFormat)
	{
		this.source = source;
		this.targetFile = targetFile;
		this.caption = caption;
		this.text = text;
		this.errorFormat = errorFormat;
	}

	public bool Run()
	{
		bool finished = false;
		bool cancelled = false;
		Exception error = null;

		using (WebClient client = new WebClient())
		using (ProgressDialog dialog = new ProgressDialog(caption, text, (s, e) => client.CancelAsync()))
		{
			// The dialog is made first, so the download's events come back on this thread and
			// are handled by the loop below.
			client.DownloadProgressChanged += (s, e) => dialog.SetProgressValue(e.ProgressPercentage);
			client.DownloadFileCompleted += (s, e) =>
			{
				cancelled = e.Cancelled;
				error = e.Error;
				finished = true;
			};

			dialog.Show();
			try
			{
				client.DownloadFileAsync(new Uri(source), targetFile);
			}
			catch (Exception ex)
			{
				error = ex;
				finished = true;
			}

			while (!finished)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			dialog.Hide();
		}

		if (cancelled)
			return false;

		if (error != null)
		{
			MessageBox.Show(string.Format(errorFormat, error.Message), Application.ProductName,
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}

		return true;
	}
}
