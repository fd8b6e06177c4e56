/*
 * Keeps a company route as a departure airport, an arrival airport and a number, and builds its ID
 * string from them. When either airport is missing, building the ID first tries to fill the gap
 * from the global flight plan's route, so reading the ID can change the stored airports.
 */
using UnityEngine;

public class CompanyRoute
{
    private AirportJSON _CoRouteDepartureAirport;
    private AirportJSON _CoRouteArrivalAirport;
    private int _CoRouteNumber = 0;

    public bool CorruptedData()
    {
        bool missingDeparture = _CoRouteDepartureAirport == null;
        bool missingArrival = _CoRouteArrivalAirport == null;
        return missingDeparture | missingArrival;
    }

    public string GetCoRouteID()
    {
        return BuildCoRouteID();
    }

    private string BuildCoRouteID()
    {
        // Missing ends are filled from the current flight plan's departure and arrival; this needs
        // GlobalFlightData.Instance, and an end the flight plan lacks stays missing.
        if (CorruptedData())
        {
            _CoRouteDepartureAirport ??= AirportsDB.GetAirport(GlobalFlightData.Instance._flightplanProfile.GetRoute().GetDepartureAirport()?.ident);
            _CoRouteArrivalAirport ??= AirportsDB.GetAirport(GlobalFlightData.Instance._flightplanProfile.GetRoute().GetArrivalAirport()?.ident);
        }

        if (CorruptedData())
        {
            return "NULLNULL00";
        }
        else
        {
            // Pads to two digits: ABCD, WXYZ and 5 give "ABCDWXYZ05", while 123 stays "123" and -1
            // stays "-1".
            string routeNumber = _CoRouteNumber.ToString();
            if (routeNumber.Length < 2)
            {
                routeNumber = "0" + routeNumber;
            }
            return _CoRouteDepartureAirport.ident + _CoRouteArrivalAirport.ident + routeNumber;
        }
    }

    public AirportJSON GetCoRouteDep()
    {
        return _CoRouteDepartureAirport;
    }

    public AirportJSON GetCoRouteArr()
    {
        return _CoRouteArrivalAirport;
    }

    public void SetCoRouteID(AirportJSON coDep, AirportJSON coArr, int number = 0)
    {
        _CoRouteDepartureAirport = coDep;
        _CoRouteArrivalAirport = coArr;
        _CoRouteNumber = number;
        // The log line calls GetCoRouteID, so passing a null airport here already fills it from
        // the flight plan.
        Debug.Log("Set Co-Route ID to: " + GetCoRouteID() + ".");
    }

    /// <summary>
    /// The route number is not reset, so a later ID reuses it with whatever airports get filled in.
    /// </summary>
    public void ClearCompanyRoute()
    {
        _CoRouteDepartureAirport = null;
        _CoRouteArrivalAirport = null;
        Debug.Log("FP Erased all CompanyRoute data.");
    }
}
