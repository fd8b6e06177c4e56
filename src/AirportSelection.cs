/*
 * Holds a chosen airport and runway, and clears the runway whenever the airport changes, so a
 * runway is not kept across an airport change.
 */
using Newtonsoft.Json;
using UnityEngine;

public class AirportSelection
{
    private AirportJSON _Airport;
    private RunwayJS _Runway;

    public AirportSelection( AirportJSON airport)
    {
        _Airport = airport;
    }

    public AirportJSON GetAirport()
    {        
        return _Airport;
    }

    public void SetAirport(AirportJSON airport)
    {
        // Setting the same airport again keeps the runway, while setting null over an assigned
        // airport clears it.
        if (airport != _Airport) SetRunway(null);
        _Airport = airport;
    }

    public bool AirportAssigned()
    {
        return _Airport != null;
    }

    public RunwayJS GetRunway()
    {
        return _Runway;
    }

    public void SetRunway(RunwayJS runway) 
    { 
        _Runway = runway;
    }

    public bool RunwayAssigned()
    {
        return _Runway != null;
    }

    public void ClearAll()
    {
        _Runway = null;
        _Airport = null;
    }
}
