using System;
using System.Threading;
using System.Windows.Forms;
using ASCOMProxyDLL;
using Xunit;

public class TelescopeTests
{
	/// <summary>The proxy polls on a Windows Forms timer: pump messages until done or 10 s have passed.</summary>
	private static void PumpUntil(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
	}

	[Fact]
	public void ConnectSlewSyncAndDisconnectThroughTheProxy()
	{
		// As at start: the driver id is kept from an earlier session, no chooser ran in this one.
		IASCOMProxy telescope = new ASCOMProxy();
		telescope.TelescopeID = ASCOM.DriverAccess.Telescope.SimulatorId;
		int connected = 0, disconnected = 0, moves = 0;
		string message = null;
		telescope.OnTelescopeConnected += (s, e) => connected++;
		telescope.OnTelescopeDisconnected += (s, e) => disconnected++;
		telescope.OnTelescopeMoving += (ra, dec) => moves++;
		telescope.OnMessageThrown += m => message = m;

		telescope.Connect();
		Assert.Equal(1, connected);
		Assert.True(telescope.IsConnected);

		// Degrees in and out: 150° is 10 h for the driver. The stand-in mount starts parked and can
		// unpark but not set a park position, so the slew unparks it without a message.
		telescope.Slew(150.0, 20.0);
		Assert.Null(message);
		Assert.True(telescope.IsSlewing);
		PumpUntil(() => !telescope.IsSlewing);
		Assert.False(telescope.IsSlewing);
		Assert.True(moves > 1);
		Assert.Equal(150.0, telescope.RightAscension, 6);
		Assert.Equal(20.0, telescope.Declination, 6);

		int movesBeforeSync = moves;
		telescope.Calibrate(30.0, -10.0);
		PumpUntil(() => moves > movesBeforeSync);
		Assert.Equal(movesBeforeSync + 1, moves);
		Assert.Equal(30.0, telescope.RightAscension, 6);
		Assert.Equal(-10.0, telescope.Declination, 6);

		telescope.Disconnect();
		Assert.Equal(1, disconnected);
		Assert.False(telescope.IsConnected);
		Assert.Null(message);
	}
}
