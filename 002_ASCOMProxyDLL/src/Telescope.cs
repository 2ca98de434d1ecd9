using ASCOM;
using ASCOM.DriverAccess;
using System;
using System.Reflection;
using System.Runtime;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;


namespace ASCOMProxyDLL
{
    //Handles allerts that a movement is made
    public delegate void TelescopeMovingProgressHandler(double ra, double dec);
    //Handles messages
    public delegate void MessageHandler(String message);

    /// <summary>
    /// Wraps one ASCOM telescope driver and turns its state into events and property-change notices
    /// for the user interface. All driver errors are caught and passed to OnMessageThrown instead
    /// of being thrown to the caller.
    /// </summary>
    public class ASCOMProxy : IASCOMProxy, INotifyPropertyChanged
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

        private Telescope telescope;
        private String telescopeID = String.Empty;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the polling handler and the
        /// events it fires run there as well.
        /// </summary>
        System.Windows.Forms.Timer movementTimer;
        /// <summary>
        /// Last reported position, in degrees for both axes; RA is kept in degrees, not hours.
        /// </summary>
        private double RA = 0;
        private double Dec = 0;
        private int pollInterval = 500;
        public event PropertyChangedEventHandler PropertyChanged;

        public ASCOMProxy()
        {
            // Intiates the timer to check movements.
            movementTimer = new System.Windows.Forms.Timer();
            movementTimer.Enabled = false;
            movementTimer.Tick += new EventHandler(targetMoving);
            // The interval is in milliseconds, so 500 gives two polls per second.
            movementTimer.Interval = pollInterval;
                // Get the Assembly object for the Telescope driver access.
                Assembly myAssembly = Assembly.GetAssembly(typeof(Telescope));

                // This replaces the timer created just above, so only this second instance is
                // started by Connect. The first instance is never enabled and never fires.
                if (myAssembly != null)
                {
                    //Create an instance on the Timer. Execute the movement timer every 0.5 seconds.
                    movementTimer = new System.Windows.Forms.Timer();
                    movementTimer.Enabled = false;
                    movementTimer.Tick += new EventHandler(targetMoving);
                    movementTimer.Interval = pollInterval;
                }
            
        }
        /// <summary>
        /// A finalizer runs on the finalizer thread, so Disconnect and the event handlers it calls
        /// run off the UI thread here. Any failure is swallowed because an exception must not
        /// escape a finalizer.
        /// </summary>
        ~ASCOMProxy()
        {
             // This code is run on exit.
            try
            {
                // Call our Disconnect routine to ensure that a connected Telescope gets disconnected.
                Disconnect();

                // Release the Ascom objects.
                telescope = null;
                
                // Call the Notify Property Changed handler to let the subscribers know that the driver ID has changed.
                NotifyPropertyChanged("TelescopeID");
            }
            catch
            {
                //Do nothing...
            }
        }

        public bool Enabled
        {
            get { return true; }
        }

        public string TelescopeID
        {
            get { return this.telescopeID; }

            set { this.telescopeID = value; }
        }

        public void ChooseTelescope()
        {
            try
            {
                //Get the driver from the choises at ASCOM driver chooser.
                string newDriverChoice = Telescope.Choose(TelescopeID);

                //Ensure that a driver was selected.
                if (!string.IsNullOrEmpty(newDriverChoice))
                {
                        // The ID is stored before the driver object is created, so a failed
                        // creation leaves the new ID in place with the old driver object.
                        TelescopeID = newDriverChoice;

                        // A connected driver is disconnected before it is replaced; this also
                        // stops the poll timer.
                        if (IsConnected)
                            Disconnect();

                        // Create an Object using Late Binding based upon the newly selected driver.
                        telescope = new Telescope(TelescopeID);
                    
                    NotifyPropertyChanged("TelescopeID");

                }

            }
            catch
            {

                // Covers both a failure in the chooser and a failure to create the driver.
                ThrowMessage("The Telescope ID is not correctly chosen. Please check you telescope ID");
            }
        }

