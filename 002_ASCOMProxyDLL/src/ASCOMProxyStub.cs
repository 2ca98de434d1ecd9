/*
 * Implements IASCOMProxy without any telescope behind it. Every query returns false, zero or an
 * empty string, and every command returns without effect. Its four events are declared but never
 * raised, so handlers attached to them are never called.
 */
using System;

namespace ASCOMProxyDLL
{
    public class ASCOMProxyStub : IASCOMProxy
    {

        #region Events
        /// <summary>
        /// Event for progress of telescope movement
        /// </summary>
        public event TelescopeMovingProgressHandler OnTelescopeMoving;
        public event EventHandler OnTelescopeConnected;
        public event EventHandler OnTelescopeDisconnected;
        /// <summary>
        /// Event for handling messages
        /// </summary>
        public event MessageHandler OnMessageThrown;
        #endregion

        public ASCOMProxyStub()
            : base()
        { 
        }

        /// <summary>
        /// Returns false where ASCOMProxy returns true, so Enabled is the property that tells the
        /// two implementations apart.
        /// </summary>
        public bool Enabled { get { return false; } }

        public bool IsSelected { get { return false; } }

        public bool IsConnected { get { return false; } }

        public bool IsSlewing { get { return false; } }

        /// <summary>
        /// No poll timer runs in this class, so the coordinates stay at 0 for the object's whole
        /// life.
        /// </summary>
        public double RightAscension { get { return 0; } }

        public double Declination { get { return 0; } }

        public string TelescopeName { get { return String.Empty; } }

        public string TelescopeDescription { get { return String.Empty; } }

        public string DriverVersion { get { return String.Empty; } }

        public string DriverDescription { get { return String.Empty; } }

        /// <summary>
        /// The setter discards its value, so reading TelescopeID back after setting it still yields
        /// an empty string.
        /// </summary>
        public string TelescopeID 
        { 
            get
            { return String.Empty; }
            set
            { /*Do nothing*/ }
        }

        public void ChooseTelescope()
        {
            //Do nothing
        }

        public void Connect()
        {
            //Do nothing
        }

        public void Disconnect()
        {
            //Do nothing
        }

        public void SetLocation(double latitude, double longitude, double elevation)
        {
            //Do nothing
        }

        public void ShowTelescopeOptions()
        {
            //Do nothing
        }

        public void Slew(double ra, double dec)
        {
            //Do nothing
        }
        
        public void Calibrate(double ra, double dec)
        {
            //Do nothing
        }

        /// <summary>
        /// IsSlewing is always false here, so there is never a slew to abort.
        /// </summary>
        public void AbortSlewing()
        {
            //Do nothing
        }
    }
}
