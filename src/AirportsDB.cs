using System;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The airports of StreamingAssets/FMC/airports.json, loaded once, and the queries the keypad makes
/// on them.
/// </summary>
public static class AirportsDB
{
    public static event Action<FMCQueryResult> OnFMCQuerySuccess;
    public static event Action<FMCRequest> OnFMCQueryFailure;

    private static AirportJSON[] _airports;

    private static AirportJSON[] GetAirports()
    {
        if (_airports == null)
        {
            _airports = JsonConvert.DeserializeObject<AirportJSON[]>(FMCStringUtility.ReadFMCDataJson("FMC", "airports.json"));
            Debug.Log("Loaded " + _airports.Length + " airports.");
        }
        return _airports;
    }

    public static AirportJSON GetAirport(string ident)
    {
        return Array.Find(GetAirports(), a => a.ident == ident);
    }

    /// <summary>
    /// An airport query succeeds when every ident is found; a runway query when the runway belongs
    /// to the flight plan's departure airport.
    /// </summary>
    public static void Query(FMCRequest request)
    {
        object[] dataset;
        if (request.settings._queryType == FMCQuerySettings.QueryType.Airport)
        {
            dataset = request.queriedStrings.Select(GetAirport).ToArray();
        }
        else
        {
            AirportJSON departure = GlobalFlightData.Instance._flightplanProfile.GetRoute().GetDepartureAirport();
            dataset = new RunwayJS[] { departure?.runways.FirstOrDefault(r => r.ident == request.queriedStrings[0]) };
        }

        if (dataset.Contains(null))
        {
            Debug.Log("FMC query failed: " + string.Join("/", request.queriedStrings));
            OnFMCQueryFailure?.Invoke(request);
            return;
        }
        OnFMCQuerySuccess?.Invoke(new FMCQueryResult { _requestForThisResult = request, result = FMCQueryResult.FMCQueryResultEnum.Success, _JSdataset = dataset });
    }
}
