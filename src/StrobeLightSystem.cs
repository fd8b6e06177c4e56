/*
 * Flashes two optional lights together in bursts. Start switches both off and starts a coroutine
 * that, while the strobe is active, turns them on and off flashesPerCycle times, flashSpeed
 * seconds each way, then pauses intervalBetweenCycles. Turning the strobe off stops every
 * coroutine on this component and forces both lights off. A null light is skipped wherever the
 * lights are switched.
 */
using System.Collections;
using UnityEngine;

public class StrobeLightSystem : MonoBehaviour
{
    [Header("Light Components")]
    public Light light1; // First light
    public Light light2; // Second light

    [Header("Strobe Settings")]
    [Tooltip("Number of flashes per cycle")]
    public int flashesPerCycle = 3;

    [Tooltip("Time between each flash (in seconds)")]
    public float flashSpeed = 0.1f;

    [Tooltip("Time between each cycle of flashes (in seconds)")]
    public float intervalBetweenCycles = 1f;

    [Header("Toggle Key")]
    [Tooltip("Key to toggle the strobe effect on/off")]
    public KeyCode toggleKey = KeyCode.Space;

    private bool isStrobeActive = false;
    private bool isFlashing = false;

    void Start()
    {
        // Ensure both lights are off initially
        if (light1 != null) light1.enabled = false;
        if (light2 != null) light2.enabled = false;
        ToggleStrobeLights(true);
    }

    void Update()
    {
    }

    protected virtual void ToggleStrobeLights(bool active)
    {
        isStrobeActive = active;

        if (!isStrobeActive)
        {
            // Stop both coroutines and turn off lights
            StopAllCoroutines();
            // The lights are switched off after the coroutines stop, since the coroutine may have
            // been stopped while they were on.
            if (light1 != null) light1.enabled = false;
            if (light2 != null) light2.enabled = false;
        } else
        {
            StartCoroutine(StrobeEffect());
        }
    }

    private IEnumerator StrobeEffect()
    {
        // First strobe
        while (isStrobeActive)
        {
            // With 3 flashes, 0.1 s and 1 s, a cycle lasts 3 × 0.2 + 1 = 1.6 s; a flashesPerCycle
            // of 0 or less skips the flashes and only waits.
            for (int i = 0; i < flashesPerCycle; i++)
            {
                ToggleLights(true);  // Turn on both lights
                yield return new WaitForSeconds(flashSpeed);
                ToggleLights(false); // Turn off both lights
                yield return new WaitForSeconds(flashSpeed);
            }

            // Wait for the remaining part of the cycle (time between flashes cycle)
            yield return new WaitForSeconds(intervalBetweenCycles);
        }
    }

    private void ToggleLights(bool state)
    {
        if (light1 != null) light1.enabled = state;
        if (light2 != null) light2.enabled = state;
    }
}
