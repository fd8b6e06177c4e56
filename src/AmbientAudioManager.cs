/*
 * Mutes or unmutes the ambient AudioSource whenever the quickbar audio button raises
 * OnQuickbarAudioClicked, and swaps the button image between the muted and default sprites. The
 * handler is added in Start and removed in OnDestroy, so a destroyed manager stops receiving
 * clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using static UIQuickbarAudioButton;

public class AmbientAudioManager : MonoBehaviour
{
    [SerializeField]
    private AudioSource ambientAudioSource;

    [SerializeField]
    private Sprite defaultIcon;

    [SerializeField]
    private Sprite mutedIcon;

    [SerializeField]
    private Image image;

    private Sprite GetSpriteForMuteState(bool muted) => muted ? mutedIcon : defaultIcon;

    void Start()
    {
        UIQuickbarAudioButton.OnQuickbarAudioClicked += ToggleAmbientAudioMute;
    }

    void OnDestroy()
    {
        UIQuickbarAudioButton.OnQuickbarAudioClicked -= ToggleAmbientAudioMute;
    }

    protected virtual void ToggleAudioMute(AudioSource audioSource, bool state)
    {
        audioSource.mute = state;
    }

    /// <summary>
    /// The muted flag from the event drives mute, enabled and the icon together, so all three stay
    /// in step.
    /// </summary>
    protected virtual void ToggleAmbientAudioMute(bool muted)
    {
        ambientAudioSource.mute = muted;
        ambientAudioSource.enabled = !muted; //This line actually saves cpu! The mute flag isn't efficient.
        image.sprite = GetSpriteForMuteState(muted);
    }

}
