using UnityEngine;

/// <summary>
/// Line select key: hands the scratchpad to the channel of the reader beside it, or erases that
/// field in delete mode.
/// </summary>
public class FmclrButton : FMCButton
{
    public enum FmcFunc
    {
        None,
        SetDepartureArrival,
        SetDepartureAirport,
        SetArrivalAirport,
        SetAlternateAirport,
        SetRunway,
        SetDepSid,
        SetDepSidTrans,
        SetCoRoute,
        SetAltnCorte,
        SetFlightNumber,
        SetCostIndex,
        SetCruiseTemp,
        SetGroundTemp,
        SetFlexTemp,
        SetTransitionAltitude,
        SetEngineOutAcc,
        SetV1,
        SetVr,
        SetV2,
        SetFlapsThs,
        SetTaxiFuel,
        SetBlockFuel,
        SetTripTime,
        SetAltnTime,
        SetFinalTime,
        SetZfwZfwcg,
        SetRoute,
        FP1,
        FP2,
        FP3,
        FP4,
        FP5,
        FP6
    }

    [SerializeField] private FMCScreenUIElement reader;

    public override void PerformClick()
    {
        base.PerformClick();
        FmcFunc channel = reader.GetUIReaderDataChannel();
        if (FMCClearButton.deletionMode == FMCClearButton.DeletionMode.LR)
        {
            FMCDataRelay.instance.GetSelectedFMCDatabase().EraseData(channel);
            FMCScreenRenderer.Instance.ClearKeypad();
            if (FMCController.Instance.GetCurrentPage() != null) FMCController.Instance.RefreshFMCPage();
            FMCClearButton.deletionMode = FMCClearButton.DeletionMode.Default;
            Debug.Log("Erased " + channel + " on " + reader.ButtonLRSide);
            return;
        }

        string text = FMCScreenRenderer.Instance.GetKeypadText();
        if (text == "" || channel == FmcFunc.None) return;
        FMCInputProcessor.ProcessInput(channel, text);
    }
}
