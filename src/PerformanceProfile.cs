/// <summary>
/// Plain holder of aircraft performance figures. ConfigureA320 and ConfigureA321 overwrite every
/// field with fixed values that differ only in engine type and range, so the last call wins.
/// </summary>
public class PerformanceProfile{
    public float _MAX_CRUISE_KNOTS;
    public float _MAX_ALTITUDE_FEET;
    public float _CLIMB_RATE_FEET; //assumed average
    public float _RANGE_M;
    public string _ENGINE_TYPE;
    public int _NUMBER_OF_ENGINES;

    public void ConfigureA320()
    {
        _ENGINE_TYPE = "CFM56-5B4";
        _NUMBER_OF_ENGINES = 2;
        _RANGE_M = 3300;
        _MAX_CRUISE_KNOTS = 470;
        _MAX_ALTITUDE_FEET = 39800;
        _CLIMB_RATE_FEET = 2400; //assumed average
    }

    public void ConfigureA321()
    {
        _ENGINE_TYPE = "CFM56-5B3";
        _NUMBER_OF_ENGINES = 2;
        _RANGE_M = 5950;
        _MAX_CRUISE_KNOTS = 470;
        _MAX_ALTITUDE_FEET = 39800;
        _CLIMB_RATE_FEET = 2400; //assumed average
    }
}
