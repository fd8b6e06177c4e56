using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Checks a scratchpad entry against its channel's format, then hands it to the airport database
/// or to the data writer.
/// </summary>
public static class FMCInputProcessor
{
    public enum FMCDataType
    {
        Unknown,
        DepartureArrival,
        Airport,
        Runway,
        CoRoute,
        AltnCoRoute,
        FlightLevel,
        Integer,
        Fuel,
        FlapsThs,
        FuelTime,
        WeightCG,
        Alphanumeric
    }

    /// <summary>
    /// Channels not listed (FP1 to FP6, SetRoute) have no format and pass as they are.
    /// </summary>
    private static readonly Dictionary<FmclrButton.FmcFunc, FMCDataType> ChannelFormats = new Dictionary<FmclrButton.FmcFunc, FMCDataType>
    {
        { FmclrButton.FmcFunc.SetDepartureArrival, FMCDataType.DepartureArrival },
        { FmclrButton.FmcFunc.SetAlternateAirport, FMCDataType.Airport },
        { FmclrButton.FmcFunc.SetDepartureAirport, FMCDataType.Airport },
        { FmclrButton.FmcFunc.SetArrivalAirport, FMCDataType.Airport },
        { FmclrButton.FmcFunc.SetRunway, FMCDataType.Runway },
        { FmclrButton.FmcFunc.SetCoRoute, FMCDataType.CoRoute },
        { FmclrButton.FmcFunc.SetAltnCorte, FMCDataType.AltnCoRoute },
        { FmclrButton.FmcFunc.SetFlightNumber, FMCDataType.Alphanumeric },
        { FmclrButton.FmcFunc.SetDepSid, FMCDataType.Alphanumeric },
        { FmclrButton.FmcFunc.SetDepSidTrans, FMCDataType.Alphanumeric },
        { FmclrButton.FmcFunc.SetCruiseTemp, FMCDataType.FlightLevel },
        { FmclrButton.FmcFunc.SetCostIndex, FMCDataType.Integer },
        { FmclrButton.FmcFunc.SetTransitionAltitude, FMCDataType.Integer },
        { FmclrButton.FmcFunc.SetEngineOutAcc, FMCDataType.Integer },
        { FmclrButton.FmcFunc.SetFlexTemp, FMCDataType.Integer },
        { FmclrButton.FmcFunc.SetGroundTemp, FMCDataType.Integer },
        { FmclrButton.FmcFunc.SetV1, FMCDataType.Integer },
        { FmclrButton.FmcFunc.SetVr, FMCDataType.Integer },
        { FmclrButton.FmcFunc.SetV2, FMCDataType.Integer },
        { FmclrButton.FmcFunc.SetFlapsThs, FMCDataType.FlapsThs },
        { FmclrButton.FmcFunc.SetTaxiFuel, FMCDataType.Fuel },
        { FmclrButton.FmcFunc.SetBlockFuel, FMCDataType.Fuel },
        { FmclrButton.FmcFunc.SetTripTime, FMCDataType.FuelTime },
        { FmclrButton.FmcFunc.SetAltnTime, FMCDataType.FuelTime },
        { FmclrButton.FmcFunc.SetFinalTime, FMCDataType.FuelTime },
        { FmclrButton.FmcFunc.SetZfwZfwcg, FMCDataType.WeightCG },
    };

    public static void ProcessInput(FmclrButton.FmcFunc channel, string text)
    {
        if (ChannelFormats.TryGetValue(channel, out FMCDataType format) && !Regex.IsMatch(text, FMCRegex.FMCDataTypeRegexMap[format]))
        {
            FMCScreenRenderer.Instance.SetKeypad(FMCInputManager.GetIncorrectInputMessage());
            return;
        }

        switch (channel)
        {
            case FmclrButton.FmcFunc.SetDepartureArrival:
            case FmclrButton.FmcFunc.SetAlternateAirport:
                AirportsDB.Query(CreateRequest(channel, FMCQuerySettings.QueryType.Airport, text));
                break;
            case FmclrButton.FmcFunc.SetRunway:
                AirportsDB.Query(CreateRequest(channel, FMCQuerySettings.QueryType.Runway, text));
                break;
            case FmclrButton.FmcFunc.SetDepartureAirport:
            case FmclrButton.FmcFunc.SetArrivalAirport:
                if (AirportsDB.GetAirport(text) == null) FMCScreenRenderer.Instance.DisplayNotInDatabaseError();
                else FMCDataWriter.WriteData(channel, text);
                break;
            default:
                FMCDataWriter.WriteData(channel, text);
                break;
        }
    }

    private static FMCRequest CreateRequest(FmclrButton.FmcFunc channel, FMCQuerySettings.QueryType queryType, string text)
    {
        return new FMCRequest
        {
            settings = new FMCQuerySettings { queryMode = FMCQuerySettings.QueryMode.Input, channel = channel, _queryType = queryType },
            queriedStrings = FMCStringUtility.Separate(text, '/')
        };
    }
}
