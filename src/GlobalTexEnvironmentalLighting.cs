/*
 * Holds the scene-wide day and night colours behind a static Instance that each Awake overwrites,
 * so the last component to wake wins.
 */
using UnityEngine;

public class GlobalTexEnvironmentalLighting : MonoBehaviour
{
    public static GlobalTexEnvironmentalLighting Instance;

    [SerializeField]
    private Color dayColor = Color.white;

    [SerializeField]
    private Color nightColor = Color.cyan;

    public Color GetDayColor() { 
        return dayColor;
    }

    public Color GetNightColor()
    {
        return nightColor;
    }


    void Awake()
    {
        Instance = this;
    }
}
