/*
 * Lists the kinds of waypoint. Undefined comes first, so it is the enum's default value and
 * matches Waypoint's initial type.
 */
namespace Code.AMFMC_Code.Flight_Plan
{
    public enum WaypointType
    {
        Undefined,

        Custom,

        Fix,
        Vor,
        /// <summary>
        /// VOR & DME pair
        /// </summary>
        Vordme,
        /// <summary>
        /// VOR, DME & TACAN pair
        /// </summary>
        Vortac,
        Ndb,

        /// <summary>
        /// The only kind ValidRouteStructure accepts at both ends of a route.
        /// </summary>
        Airport,
        Runway,
        Intersection,
        Rnav,
        /// <summary>
        /// User waypoint (not co. route)
        /// </summary>
        User
    }
}
