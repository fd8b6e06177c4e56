/*
 * Describes one flight-plan point: a name, a WaypointType, and speed and altitude limits that keep
 * their defaults until set. A static table gives a name pattern for each type, and
 * GetRegexForWaypointType looks up the pattern for the instance's current type. Nothing in this
 * class tests the name against that pattern.
 */
namespace Code.AMFMC_Code.Flight_Plan
{
    public class Waypoint
    {
        /// <summary>
        /// Regex pattern for the name of each waypoint type
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<WaypointType, string> WaypointTypeRegexMap = new System.Collections.Generic.Dictionary<WaypointType, string>
        {
            { WaypointType.Custom, "^[A-Z0-9]{1,12}$" },
            { WaypointType.Fix, "^[A-Z0-9]{2,5}$" },
            { WaypointType.Vor, "^[A-Z]{3}$" },
            { WaypointType.Vordme, "^[A-Z]{3}$" },
            { WaypointType.Vortac, "^[A-Z]{3}$" },
            { WaypointType.Ndb, "^[A-Z]{1,3}$" },
            { WaypointType.Rnav, "^[A-Z0-9]{2,12}$"},
            { WaypointType.Intersection, "^[A-Z0-9]{2,5}$" },
            { WaypointType.Airport, "^[A-Z]{4}$" },
            { WaypointType.Runway, "^(RWY)?[0-9]{2}[LCR]?$" },
            { WaypointType.Undefined, @".*" },
            { WaypointType.User, @".*" },
        };

        public string WaypointName = "WP1";
        /// <summary>
        /// Every defined WaypointType has a key in WaypointTypeRegexMap, so the regex lookup
        /// succeeds for any named value; an integer cast outside the enum would throw
        /// KeyNotFoundException.
        /// </summary>
        public WaypointType WaypointType = WaypointType.Undefined;
        /// <summary>
        /// With no call to a setter, these defaults are what GetConstraintString reports; the
        /// setters accept any int without a range check.
        /// </summary>
        private int speedConstraint = 250;
        private int altitudeConstraint = 10000;


        /// <summary>
        /// Name and type are stored as given; passing an empty or lowercase name is not rejected
        /// here.
        /// </summary>
        public Waypoint(string name, WaypointType type)
        {
            this.WaypointName = name;
            this.WaypointType = type;
        }

        #region Constraints

        public int GetSpeedConstraint()
        {
            return speedConstraint;
        }

        public void SetSpeedConstraint(int value)
        {
            speedConstraint = value;
        }


        public int GetAltitudeConstraint()
        {
            return altitudeConstraint;
        }

        public void SetAltitudeConstraint(int value)
        {
            altitudeConstraint = value;
        }

        public string GetConstraintString()
        {
            // With the defaults this yields "250/10000": speed first, then altitude.
            return string.Format("{0}/{1}",
                this.GetSpeedConstraint(),
                this.GetAltitudeConstraint());
        }

        #endregion

        /// <summary>
        /// Returns the regex pattern for this waypoint type.
        /// </summary>
        public string GetRegexForWaypointType() => WaypointTypeRegexMap[WaypointType];


    }
}
