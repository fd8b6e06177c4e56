/// <summary>
/// One page of StreamingAssets/FMC/pages.json.
/// </summary>
public class FMCPage
{
    public enum FMCPageCategory
    {
        INIT,
        FUEL,
        PERF,
        DEPARTURE,
        F_PLN,
        ROUTE_SELECTION
    }

    public class FMCPageLine
    {
        public FMCScreenUIElement.LineSide side;
        public FmclrButton.FmcFunc channel;
        public string label;
    }

    public string name;
    public string title;
    public FMCPageCategory category;
    public int pageNumber;
    public FMCPageLine[] lines = new FMCPageLine[0];

    public FMCPageCategory GetFMCPageCategory()
    {
        return category;
    }
}