        /// <summary>
        /// Display the driver's setup dialog to allow user to control driver properties.
        /// </summary>
        public void ShowTelescopeOptions()
        {
            try
            {
                // Is a driver selected?
                if (telescope != null)
                {
                    telescope.SetupDialog();
                }
            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }

        public void AbortSlewing()
        {
            try
            {
                // Ensure a driver is selected and the mount is slewing.
                if ((telescope != null) && (telescope.Slewing) && (!telescope.AtPark))
                {
                    telescope.AbortSlew();
                }
            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }

        /// <summary>
        /// Connects the Telescope driver if possible.
        /// </summary>
        public void Connect()
        {
            try
            {
                // A driver id kept from an earlier session gets its driver object here.
                if ((telescope == null) && !string.IsNullOrEmpty(TelescopeID))
                    telescope = new Telescope(TelescopeID);

                //Check that the driver exists. Otherwise return.
                if ((telescope != null))
                {
                        //Connect the telescope.
                        telescope.Connected = true;
                        // Polling starts only after Connected is set, so a failed connect leaves
                        // the timer stopped.
                        movementTimer.Start();
                        NotifyPropertyChanged("IsConnected");

                        //Fire a message to the communication partners
                        if (OnTelescopeConnected != null)
                            OnTelescopeConnected(this, new EventArgs());
                } 
            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }

        /// <summary>
        /// Disconnects the telescope if it is connected.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                //Disconnect the telescope.
                if (telescope != null)
                {
                    // The timer is stopped before the driver is disconnected so that no poll runs
                    // against a half-closed connection.
                    movementTimer.Stop();
                    telescope.Connected = false;
                    NotifyPropertyChanged("IsConnected");

                    //Notify the communication partners that the telescope is disconnected.
                    if (OnTelescopeDisconnected != null)
                        OnTelescopeDisconnected(this, new EventArgs());
                }
            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }

        /// <summary>
        /// Sets the utc time of the telescope.
        /// </summary>
        /// <param name="utc">Right now time in in form day of the week, month, day of the month, hours:minutes(24-hour clock): seconds Greenwich Mean Time year</param>
        public void SetDateTime(DateTime utc)
        {
            try
            {
                // Does nothing when no driver has been chosen.
                if (telescope != null)
                    telescope.UTCDate = utc;
            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }

        /// <summary>
        /// Sets the site of the telescope.
        /// </summary>
        public void SetLocation(double latitude, double longitude, double elevation)
        {
            try
            {
                if (telescope != null)
                {
                    telescope.SiteLongitude = longitude;
                    telescope.SiteLatitude = latitude;
                    telescope.SiteElevation = elevation;
                }

            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }

        public bool IsConnected
        {
            get
            {
                try
                {
                    // Reading Connected asks the driver, so this getter can fail and raise a
                    // message.
                    return ((telescope != null) && (telescope.Connected));
                }
                catch (Exception e)
                {
                    ThrowMessage(e.Message);
                    return false;
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                try
                {
                    return (telescope != null);
                }
                catch (Exception e)
                {
                    ThrowMessage(e.Message);
                    return false;
                }
            }
        }

        public bool IsSlewing
        {
            get
            {
                try
                {
                    return ((telescope != null) && (telescope.Connected) && (telescope.Slewing));
                }
                catch (Exception e)
                {
                    ThrowMessage(e.Message);
                    return false;
                }
            }
        }

        public String TelescopeName
        {
            get
            {
                try
                {
                    String telescopeName = telescope != null ? telescope.Name : String.Empty;

                    // "\\d" is the two literal characters backslash and d, not a digit pattern, so
                    // Substring(2) removes exactly those two characters.
                    if (telescopeName.StartsWith("\\d"))
                        telescopeName = telescopeName.Substring(2);

                    return telescopeName;
                }
                catch (Exception e)
                {
                    ThrowMessage(e.Message);
                    return String.Empty;
                }
            }
        }

        public String TelescopeDescription
        {
            get
            {
                try
                {
                    return telescope != null ? telescope.Description : String.Empty;
                }
                catch (Exception e)
                {
                    ThrowMessage(e.Message);
                    return String.Empty;
                }
            }
        }

        public String DriverDescription
        {
            get
            {
                try
                {
                    return telescope != null ? telescope.DriverInfo : String.Empty;
                }
                catch (Exception e)
                {
                    ThrowMessage(e.Message);
                    return String.Empty;
                }
            }
        }

        public String DriverVersion
        {
            get
            {
                try
                {
                    return telescope != null ? telescope.DriverVersion : String.Empty;
                }
                catch (Exception e)
                {
                    ThrowMessage(e.Message);
                    return String.Empty;
                }
            }
        }

        public String InterfaceVersion
        {
            get
            {
                String strVersion;
                try
                {
                    // Empty when no driver has been chosen; otherwise the driver's interface
                    // number as text.
                    strVersion = telescope != null ? telescope.InterfaceVersion.ToString() : String.Empty;
                }
                catch (Exception e)
                {
                    ThrowMessage(e.Message);
                    strVersion = String.Empty;
                }

                return strVersion;
            }
        }

        /// <summary>
        /// ra is taken in degrees and divided by 15 because the driver expects hours. For example,
        /// 180 degrees becomes 12 hours.
        /// </summary>
        public void Slew(double ra, double dec)
        {
            try
            {
                if ((telescope != null) && (telescope.Connected))
                {
                    // The mount is unparked and tracking is started before the slew, because a
                    // parked or non-tracking mount may refuse the slew. Both helpers report
                    // problems without stopping the slew attempt.
                    EnsureUnparked();
                    EnsureTrackingOn();
                    if (telescope.CanSlewAsync)
                    {
                        telescope.SlewToCoordinatesAsync(ra / 15, dec);
                    }
                    else
                    {
                        ThrowMessage("The telescope doesn't support async slew...");
                    }
                }

            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }

        }
        
        /// <summary>
        /// Syncs the mount's idea of where it is pointing to the given position, with ra in
        /// degrees, as in Slew.
        /// </summary>
        public void Calibrate(double ra, double dec)
        {
            try
            {
                if ((telescope != null) && (telescope.Connected))
                {
                    EnsureUnparked();
                    EnsureTrackingOn();
                    if (telescope.CanSync)
                    {
                        telescope.SyncToCoordinates(ra / 15, dec);
                    }
                    else
                    {
                        ThrowMessage("The telescope doesn't support synch...");
                    }
                }

            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }

        /// <summary>
        /// Helps sets the mount up for movements by unparking the mount
        /// </summary>
        private void EnsureUnparked()
        {
            // If the telescope can be unparked.
            try
            {
                // Unpark is called only when the driver reports that it can unpark.
                if (telescope.CanUnpark && telescope.AtPark)
                    telescope.Unpark();
                
                // The telescope is parked but cannot be unparked.
                if (!telescope.CanUnpark && telescope.AtPark)
                    ThrowMessage("The telescope cannot be unparked...");
                
                
            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }
        /// <summary>
        /// Helps sets the mount up for movements by starting tracking if possible.
        /// </summary>
        private void EnsureTrackingOn()
        {
            try
            {
                // If tracking cannot be set, the current tracking state is left unchanged and only
                // a message is raised.
                if (telescope.CanSetTracking)
                    telescope.Tracking = true;

                if(!telescope.CanSetTracking)
                    ThrowMessage("The telescope's tracking option cannot be turned on...");

            }
            catch (Exception e)
            {
                ThrowMessage(e.Message);
            }
        }

        /// <summary>
        /// Communicates with the telescope with timer-execution and fires an event if any coordinates changed.
        /// Executes the movement timer every 0.5 seconds.
        /// </summary>
        private void targetMoving(object sender, EventArgs e)
        {
            //If the telescope is not null and still connected, ask about the target RA and Dec...
            try
            {
                if ((telescope != null) && (telescope.Connected))
                {
                    // The driver reports RA in hours; it is multiplied by 15 so it can be compared
                    // with the stored RA in degrees.
                    double targetRA = telescope.RightAscension * 15;
                    double targetDec = telescope.Declination;
                    // Uses angular separation rather than separate comparisons, so RA differences
                    // near the pole count for little.
                    double dist = GreatCircleDistance(targetRA, targetDec, RA, Dec); 
                    //If any of the ra and dec changed...
                    if (dist > 1e-9)
                    {
                        RA = targetRA;
                        Dec = targetDec;
                        //...fire an event that target is moving!
                        if (OnTelescopeMoving != null)
                            OnTelescopeMoving(targetRA, targetDec);
                        
                        NotifyPropertyChanged("RightAscension");
                        NotifyPropertyChanged("Declination");
                    }

                    // Sent on every poll so that the slewing state in the UI stays current even
                    // when the position has not changed.
                    NotifyPropertyChanged("IsSlewing");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the spherical law of cosines with inputs in degrees and returns degrees. Rounding
        /// can push the Acos argument just above 1, which gives NaN.
        /// </summary>
        private double GreatCircleDistance(double t1, double p1, double t2, double p2)
        {
            double c;
            c = Math.Acos(Math.Sin(p1 * Math.PI / 180) * Math.Sin(p2 * Math.PI / 180) + Math.Cos(p1 * Math.PI / 180) * Math.Cos(p2 * Math.PI / 180) * Math.Cos((t1 - t2) * Math.PI / 180));

            return c * 180 / Math.PI;
        }

        public double RightAscension
        {
            get { return RA; }
        }

        public double Declination
        {
            get { return Dec; }
        }

        private void ThrowMessage(string message)
        {
            if (OnMessageThrown != null)
                OnMessageThrown(message);
        }

        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

    }
}
