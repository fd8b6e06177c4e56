using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// The patterns of FMC entries: the parts that FlightplanProfile and FMCStringUtility pick out, and
/// the whole format of each FMCDataType.
/// </summary>
public static class FMCRegex
{
    public static readonly string _airportRegex = "[A-Z]{4}";
    public static readonly string coRteIdRegex = "[A-Z]{8}";
    public static readonly string _THSRegex = "(UP|DN)[0-9]+(\\.[0-9]+)?";
    public static readonly string _floatRegex = "[0-9]+(\\.[0-9]+)?";

    /// <summary>
    /// Regex pattern for each FMC data type, tried in this order.
    /// </summary>
    public static readonly Dictionary<FMCInputProcessor.FMCDataType, string> FMCDataTypeRegexMap = new Dictionary<FMCInputProcessor.FMCDataType, string>
    {
        { FMCInputProcessor.FMCDataType.DepartureArrival, "^[A-Z]{4}/[A-Z]{4}(/[A-Z]{4})?$" },
        { FMCInputProcessor.FMCDataType.Airport, "^[A-Z]{4}$" },
        { FMCInputProcessor.FMCDataType.Runway, "^[0-9]{2}[LCR]?$" },
        { FMCInputProcessor.FMCDataType.CoRoute, "^[A-Z]{8}$" },
        { FMCInputProcessor.FMCDataType.AltnCoRoute, "^[A-Z]{4}/[A-Z]{8}$" },
        { FMCInputProcessor.FMCDataType.FlightLevel, "^FL[0-9]{3}$" },
        { FMCInputProcessor.FMCDataType.Integer, "^-?[0-9]+$" },
        { FMCInputProcessor.FMCDataType.Fuel, "^[0-9]+(\\.[0-9])?$" },
        { FMCInputProcessor.FMCDataType.FlapsThs, "^[0-9]/(UP|DN)[0-9]\\.[0-9]$" },
        { FMCInputProcessor.FMCDataType.FuelTime, "^[0-9]+(\\.[0-9])?/[0-9]{4}$" },
        { FMCInputProcessor.FMCDataType.WeightCG, "^[0-9]+(\\.[0-9])?/[0-9]+(\\.[0-9])?$" },
        { FMCInputProcessor.FMCDataType.Alphanumeric, "^[A-Z0-9]+$" },
    };

    public static StringFMCDataPair GetMatchingFMCDataTypeForString(string input)
    {
        StringFMCDataPair pair = new StringFMCDataPair { rawString = input, fmcData = FMCInputProcessor.FMCDataType.Unknown };
        foreach (KeyValuePair<FMCInputProcessor.FMCDataType, string> entry in FMCDataTypeRegexMap)
        {
            if (Regex.IsMatch(input, entry.Value))
            {
                pair.fmcData = entry.Key;
                break;
            }
        }
        return pair;
    }
}
