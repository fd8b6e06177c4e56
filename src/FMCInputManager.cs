using Code.AMFMC_Code.FMC.FMC_Code.Core.Generic__FMC_;
using UnityEngine;

/// <summary>
/// Keyboard input: typed characters go onto the scratchpad, the arrow keys scroll the flight plan.
/// Backspace is handled by FMCClearButton.
/// </summary>
public class FMCInputManager : MonoBehaviour
{
    public static bool keyboardInputActive = true;

    public static string GetIncorrectInputMessage()
    {
        return "FORMAT ERROR";
    }

    void Update()
    {
        if (keyboardInputActive)
        {
            foreach (char c in Input.inputString)
            {
                if (char.IsControl(c)) continue;
                FMCScreenRenderer.Instance.SetKeypad(FMCScreenRenderer.Instance.GetKeypadText() + char.ToUpper(c));
            }
        }

        if (FMCStarter.GetFMCReady())
        {
            if (Input.GetKeyDown(KeyCode.UpArrow)) FMCRoutingSystem.ScrollWaypoints(-1);
            if (Input.GetKeyDown(KeyCode.DownArrow)) FMCRoutingSystem.ScrollWaypoints(1);
        }
    }
}
