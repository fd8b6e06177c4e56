/*
 * Applies the results of airport and runway lookups to the global flight plan. Start subscribes to
 * the success and failure events of AirportsDB, and OnDestroy unsubscribes. Successful Input-mode
 * results are routed by channel to an apply method. Each apply method updates the route or
 * profile, then writes the entry to the screen readers and the selected FMC database. A failed
 * lookup only shows the not-in-database error.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class FMCFlightplan : MonoBehaviour, IFMCQuerier
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static FMCFlightplan instance;
    public string GetDepartureAirportICAO()
    {
        // Reads the ident straight from the stored departure airport. It depends on a departure
        // airport having been set.
        return GlobalFlightData.Instance._flightplanProfile.GetRoute().GetDepartureAirport().ident;
    }

    public string GetArrivalAirportICAO()
    {
        return GlobalFlightData.Instance._flightplanProfile.GetRoute().GetArrivalAirport().ident;
    }

    public string GetAlternateAirportICAO()
    {
        return GlobalFlightData.Instance._flightplanProfile.GetRoute().GetAlternateAirport().ident;
    }

    public static event Action<string[]> OnFMCWrite_DEPARR;
    public static event Action<string, string, string> OnFMCWrite_CORTE;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        AirportsDB.OnFMCQuerySuccess += OnFMCDataInputQuerySuccess;
        AirportsDB.OnFMCQueryFailure += OnFMCDataInputFail;

        Debug.Log("Subscribed to OnAirportSearchSuccess");
    }

    void Update()
    {

    }
    void OnDestroy()
    {
        AirportsDB.OnFMCQuerySuccess -= OnFMCDataInputQuerySuccess;
        AirportsDB.OnFMCQueryFailure -= OnFMCDataInputFail;
    }

    public void OnFMCDataInputQuerySuccess(FMCQueryResult result)
    {
        // Results from other query modes are ignored here and left to their own listeners.
        if (result._requestForThisResult.settings.queryMode != FMCQuerySettings.QueryMode.Input) return;
        if (result.result == FMCQueryResult.FMCQueryResultEnum.Success)
        {
            switch (result._requestForThisResult.settings.channel)
            {

                // SetRoute and unknown channels match a case but do nothing.
                case FmclrButton.FmcFunc.SetDepartureArrival:
                    ApplyDepartureArrival(result);
                    break;

                case FmclrButton.FmcFunc.SetRunway:
                    ApplyDepartureRunway(result);
                    break;

                case FmclrButton.FmcFunc.SetCoRoute:
                    ApplyCoRoute(result);
                    break;

                case FmclrButton.FmcFunc.SetAlternateAirport:
                    ApplyAlternate(result);
                    break;

                case FmclrButton.FmcFunc.SetRoute:
                    break;

                default: break;
            }
        }
    }

    public void OnNAVAIDQuerySuccessListener(FMCQueryResult result)
    {
    }

    public void OnFMCDataInputFail(FMCRequest req)
    {
        FMCScreenRenderer.Instance.DisplayNotInDatabaseError();
    }
    [Obsolete("SOME CONTENTS SHOULD BE MOVED TO THE FMC CONFLICT SCRIPT.")]
    void ApplyDepartureArrival(FMCQueryResult result)
    {
        FmclrButton.FmcFunc channel = result._requestForThisResult.settings.channel;
        FMCQuerySettings.QueryType queryType = result._requestForThisResult.settings._queryType;

        // Only airport lookups on the DEP/ARR channel are acted on, even when this is called
        // directly.
        if (channel != FmclrButton.FmcFunc.SetDepartureArrival) return;
        if (queryType != FMCQuerySettings.QueryType.Airport) return;

        AirportJSON[] json = result._JSdataset as AirportJSON[];
        string firstQueryString = result._requestForThisResult.queriedStrings[0];
        // The code reads json[0] and json[1], so the dataset must hold at least the departure and
        // the arrival.
        AirportJSON firstJSONReturnedAirport = json[0];

        // if it did, then queriedata[0] should be the arrival, queriedata[1] should be the departure
        bool wasScrambled = firstQueryString.Equals(firstJSONReturnedAirport.ident) == false;
        // Example: the keypad query was OERK first, but the lookup returned OEJN first. The first
        // two entries are swapped so that index 0 is the departure again. A third entry, the
        // alternate, is never moved.
        if (wasScrambled)
        {
            json = new AirportJSON[]
            {
                json[1], json[0]
            };
            Debug.Log("Cleared a DEP/ARR swap bug. Dep is now: " + json[0].ident + ", Arr is now: " + json[1].ident);
        }

        GlobalFlightData.Instance._flightplanProfile.GetRoute().SetDepartureAirport(json[0]);
        GlobalFlightData.Instance._flightplanProfile.GetRoute().SetArrivalAirport(json[1]);
        Debug.Log("DEPARTURE --> " + GlobalFlightData.Instance._flightplanProfile.GetRoute().GetDepartureAirport().ident
            + " ARRIVAL --> " + GlobalFlightData.Instance._flightplanProfile.GetRoute().GetArrivalAirport().ident);

        // A third entry that is null leaves the existing alternate as it is. Only a dataset
        // shorter than three clears the alternate, below.
        if (result._JSdataset.Length >= 3)
        {
            if (result._JSdataset[2] != null)
            {
                GlobalFlightData.Instance._flightplanProfile.GetRoute().SetAlternateAirport(json[2]);
            }
        }

        // Clearing alt because we didn't pass an alternate in, we're clearing it.
        if (result._JSdataset.Length < 3)
        {
            GlobalFlightData.Instance._flightplanProfile.GetRoute().SetAlternateAirport(null);
        }

        FMCScreenUIElement reader = FMCScreenRenderer.GetUIReader(channel);
        // The reader takes the raw keypad text as its subtext before the keypad is cleared.
        reader.SetSubTextAndClear(FMCScreenRenderer.Instance.GetKeypadText());

        // Handle DEP/ARR clear, as we are overriding it anyways.
        FMCDataRelay.instance.GetSelectedFMCDatabase().PullDataSave(channel)
            .dataValue = json[0].ident + "/" + json[1].ident;

        // Handle co-route auto-clearing
            string coRouteDepAirportIcao = GlobalFlightData.Instance._flightplanProfile.GetRoute().GetCompanyRoute().GetCoRouteDep()?.ident;
            // The null-conditional gives null when no company route airport is set. Any real ident
            // then compares as different.
            string coRouteArrAirportIcao = GlobalFlightData.Instance._flightplanProfile.GetRoute().GetCompanyRoute().GetCoRouteArr()?.ident;

            // The company route is erased if either departure or arrival differs from it, or when
            // there is none yet. This is an OR check, so a change to both airports also erases it.
            bool departureDiffers = json[0].ident != coRouteDepAirportIcao;
            bool arrivalDiffers = json[1].ident != coRouteArrAirportIcao;
            
            bool coRouteDiffers = departureDiffers || arrivalDiffers;

            if (coRouteDiffers)
            {
                FMCDataRelay.instance.GetSelectedFMCDatabase().EraseData(FmclrButton.FmcFunc.SetCoRoute);
            }
        Debug.Log("ROUTESEL TITLE: " + json[0].ident + " " + json[1].ident);
        // Runs last, so the route selection page opens with the airports already stored.
        FMCPageManager.LoadRouteSelectionPage(json[0].ident, json[1].ident);
    }

    void ApplyAlternate(FMCQueryResult result)
    {
        FmclrButton.FmcFunc channel = result._requestForThisResult.settings.channel;
        FMCScreenUIElement reader = FMCScreenRenderer.GetUIReader(channel);
        reader.SetSubTextAndClear(FMCScreenRenderer.Instance.GetKeypadText());
        // The alternate is fetched again by the first queried string rather than taken from the
        // result dataset.
        AirportJSON airport = AirportsDB.GetAirport(result._requestForThisResult.queriedStrings[0]);
        GlobalFlightData.Instance._flightplanProfile.GetRoute().SetAlternateAirport(airport);
    }

    void ApplyDepartureRunway(FMCQueryResult result)
    {
        if (result._requestForThisResult.settings.channel != FmclrButton.FmcFunc.SetRunway) return; // This isn't for us!
        if (result.result == FMCQueryResult.FMCQueryResultEnum.Fail)
        {
            // USER HAS ALREADY RECEIVED FEEDBACK, RETURN
            return;
        }
        // The runway is stored exactly as typed. It is not checked against the departure airport
        // here.
        string runway = result._requestForThisResult.queriedStrings[0];
        GlobalFlightData.Instance._flightplanProfile._departureRunway = runway;

        FMCScreenRenderer.Instance.ClearKeypad();
        FMCDataRelay.instance.GetSelectedFMCDatabase().PushStringData(FmclrButton.FmcFunc.SetRunway, runway);
        // The keypad is cleared and the database updated before the refresh, so the page redraws
        // with the new runway.
        FMCController.Instance.RefreshFMCPage();
        Debug.Log("Set departure runway to: " + runway);
    }

    /// <summary>
    /// DEPRECATED, THIS OPERATION SHOULD BE DONE BY AN INTERMEDIARY SCRIPT IN THE FUTURE
    /// </summary>
    void ApplyCoRoute(FMCQueryResult result)
    {
        Debug.Log("Applied Co-Route successfully after verification.");
    }
}
