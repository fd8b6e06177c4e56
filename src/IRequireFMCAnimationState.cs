using UnityEngine;
using static FMCAnimationController;

/// <summary>
/// Used to transfer the state of the FMC to certain components that require animations from their state.
/// </summary>
public interface IRequireFMCAnimationState 
{
    /// <summary>
    /// I.e. the state this component should be standing at.
    /// </summary>
    FMCAnimationState GetFMCAnimationState();

    /// <summary>
    /// AKA the FMC is preparing to proceed to the specified state. In which, this component should prepare
    /// to enter the state specified - this method is usually called first before the animations are
    /// performed.
    /// </summary>
    void OnProceedToFMCAnimationListener(FMCAnimationController.FMCAnimationState state);
}
