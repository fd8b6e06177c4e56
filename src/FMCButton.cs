using UnityEngine;

/// <summary>
/// FMC Button that calls handler function when clicked.
/// Semi-rewritten for backwards compatibility.
/// </summary>
public class FMCButton : FMCUIButton, IFMCClickable, IFMCButton
{
    [SerializeField] private KeyCode keybind;

    /// <summary>
    /// When the script is first loaded, it's going to add a boxcollider, for the mouse
    /// collision.
    /// </summary>
    protected override void Awake()
    {
        this.gameObject.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    protected override void Update()
    {
        base.Update();
        PerformClickOnKeyboardInput();
    }

    public override void PerformClick()
    {
        base.PerformClick();
    }

    /// <summary>
    /// Unlocking by timeout happens only through UpdateLockState, and that is never called from
    /// Update here.
    /// </summary>
    protected bool locked = false;
    protected float lockIntervalSeconds = 3;
    /// <summary>
    /// With a start value of 999, the timeout cannot pass until about 1002 seconds of game time
    /// have gone by.
    /// </summary>
    protected float lastLockTime = 999;

    protected virtual void UpdateLockState()
    {
        if (Time.time > lastLockTime + lockIntervalSeconds)
        {
            if (locked)
            {
                locked = false;
            }
        }
    }

    protected virtual void PerformClickOnKeyboardInput()
    {
        if (locked)
        {
            Debug.LogError("Keyboard input called a locked FMC button. aborting.");
            return;
        }

        if (Input.GetKeyDown(keybind))
        {
            PerformClick();
        }
    }
}
