using UnityEngine;

/// <summary>
/// Holds the states the FMC's animations move through.
/// </summary>
public class FMCAnimationController : MonoBehaviour
{
    public enum FMCAnimationState
    {
        Off,
        Starting,
        On
    }
}
