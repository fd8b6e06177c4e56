/// <summary>
/// An airport as read from StreamingAssets/FMC/airports.json.
/// </summary>
public class AirportJSON
{
    public string ident;
    public string name;
    public RunwayJS[] runways;
}

public class RunwayJS
{
    public string ident;
}
