/*
 * Holds one flight plan's departure, arrival and alternate airport selections, its company route
 * and an ordered waypoint list. The airport methods pass straight through to the matching
 * AirportSelection. Waypoints are appended or inserted by callers. DirectToWaypoint then swaps in
 * a new list that starts at the chosen waypoint. The departure and arrival waypoint lookups return
 * null unless ValidRouteStructure holds, so callers must handle null. BuildCoRoute reads the
 * airports at the time it runs, so set them before calling it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Code.AMFMC_Code.Flight_Plan
{
    public class FlightplanRoute
    {
        /// <summary>
        /// The slots exist from construction, so the Get, Set and Clear methods never dereference a
        /// null selection of their own.
        /// </summary>
        AirportSelection _departureAirport = new AirportSelection(null);
        AirportSelection _arrivalAirport = new AirportSelection(null);
        AirportSelection _alternateAirport = new AirportSelection(null);

        CompanyRoute _companyRoute = new CompanyRoute();
        /// <summary>
        /// Order is meaningful: index 0 is read as the departure waypoint and the last entry as the
        /// arrival waypoint, and both are checked by ValidRouteStructure.
        /// </summary>
        List<Waypoint> _waypoints = new List<Waypoint>();

        #region Airports
        public AirportJSON GetDepartureAirport()
        {
            return _departureAirport.GetAirport();
        }

        public void SetDepartureAirport(AirportJSON value)
        {
            _departureAirport.SetAirport(value);
        }

        /// <summary>
        /// Clears both the json and the metar, and any other details associated with the airport.
        /// </summary>
        public void ClearDepartureAirport()
        {
            _departureAirport.ClearAll();
        }

        public AirportJSON GetArrivalAirport()
        {
            return _arrivalAirport.GetAirport();
        }

        public void SetArrivalAirport(AirportJSON value)
        {
            _arrivalAirport.SetAirport(value);
        }
        /// <summary>
        /// Clears both the json and the metar, and any other details associated with the airport.
        /// </summary>
        public void ClearArrivalAirport()
        {
            _arrivalAirport.ClearAll();
        }

        public AirportJSON GetAlternateAirport()
        {
            return _alternateAirport.GetAirport();
        }

        public void SetAlternateAirport(AirportJSON airport)
        {
           _alternateAirport.SetAirport(airport);
        }
        /// <summary>
        /// Clears both the json and the metar, and any other details associated with the airport.
        /// </summary>
        public void ClearAlternateAirport()
        {
            _alternateAirport.ClearAll();
        }
        #endregion

        #region Company Route

        public CompanyRoute GetCompanyRoute()
        {
            return _companyRoute;
        }

        public void SetCompanyRoute(CompanyRoute companyRoute)
        {
            _companyRoute = companyRoute;
        }            

        public void BuildCoRoute()
        {
            // Discards any route previously stored through SetCompanyRoute before building the new
            // one.
            _companyRoute = new CompanyRoute();

           

            // Uses the airports as they are now; calling this before SetDepartureAirport or
            // SetArrivalAirport builds the ID from whatever those selections hold at that moment.
            _companyRoute.SetCoRouteID(
                _departureAirport.GetAirport(),
                _arrivalAirport.GetAirport(),
                0);


        }

        #endregion        

        #region Waypoints

        /// <summary>
        /// Retrieves all waypoints in order. "Direct-To" is enabled, so the list may change.
        /// </summary>
        public Waypoint[] GetAllWaypoints()
        {
            // ToArray returns a new array, so callers cannot reorder the route through it, and a
            // held array keeps the old order after a later direct-to trim.
            return _waypoints.ToArray();
        }

        public Waypoint GetDepartureWaypoint()
        {
            // The guard guarantees the list has at least two entries before index 0 is read; any
            // other shape gives null.
            if (!ValidRouteStructure())
                return null;

            return _waypoints[0];
        }

        public Waypoint GetArrivalWaypoint()
        {
            if (!ValidRouteStructure())
                return null;

            return _waypoints[_waypoints.Count - 1];
        }

        public void AddWaypoint(Waypoint waypoint)
        {
            _waypoints.Add(waypoint);
        }


        /// <summary>
        /// Inserts waypoint at the index
        /// </summary>
        public void InsertWaypoint(Waypoint waypoint, int index)
        {
            // List.Insert throws ArgumentOutOfRangeException when index is below 0 or above Count;
            // an index equal to Count appends.
            _waypoints.Insert(index, waypoint);
        }
        /// <summary>
        /// Inserts waypoint at the start of the list
        /// </summary>
        public void InsertAsFirstWaypoint(Waypoint waypoint)
        {
            _waypoints.Insert(0, waypoint);
        }

        /// <summary>
        /// Trims off the list up to the selected waypoint.
        /// </summary>
        public void DirectToWaypoint(Waypoint waypoint)
        {
            // Waypoint does not override Equals, so lookup is by reference: a separate Waypoint
            // with the same name and type is not found and only logs an error.
            if (!_waypoints.Contains(waypoint)){
                Debug.LogError("Waypoint not in list");
                return;
            }

            string trimmedList = "Trimmed to: \n";

            // If the same object appears twice, IndexOf finds the first occurrence, so the trim
            // keeps from the earliest one; for example, [A, B, C, D] directed to C becomes [C, D].
            int index = _waypoints.IndexOf(waypoint);
            List<Waypoint> newList = new List<Waypoint>();

            for (int i = index; i <= _waypoints.Count - 1; i++)
            {
                newList.Add(_waypoints[i]);

                trimmedList += "\n "+_waypoints[i].WaypointName+" : "+_waypoints[i].WaypointType.ToString();

            }

            Debug.Log(string.Format("Direct to waypoint: {0}. New Waypoint list: \n{1}", waypoint, trimmedList));
            // A new list replaces the old one rather than being trimmed in place. The first entry
            // is now the chosen waypoint, so unless it is an airport, ValidRouteStructure turns
            // false and GetDepartureWaypoint returns null.
            _waypoints = newList;
        }

        /// <summary>
        /// Is the first waypoint an airport, and the last is also an airport (and has at least min. 2 waypoints) 
        /// </summary>
        public bool ValidRouteStructure()
        {
            // Checked first so that index 0 is never read on an empty list; a lone airport
            // waypoint still fails on the count test.
            if (_waypoints.Count==0)
                return false;

            bool atLeast2 = _waypoints.Count >= 2;
            bool firstAirp = _waypoints[0].WaypointType == WaypointType.Airport;
            bool lastAirp = _waypoints[_waypoints.Count - 1].WaypointType == WaypointType.Airport;
            return atLeast2 && firstAirp && lastAirp;
        }

        public void ClearAllWaypoints()
        {
            _waypoints.Clear();
        }

        #endregion


        /// <summary>
        /// Same effect as the three single Clear methods together, plus a log line after each.
        /// </summary>
        public void ClearAirports()
        {
            _departureAirport.ClearAll();
            Debug.Log("FP Erased _departureAirport");
            _arrivalAirport.ClearAll();
            Debug.Log("FP Erased _arrivalAirport");
            _alternateAirport.ClearAll();
            Debug.Log("FP Erased _alternateAirport");
        }

    }

}
