/*
 * The clear key removes the last keypad character, or wipes the whole keypad. Which one depends on
 * a deletion mode that all instances share. An empty keypad switches the mode to LR and shows a
 * delete prompt, so the next click wipes that prompt and returns to Default. Backspace on a
 * physical keyboard trims one character separately, through Update.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using Code.Data_Management.FMC_Code.Core.ConfigurationDataScripting;

public class FMCClearButton : FMCUIButton, IFMCClickable
{
    #region Vars
    /// <summary>
    /// Static, so every clear button reads and changes the same mode.
    /// </summary>
    public static DeletionMode deletionMode;
    public enum DeletionMode
    {
        Default,
        Entire,
        LR
    }

    /// <summary>
    /// When true, SetMode ignores every change, and the current shared mode stays as it is.
    /// </summary>
    public bool fixedMode = false;

    #endregion Vars

    #region Unity Start/Update

    /// <summary>
    /// When the script is first loaded, it's going to add a boxcollider, for the mouse
    /// collision.
    /// </summary>
    protected override void Awake()
    {
        this.gameObject.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Delete has an additional api noted in the keyboard/user input manager
    /// </summary>
    protected override void Update()
    {
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            if (FMCInputManager.keyboardInputActive)
            {
                string text = FMCController.Instance.GetFMCRenderer().GetKeypadText();
                string newString = "";

                // Copies all but the last character, so "ABC" becomes "AB". An empty keypad stays
                // empty because the loop never runs.
                for(int i = 0; i < text.Length - 1; i ++)
                {
                    newString += text[i];
                }

                FMCController.Instance.GetFMCRenderer().SetKeypad(newString);
            }
        }
    }

    #endregion Unity Start/Update

    public override void PerformClick()
    {
        base.PerformClick();

        // A wipe takes priority, checked before the single-character delete.
        if (deletionMode == DeletionMode.Entire
            || deletionMode == DeletionMode.LR
            || FMCScreenRenderer.Instance.GetKeypadText() == FMCInputManager.GetIncorrectInputMessage()) // Wipe on X followed by X
        {
            _controller.GetFMCRenderer().ClearKeypad();
        }
        else
        {
            if (deletionMode == DeletionMode.Default)
            {
                if (_controller.GetFMCRenderer().GetKeypadText() != "")
                {
                    string text = _controller.GetFMCRenderer().GetKeypadText();
                    string newString = "";

                    for (int i = 0; i < text.Length - 1; i++)
                    {
                        newString += text[i];
                    }
                    _controller.GetFMCRenderer().SetKeypad(newString);
                }
                else
                {
                    // Returns early so the reset below does not undo LR. The prompt text then sits
                    // in the keypad until the next click clears it.
                    SetMode(DeletionMode.LR);
                    _controller.GetFMCRenderer().SetKeypad("SELECT ITEM TO DELETE.");
                    return;
                }
            }
        }
        // Reached after a wipe or a one-character delete, so each of those leaves the mode at
        // Default.
        SetMode(DeletionMode.Default);
    }

    protected virtual void SetMode(DeletionMode mode)
    {
        if (fixedMode) return;
        deletionMode = mode;
    }
}
