using UnityEngine;
using UnityEngine.UI;

public class CloudTexUVWarp : MonoBehaviour
{
    //cloudImage needs a material with a texture of the clouds that have alpha channel
    //the rest is a horizontal gradient

    [SerializeField]
    private Image cloudImage;

    /// <summary>
    /// The Range attribute only limits the inspector slider; the value keeps growing at runtime and
    /// is also used directly as the texture offset.
    /// </summary>
    [Range(0f, 1f)]
    [SerializeField]
    float uvSpeedX = 2f;

    [SerializeField]
    float uvSpeedAccel = 2f;

    [SerializeField]
    private Material _material;

    private Rect uvRect;

    void Awake()
    {
        // This overwrites any serialized references with this object's own Image and its material.
        cloudImage = GetComponent<Image>();
        uvRect = cloudImage.sprite.rect;
        _material = cloudImage.material;
    }

    // Update is called once per frame
    void Update()
    {
        if(_material != null)
        {
            // Use local uv scaling and Material override properties
            _material.SetTextureOffset("_MainTex", new Vector2(uvSpeedX, 0f));
            // The offset grows by uvSpeedAccel per second, so the clouds scroll at a constant
            // rate; the texture must wrap for the offset to keep showing clouds.
            ScrollUV(uvSpeedAccel);
        }
    }

    private void ScrollUV( float rate )
    {
        uvSpeedX += rate * Time.deltaTime;
    }

}
