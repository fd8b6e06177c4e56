using System;
using UnityEngine;

/// <summary>
/// The quickbar's audio button: each click flips the muted state and announces it.
/// </summary>
public class UIQuickbarAudioButton : MonoBehaviour
{
    public static event Action<bool> OnQuickbarAudioClicked;

    private bool muted = false;

    public void OnAudioButtonClicked()
    {
        muted = !muted;
        Debug.Log("Quickbar audio muted: " + muted);
        OnQuickbarAudioClicked?.Invoke(muted);
    }
}
