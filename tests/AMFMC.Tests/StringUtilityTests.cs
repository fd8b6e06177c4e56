/*
 * Tests that check FMCStringUtility against fixed inputs and expected outputs, one method per
 * group of calls. Each test calls the static methods directly, so no state is shared and the tests
 * may run in any order.
 */
using System.Linq;
using Xunit;

/// <summary>
/// FMCStringUtility's public calls, grouped by what they handle.
/// </summary>
public class StringUtilityTests
{
    [Fact]
    public void CleaningAndRichTextRemoval()
    {
        // Surrounding spaces are trimmed and the zero-width space U+200B inside the code is
        // dropped.
        Assert.Equal("OERK", FMCStringUtility.CleanString(" OE\u200BRK "));
        Assert.Null(FMCStringUtility.CleanString(null));
        // Each angle bracket becomes a space, so the tag names stay in the text.
        Assert.Equal(" b HI /b ", FMCStringUtility.RemoveRichText("<b>HI</b>"));
        // The verbatim string holds a literal backslash and n, not a newline, and that pair
        // becomes one space.
        Assert.Equal("A B", FMCStringUtility.RemoveRichText(@"A\nB"));
    }

    [Fact]
    public void SequencingAndSeparating()
    {
        Assert.Equal("A/B", FMCStringUtility.SequenceStrings(new[] { "A", "B" }, '/'));
        Assert.Equal("", FMCStringUtility.SequenceStrings(new string[0], '/'));
        // An empty piece is kept between doubled separators, but the trailing separator adds no
        // empty piece.
        Assert.Equal(new[] { "OERK", "", "OEJN" }, FMCStringUtility.Separate("OERK//OEJN/", '/'));
        Assert.Empty(FMCStringUtility.Separate("", '/'));
    }

    [Fact]
    public void ReadsFmcDataJsonOrGivesNull()
    {
        // Passes only where the test run can reach an airports.json for "FMC" that contains
        // "OERK".
        Assert.Contains("\"OERK\"", FMCStringUtility.ReadFMCDataJson("FMC", "airports.json"));
        Assert.Null(FMCStringUtility.ReadFMCDataJson("FMC", "missing.json"));
    }

    [Fact]
    public void FlightLevels()
    {
        Assert.True(FMCStringUtility.GetCruiseAltitudeFromValidFlightLevelString("FL350", out int level));
        Assert.Equal(350, level);
        // Only three digits after FL are accepted, so "FL35" fails.
        Assert.False(FMCStringUtility.GetCruiseAltitudeFromValidFlightLevelString("FL35", out level));
        // The level is scaled by 100, so 350 gives 35000.
        Assert.Equal(35000, FMCStringUtility.ConvertToCruiseInt("FL350"));
        Assert.Equal(0, FMCStringUtility.ConvertToCruiseInt("35000"));
    }

    [Fact]
    public void FlapsAndTrim()
    {
        FMCStringUtility.ExtractFrom_FLAPS_THS("2/DN1.5", out int flaps, out string ths, out float trim);
        // DN gives a negative trim and UP a positive one, while ths keeps its prefix.
        Assert.Equal((2, "DN1.5", -1.5f), (flaps, ths, trim));
        FMCStringUtility.ExtractFrom_FLAPS_THS("1/UP0.8", out flaps, out ths, out trim);
        Assert.Equal((1, "UP0.8", 0.8f), (flaps, ths, trim));
    }

    [Fact]
    public void TimesAndFuelTimeFormat()
    {
        // "0130" traces to 1 × 60 + 30 = 90, and the colon form below gives 0.
        Assert.Equal(90, FMCStringUtility.GetMinutesFromZuluFormat("0130"));
        Assert.Equal(0, FMCStringUtility.GetMinutesFromZuluFormat("1:30"));
        Assert.Equal(2, FMCStringUtility.MinutesToHoursMinutes(135, out int minutes));
        Assert.Equal(15, minutes);
        // Fuel is rounded to one decimal (5.26 to 5.3), and hours and minutes are zero-padded to
        // two digits.
        Assert.Equal("5.3/0105", FMCStringUtility.GET_FUEL_TIME_FORMAT(5.26f, 1, 5));
        Assert.Equal("12.0/1230", FMCStringUtility.GET_FUEL_TIME_FORMAT(12f, 12, 30));
    }

    [Fact]
    public void FormatTablePairsEachEntryWithItsType()
    {
        // Entries pair by index with the types below, e.g. "FL35" is Alphanumeric and "12.55" is
        // Unknown, while "12.5" is Fuel.
        string[] entries = { "OERK/OEJN/OEMA", "OERK", "33R", "OERKOEJN", "OEMA/OEJNOEMA", "FL350", "-5", "12.5", "1/UP1.5", "5.2/0130", "61.5/25.0", "SVA123", "FL35", "12.55" };
        FMCInputProcessor.FMCDataType[] types =
        {
            FMCInputProcessor.FMCDataType.DepartureArrival, FMCInputProcessor.FMCDataType.Airport, FMCInputProcessor.FMCDataType.Runway,
            FMCInputProcessor.FMCDataType.CoRoute, FMCInputProcessor.FMCDataType.AltnCoRoute, FMCInputProcessor.FMCDataType.FlightLevel,
            FMCInputProcessor.FMCDataType.Integer, FMCInputProcessor.FMCDataType.Fuel, FMCInputProcessor.FMCDataType.FlapsThs,
            FMCInputProcessor.FMCDataType.FuelTime, FMCInputProcessor.FMCDataType.WeightCG, FMCInputProcessor.FMCDataType.Alphanumeric,
            FMCInputProcessor.FMCDataType.Alphanumeric, FMCInputProcessor.FMCDataType.Unknown
        };
        Assert.Equal(types, FMCStringUtility.GetFMCDataPair(entries).Select(p => p.fmcData));
    }
}
