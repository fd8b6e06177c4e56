/*
 * Two on-screen buttons, Add and Dim, step the FMC screen brightness up or down by a fixed amount.
 * While the FMC is not ready, Add starts the launch sequence instead. Clicks go through
 * PerformClick, which uses the inherited locked flag to ignore presses until the FMC reports
 * ready. The M key calls IncrementBrightness directly and so skips that lock.
 */
using Code.AMFMC_Code.FMC.FMC_Code.Core.Generic__FMC_;
using TMPro;
using UnityEngine;

public class FMCBrightnessButton : FMCButton
{
    public BrightnessMode brightnessMode;
    /// <summary>
    /// Step size shared by every instance: Add passes +0.1 and Dim passes -0.1 to
    /// AddScreenBrightness01.
    /// </summary>
    private static float incDecRate = 0.1f;

    public enum BrightnessMode
    {
        Add,
        Dim
    }

    private static CanvasGroup _FMCScreenCanvasGroup;

    /// <summary>
    /// This overrides FMCButton.Update without calling it, so the M key here replaces the keybind
    /// handling and the lock expiry. Only the Add button answers M, so one press acts once.
    /// </summary>
    protected override void Update()
    {
        if (brightnessMode == BrightnessMode.Add && Input.GetKeyDown(KeyCode.M))
        {
            IncrementBrightness();
        }
    }
    public void IncrementBrightness()
    {
        // A press before the FMC is ready goes to the launch sequence and does not change
        // brightness.
        if (FirstFMCStartUp())
        {
            FMCStarter.StartFMCLaunchSequence();
        }
        else
        {
            FMCScreenRenderer.Instance.AddScreenBrightness01(incDecRate);
        }
    }

    protected bool FirstFMCStartUp()
    {
        return FMCStarter.GetFMCReady() == false;
    }

    public void DecrementBrightness()
    {
        FMCScreenRenderer.Instance.AddScreenBrightness01(-incDecRate);
    }

    public override void PerformClick()
    {
        base.PerformClick();
        // Nothing here clears the lock on a timer. Once set, the lock holds until a click arrives
        // with the FMC ready. So before start-up, one Add press launches and later presses return
        // early.
        if (this.locked)
        {
            if (FMCStarter.GetFMCReady())
            {
                this.locked = false;
            }
            else
            {
                return;
            }
        }
        
        switch (brightnessMode)
        {
            case BrightnessMode.Add:
                IncrementBrightness();
                break;
            case BrightnessMode.Dim:
                DecrementBrightness();
                break;
        }

        // Locking after each action means the next click passes only if the FMC is ready by then.
        this.locked = true;
    }
}
