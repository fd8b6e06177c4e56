/// <summary>
/// A query to the airport database, with the strings it looks up.
/// </summary>
public class FMCRequest
{
    public FMCQuerySettings settings;
    public string[] queriedStrings;
}

public class FMCQuerySettings
{
    public enum QueryMode
    {
        Input
    }

    public enum QueryType
    {
        Airport,
        Runway
    }

    public QueryMode queryMode;
    public FmclrButton.FmcFunc channel;
    public QueryType _queryType;
}

/// <summary>
/// A successful query's records, in the order they were asked for.
/// </summary>
public class FMCQueryResult
{
    public enum FMCQueryResultEnum
    {
        Success,
        Fail
    }

    public FMCRequest _requestForThisResult;
    public FMCQueryResultEnum result;
    public object[] _JSdataset;
}
