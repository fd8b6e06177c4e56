using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Draws the FMC screen: the title, the twelve lines and the scratchpad, under one brightness.
/// </summary>
public class FMCScreenRenderer : MonoBehaviour
{
    public static FMCScreenRenderer Instance;

    private static readonly FmclrButton.FmcFunc[] AirportChannels =
    {
        FmclrButton.FmcFunc.SetDepartureArrival, FmclrButton.FmcFunc.SetAlternateAirport,
        FmclrButton.FmcFunc.SetDepartureAirport, FmclrButton.FmcFunc.SetArrivalAirport
    };

    [SerializeField] private TextMeshProUGUI keypadText;
    [SerializeField] private TextMeshProUGUI titleText;
    [SerializeField] private CanvasGroup screenCanvasGroup;
    [SerializeField] private FMCScreenUIElement[] readers;

    void Awake()
    {
        Instance = this;
    }

    public string GetKeypadText()
    {
        return keypadText.text;
    }

    public void SetKeypad(string text)
    {
        keypadText.text = text;
    }

    public void ClearKeypad()
    {
        SetKeypad("");
    }

    public void DisplayNotInDatabaseError()
    {
        SetKeypad("NOT IN DATABASE");
    }

    public void AddScreenBrightness01(float amount)
    {
        screenCanvasGroup.alpha = Mathf.Clamp01(screenCanvasGroup.alpha + amount);
        Debug.Log("FMC brightness: " + screenCanvasGroup.alpha);
    }

    public FMCScreenUIElement[] GetButtonUIReaders()
    {
        return readers;
    }

    public FMCScreenUIElement GetButtonUIReader(FmclrButton.FmcFunc channel)
    {
        return Array.Find(readers, r => r.GetUIReaderDataChannel() == channel);
    }

    public static FMCScreenUIElement GetUIReader(FmclrButton.FmcFunc channel)
    {
        return Instance.GetButtonUIReader(channel);
    }

    public static int GetPageNumber()
    {
        return FMCController.Instance.GetCurrentPage().pageNumber;
    }

    /// <summary>
    /// Each line takes its channel and label from the page, and shows the database's value or, where
    /// that is empty, the flight plan's. Airport lines always show the flight plan's airports, which
    /// any of their pages may set or erase. A line that stays locked to its author is left as it is.
    /// </summary>
    public void DrawPage(FMCPage page)
    {
        titleText.text = page.title;
        foreach (FMCScreenUIElement reader in readers)
        {
            if (reader.GetLockAuthor() != null && !reader.GetLockAuthor().RequestUnlockReader(reader)) continue;

            FMCPage.FMCPageLine line = Array.Find(page.lines, l => l.side == reader.ButtonLRSide);
            FmclrButton.FmcFunc channel = line != null ? line.channel : FmclrButton.FmcFunc.None;
            reader.SetUIReaderDataChannel(channel);
            reader.SetMainText(line != null ? line.label : "");

            string value = FMCDataRelay.instance.GetSelectedFMCDatabase().PullDataSave(channel).dataValue;
            bool airportLine = Array.IndexOf(AirportChannels, channel) >= 0;
            reader.SetSubText(airportLine || string.IsNullOrEmpty(value) ? GlobalFlightData.Instance._flightplanProfile.GetDataString(channel) : value);
        }
    }
}
