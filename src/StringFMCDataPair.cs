/// <summary>
/// A raw entry and the FMC data type its format matches.
/// </summary>
public class StringFMCDataPair
{
    public string rawString;
    public FMCInputProcessor.FMCDataType fmcData;
}
