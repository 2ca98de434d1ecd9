// Stand-in for ASCOM.DriverAccess.Telescope, the ASCOM telescope driver access, a device driver
// that can't be had here. It holds only the members ASCOMProxy calls and behaves as a simple
// mount: a slew moves it to the target over a few polls, a sync sets its position, abort stops it.
// It starts parked, and can unpark but not set a park position.
using System;

namespace ASCOM.DriverAccess
{
    public class Telescope
    {
        /// <summary>Driver id of the stand-in mount, offered when no driver was chosen before.</summary>
        public const string SimulatorId = "Stubs.Telescope";

        private const int PollsPerSlew = 4;

        private double rightAscension;
        private double declination;
        private double targetRightAscension;
        private double targetDeclination;
        private int pollsLeft;

        public Telescope(string driverId)
        {
            this.Name = driverId;
            this.Description = "Stand-in mount " + driverId;
            this.DriverInfo = "Stand-in telescope driver";
            this.DriverVersion = "1.0";
            this.InterfaceVersion = 3;
            this.CanSlewAsync = true;
            this.CanSync = true;
            this.CanUnpark = true;
            this.CanSetTracking = true;
            this.AtPark = true;
        }

        /// <summary>There is no driver chooser here: the current id is kept, or the stand-in mount offered.</summary>
        public static string Choose(string driverId)
        {
            return string.IsNullOrEmpty(driverId) ? SimulatorId : driverId;
        }

        public bool Connected { get; set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string DriverInfo { get; private set; }
        public string DriverVersion { get; private set; }
        public short InterfaceVersion { get; private set; }
        public bool CanSlewAsync { get; private set; }
        public bool CanSync { get; private set; }
        public bool CanSetPark { get; private set; }
        public bool CanUnpark { get; private set; }
        public bool CanSetTracking { get; private set; }
        public bool AtPark { get; private set; }
        public bool Tracking { get; set; }
        public double SiteLatitude { get; set; }
        public double SiteLongitude { get; set; }
        public double SiteElevation { get; set; }
        public DateTime UTCDate { get; set; }

        public bool Slewing
        {
            get { return this.pollsLeft > 0; }
        }

        /// <summary>Right ascension in hours; while slewing, each read (one per poll, before
        /// Declination) steps both axes toward the target.</summary>
        public double RightAscension
        {
            get
            {
                this.Step();
                return this.rightAscension;
            }
        }

        public double Declination
        {
            get { return this.declination; }
        }

        public void SetupDialog()
        {
        }

        public void Unpark()
        {
            this.AtPark = false;
        }

        public void SlewToCoordinatesAsync(double rightAscension, double declination)
        {
            this.targetRightAscension = rightAscension;
            this.targetDeclination = declination;
            this.pollsLeft = PollsPerSlew;
        }

        public void SyncToCoordinates(double rightAscension, double declination)
        {
            this.rightAscension = rightAscension;
            this.declination = declination;
            this.pollsLeft = 0;
        }

        public void AbortSlew()
        {
            this.pollsLeft = 0;
        }

        private void Step()
        {
            if (this.pollsLeft <= 0)
                return;
            this.rightAscension += (this.targetRightAscension - this.rightAscension) / this.pollsLeft;
            this.declination += (this.targetDeclination - this.declination) / this.pollsLeft;
            this.pollsLeft--;
        }
    }
}
