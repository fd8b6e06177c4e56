/*
 * Tints a UI Image from the sun's direction: each Sun.OnSunRotation event blends between a day
 * colour and a night colour and writes the result to the image. The colours come from this
 * component's own fields or, when useGlobalTexAmbientColors is set, from the
 * GlobalTexEnvironmentalLighting singleton. Start adds that singleton to this GameObject if none
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class EnvironmentalTexAmbientLighting : MonoBehaviour
{
    [RangeAttribute(-1, 1)]
    [SerializeField]
    private float inverter01 = 1;

    [SerializeField]
    private Color defaultCol = Color.white;

    [SerializeField]
    private Color dimColor = Color.grey;

    public bool useGlobalTexAmbientColors = false;

    [RangeAttribute(0, 100)]
    [SerializeField]
    private float lerpRate= 1;

    [RangeAttribute(0, 1)]
    [SerializeField]
    private float maxCloudAlpha = 0.75f;

    [SerializeField]
    private Image cloudImage;

    /// <summary>
    /// Any string other than "day", in any letter case, selects the night colour. The global
    /// instance is read even when local colours are used, so it must already exist.
    /// </summary>
    public Color GetColor(string dayOrNight) {
        dayOrNight = dayOrNight.ToLower();

        Color localDayOrNightColor = ( dayOrNight == "day") ? defaultCol : dimColor;

        Color globalDayOrNightColor = (dayOrNight == "day") ? GlobalTexEnvironmentalLighting.Instance.GetDayColor() 
            : GlobalTexEnvironmentalLighting.Instance.GetNightColor();

        return  useGlobalTexAmbientColors ? globalDayOrNightColor : localDayOrNightColor;
    }

    void Awake()
    {
        cloudImage = GetComponent<Image>();
    }

    void Start()
    {
        if(GlobalTexEnvironmentalLighting.Instance == null)
        {
            GlobalTexEnvironmentalLighting.Instance = gameObject.AddComponent<GlobalTexEnvironmentalLighting>();
        }
        Sun.OnSunRotation += OnSunRotation;
    }

    void OnDestroy()
    {
        Sun.OnSunRotation -= OnSunRotation;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void SetAmbientColor(Color col)
    {
        cloudImage.color = col;
    }

    private void OnSunRotation(Vector3 vec)
    {
        
        // Compares the sun direction with the camera's down axis, flipped when inverter01 is
        // negative; Camera.main must exist.
        float dotResult = Vector3.Dot(vec, -Camera.main.transform.up * inverter01);

        Color ci = defaultCol * dotResult;
        ci.a = 1;

        float dotResult_alpha = (dotResult > 0) ? dotResult : 0;
        float localalpha = 1 - dotResult_alpha;

        // Color.Lerp clamps the factor to 0..1, so with a lerpRate of 1 the sun straight down gives
        // the day colour.
        Color newColor = Color.Lerp(GetColor("day"), GetColor("night"), lerpRate - Mathf.Clamp01(dotResult));

        SetAmbientColor(newColor);
    }

}
