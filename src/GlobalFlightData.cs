using TMPro;
using UnityEngine;

/// <summary>
/// Scene-wide holder for the active flight plan and aircraft data, read through the static Instance
/// set in Awake.
/// </summary>
public class GlobalFlightData : MonoBehaviour
{
    public static GlobalFlightData Instance;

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
    
    /// <summary>
    /// Throws if FPSheetUIText is not assigned in the inspector.
    /// </summary>
    public void UpdateFPSheetUI()
    {
        FPSheetUIText.text = GetFlightPlanSheetString();
    }

    public string GetFlightPlanSheetString()
    {
        return "";
    }
}
