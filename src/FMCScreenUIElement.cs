using Code.AMFMC_Code.FMC.FMC_Code.Core.Generic__FMC_;
using TMPro;
using UnityEngine;

/// <summary>
/// One screen line beside a line select key: a label, a value and the data channel the current
/// page gives it. A lock author may hold the line for its own drawing.
/// </summary>
public class FMCScreenUIElement : MonoBehaviour
{
    public enum LineSide
    {
        L1,
        L2,
        L3,
        L4,
        L5,
        L6,
        R1,
        R2,
        R3,
        R4,
        R5,
        R6
    }

    public LineSide ButtonLRSide;

    [SerializeField] private TextMeshProUGUI mainText;
    [SerializeField] private TextMeshProUGUI subText;

    private FmclrButton.FmcFunc dataChannel = FmclrButton.FmcFunc.None;
    private IFmcReaderLockAuthor lockAuthor;

    public FmclrButton.FmcFunc GetUIReaderDataChannel()
    {
        return dataChannel;
    }

    public void SetUIReaderDataChannel(FmclrButton.FmcFunc channel)
    {
        dataChannel = channel;
    }

    public void SetMainText(string text)
    {
        mainText.text = text;
    }

    public void SetSubText(string text)
    {
        subText.text = text;
    }

    /// <summary>
    /// Shows the value and clears the scratchpad; a locked line asks its author first.
    /// </summary>
    public void SetSubTextAndClear(string text)
    {
        if (lockAuthor != null && !lockAuthor.RequestModifyReaderSubtext(this, text)) return;
        SetSubText(text);
        FMCScreenRenderer.Instance.ClearKeypad();
    }

    public IFmcReaderLockAuthor GetLockAuthor()
    {
        return lockAuthor;
    }

    public void LockReader(IFmcReaderLockAuthor author)
    {
        lockAuthor = author;
    }

    public void UnlockAsAuthor(IFmcReaderLockAuthor author)
    {
        if (lockAuthor == author) lockAuthor = null;
    }
}
