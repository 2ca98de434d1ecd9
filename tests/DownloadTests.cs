/*
 * Runs a ConversionJob against an HttpListener on a loopback port and checks that the saved file
 * holds exactly the bytes served.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class DownloadTests
{
	[Fact]
	public void ConversionJobDownloadsFromALocalServer()
	{
		TestProgram.Start();
		// Port 0 makes the system pick a free port; the probe is stopped at once so that
		// HttpListener can bind it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string address = "http://127.0.0.1:" + port + "/image.fits";
		byte[] body = Encoding.ASCII.GetBytes(new string('x', 100000));
		string file = Path.GetTempFileName();

		using (HttpListener server = new HttpListener())
		{
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// Run is called on the test thread, so the single request is answered on a worker
			// task; Wait then rethrows any error from that task.
			Task serving = Task.Run(() =>
			{
				HttpListenerContext context = server.GetContext();
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			});
			try
			{
				Assert.True(new ConversionJob(address, file, "Download", "Downloading", "Failed: {0}").Run());
				serving.Wait();
				Assert.Equal(body, File.ReadAllBytes(file));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
