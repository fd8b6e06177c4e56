/*
 * Holds the flight data for the scene in one instance reached through Instance. That data is the
 * flight plan profile, an A320 aircraft profile, straight-line distance, fuel on board and cost
 * index. It also renders a summary sheet of the flight plan into an assigned TextMeshPro text.
 */
using Code.AMFMC_Code.Flight_Plan;
using TMPro;
using UnityEngine;

public class GlobalFlightData : MonoBehaviour
{
    public static GlobalFlightData Instance;

    /// <summary>
    /// Created with the component, so the profile exists before any Awake-ordered access through
    /// Instance.
    /// </summary>
    public FlightplanProfile _flightplanProfile = new FlightplanProfile();
    public AircraftProfile _aircraftProfile = new AircraftProfile(AircraftProfile.AircraftType.A320);

    public float _flightStraightLineDistance = 0;

    //fuel
    public float _FOB = 10;

    public int _COST_INDEX = 65;

    private void Awake()
    {
        Instance = this;
    }
    
    // FPSHEET
    [SerializeField] private TextMeshProUGUI FPSheetUIText;
    
    public void UpdateFPSheetUI()
    {
        // Requires FPSheetUIText to be assigned in the inspector.
        FPSheetUIText.text = GetFlightPlanSheetString();
    }

    /// <summary>
    /// A few short lines from the flight plan; an airport not yet entered shows blank.
    /// </summary>
    public string GetFlightPlanSheetString()
    {
        FlightplanProfile fp = _flightplanProfile;
        FlightplanRoute route = fp.GetRoute();
        CompanyRoute coRoute = route.GetCompanyRoute();
        // Splits the trip minutes for the TRIP/TIME field. For example, 135 minutes with trip fuel
        // 5.2 shows "5.2/0215".
        int tripHours = FMCStringUtility.MinutesToHoursMinutes(fp.GetTripTimeMinutes(), out int tripMinutes);

        string sheet = "FLT " + fp.GetFlightNumber() + "  " + _aircraftProfile._aircraftName;
        sheet += "\nFROM/TO " + route.GetDepartureAirport()?.ident + "/" + route.GetArrivalAirport()?.ident + "  ALTN " + route.GetAlternateAirport()?.ident;
        // The company route ID is omitted when CorruptedData reports true.
        sheet += "\nCO RTE " + (coRoute.CorruptedData() ? "" : coRoute.GetCoRouteID());
        // The cost index comes from the flight plan profile, not from this class's _COST_INDEX
        // field.
        sheet += "\nCRZ " + fp.GetCruiseFLFormatted() + "  CI " + fp.GetCostIndex();
        sheet += "\nBLOCK " + fp.GetBlockFuel() + "  TRIP/TIME " + FMCStringUtility.GET_FUEL_TIME_FORMAT(fp.GetTrip_fuel(), tripHours, tripMinutes);
        sheet += "\nZFW/ZFWCG " + fp.GetZeroFuelWeight() + "/" + fp.GetZeroFuelWeightCG();
        sheet += "\nPAX " + fp.GetPaxCount() + "  CARGO " + fp.GetCargo_kg();
        return sheet;
    }
}
