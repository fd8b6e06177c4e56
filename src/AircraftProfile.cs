/*
 * Holds weight, size, fuel and balance figures for one of two aircraft types. The constructor
 * picks a Configure method, which overwrites the fields and also configures the nested
 * PerformanceProfile. Other code then reads the values through getters or public fields. ZFW, DOW,
 * OEW and MAC length can be changed later through setters. Neither Configure method touches the
 * balance arms or the MAC length, so both types share those initial values.
 */
using UnityEngine;

public sealed class AircraftProfile
{
    /// <summary>
    /// Both Configure methods overwrite this and _OEW_KG, so these initial values remain only when
    /// the enum constructor configures nothing.
    /// </summary>
    private float _DOW_KG = 42600;
    private float _OEW_KG = 0;

    /// <summary>
    /// Created with the profile and set up only through ConfigureA320 or ConfigureA321, so it
    /// matches whichever type the constructor chose.
    /// </summary>
    private PerformanceProfile performance = new PerformanceProfile();

    private float MAC_length_m = 4.19f;
    private float fuel_max_kgs = 24210f;

    private float pax_arm_m = 17f;
    private float DOW_arm_m = 15.50f;
    private float cargo_arm_m = 20f;
    private float LEMAC_arm_m = 14;

    /// <summary>
    /// Set by the Configure methods and returned by GetMaxFuel_kgs.
    /// </summary>
    public float _MAX_FUEL_KGS;
    public float _TOW;
    public float _LAW;

    public float _MTOW_KG;
    public float _MLAW_KG;

    /// <summary>
    /// Private, unlike the other limits, and reached only through GetZFW_KG and SetZFW_KG; the
    /// Configure methods give it its starting value.
    /// </summary>
    private float _ZFW_KG;

    public float _WINGSPAN_m;
    public float _LENGTH_m;
    public float _HEIGHT_m;
    public int _PAX_CAP;
    public float _CARGO_CAP_KG;

    public string _ICAO_CODE;
    public string _IATA_CODE;

    public string _aircraftName = "Airbus Default";

    public enum AircraftType
    {
        A320,
        A321
    }


    /// <summary>
    /// A value outside the two named types matches no case, so no Configure runs: the name keeps
    /// its initial value, _MAX_FUEL_KGS stays 0 and performance is not configured.
    /// </summary>
    public AircraftProfile(AircraftType aircraftType)
    {
        switch (aircraftType)
        {
            case AircraftType.A320:
                ConfigureA320();
                break;
            case AircraftType.A321:
                ConfigureA321();
                break;
        }
    }

    public AircraftProfile()
    {
        ConfigureA320();
    }

    public float GetZFW_KG()
    {
        return _ZFW_KG;
    }

    /// <summary>
    /// Stores the value as given, with no check against _MTOW_KG or any other limit.
    /// </summary>
    public void SetZFW_KG(float kg)
    {
        _ZFW_KG = kg;
    }

    public float GetDOW_KG()
    {
        return _DOW_KG;
    }

    public void SetDOW_KG(float dow_kg)
    {
        _DOW_KG = dow_kg;
    }

    public float GetOEW_KG()
    {
        return _OEW_KG;
    }

    public void SetOEW_KG(float oew_kg)
    {
        _OEW_KG = oew_kg;
    }

    public float GetMAC_length_m()
    {
        return MAC_length_m;
    }
    
    public void SetMAC_length_m( float m )
    {
        MAC_length_m = m;
    }
    
    public float GetMaxFuel_kgs()
    {
        return _MAX_FUEL_KGS;
    }

    public float GetPaxArm_m()
    {
        return pax_arm_m;
    }

    public float GetDOWArm_m()
    {
        return DOW_arm_m;
    }

    public float GetCargoArm_m()
    {
        return cargo_arm_m;
    }

    public float GetLEMACArm_m()
    {
        return LEMAC_arm_m;
    }

    private void ConfigureA320()
    {
        _aircraftName = "Airbus A320-200";
        _MAX_FUEL_KGS = 24210;
        _MTOW_KG = 78000;
        _MLAW_KG = 66000;
        _ZFW_KG = 61000;
        _DOW_KG = 42600;
        _OEW_KG = 42500;
        _WINGSPAN_m = 34.10f;
        _LENGTH_m = 37.57f;
        _HEIGHT_m = 11.76f;
        _PAX_CAP = 180;
        _CARGO_CAP_KG = 7500;

        _ICAO_CODE = "A320";
        _IATA_CODE = "320";

        performance.ConfigureA320();
    }

    private void ConfigureA321()
    {
        _aircraftName = "Airbus A321-200";
        _MAX_FUEL_KGS = 30030;
        _MTOW_KG = 93500;
        _MLAW_KG = 77800;

        _ZFW_KG = 69400;
        _DOW_KG = 48600;
        _OEW_KG = 48500;
        _WINGSPAN_m = 34.10f;
        _LENGTH_m = 44.51f;
        _HEIGHT_m = 11.76f;
        _PAX_CAP = 220;
        _CARGO_CAP_KG = 9700;

        _ICAO_CODE = "A321";
        _IATA_CODE = "321";

        performance.ConfigureA321();
    }


}
