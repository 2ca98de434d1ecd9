using System;

namespace ASCOMProxyDLL
{
    /// <summary>
    /// Shared by the real driver proxy and the stub, so callers can swap them without checking
    /// which one is in use.
    /// </summary>
    public interface IASCOMProxy
    {
        bool Enabled { get; }
        bool IsSelected { get; }
        bool IsConnected { get; }
        bool IsSlewing { get; }
        /// <summary>
        /// RA is in degrees, not hours, in both the getter and the Slew/Calibrate arguments.
        /// </summary>
        double RightAscension { get; }
        double Declination { get; }
        String TelescopeName { get; }
        String TelescopeDescription { get; }
        String DriverVersion { get; }
        String DriverDescription { get; }


        String TelescopeID { get; set; }

        #region Functions
        void ChooseTelescope();
        void Connect();
        void Disconnect();
        /// <summary>
        /// Latitude, longitude and elevation are passed to the driver site properties as given,
        /// with no conversion.
        /// </summary>
        void SetLocation(double latitude, double longitude, double elevation);
        void ShowTelescopeOptions();
        void Slew(double ra, double dec);
        void Calibrate(double ra, double dec);

        /// <summary>
        /// Method to abort a slew operation. Stops the mount immediately.
        /// </summary>
        void AbortSlewing();

        #endregion

        #region Events
        /// <summary>
        /// Event for progress of telescope movement
        /// </summary>
        event TelescopeMovingProgressHandler OnTelescopeMoving;
        /// <summary>
        /// Raised only after the connection succeeds.
        /// </summary>
        event EventHandler OnTelescopeConnected;
        event EventHandler OnTelescopeDisconnected;
        /// <summary>
        /// Event for handling messages
        /// </summary>
        event MessageHandler OnMessageThrown;
        #endregion

    }
}
