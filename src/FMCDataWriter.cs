using System;

/// <summary>
/// Writes a checked entry into the flight plan, onto its line and into the FMC database.
/// </summary>
public static class FMCDataWriter
{
    public static event Action<FmclrButton.FmcFunc, FMCProcessedInformation> OnFMCDataWritten;

    public static void WriteData(FmclrButton.FmcFunc channel, string text)
    {
        GlobalFlightData.Instance._flightplanProfile.SetData(channel, text);
        FMCScreenRenderer.GetUIReader(channel).SetSubTextAndClear(text);
        FMCDataRelay.instance.GetSelectedFMCDatabase().PushStringData(channel, text);
        OnFMCDataWritten?.Invoke(channel, new FMCProcessedInformation());
    }
}
