using UnityEngine;
using System;

[RequireComponent(typeof(Light))]
public class Sun : MonoBehaviour
{
    /// <summary>
    /// Raised every frame with the sun's forward direction after it rotates, so listeners update as
    /// often as the frame rate.
    /// </summary>
    public static event Action<Vector3> OnSunRotation;

    [SerializeField]
    private Light _light;

    [SerializeField]
    private float _rotationSpeed = 2;

    [SerializeField]
    private float maxIntensity = 1.5f;

    [SerializeField]
    private Vector3 motionVector = Vector3.zero;

    [SerializeField]
    private bool dynamicIntensity = false;

    void Awake()
    {
        _light = GetComponent<Light>();
    }

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        RandomizeEuler();
    }

    // Update is called once per frame
    void Update()
    {
        // Normalizing keeps the turn rate at _rotationSpeed degrees per second whatever the length
        // of motionVector; a zero vector stays zero and the sun does not move.
        Rotate(motionVector.normalized * _rotationSpeed * Time.deltaTime);
        UpdateDynamicLighting();
        AnnounceRotation();
    }

    protected virtual void UpdateDynamicLighting()
    {
        if(dynamicIntensity)
        {
            _light.intensity = GetDynamicIntensity();
        } else
        {
            _light.intensity = maxIntensity;
        }
    }

    protected float GetDynamicIntensity()
    {
        // Full intensity when the light points straight down, and zero once it points at or above
        // the horizon, for example dot 0.5 gives 0.75 with maxIntensity 1.5.
        float dotResult = Vector3.Dot(Vector3.down, transform.forward);
        dotResult = Mathf.Clamp01(dotResult);
        return dotResult * maxIntensity;
    }

    private void Rotate( Vector3 vec )
    {
        transform.Rotate( vec );
    }

    private void RandomizeEuler()
    {
        float startAngle = UnityEngine.Random.Range(0f, 360f);

        // Scales motionVector by a random 0 to 360 so the starting angle lies only along its axes;
        // a zero vector leaves the sun at zero rotation.
        Vector3 startEuler = motionVector * startAngle; //Randomize the direction of the vector - keeping it constrained to its axes
        transform.eulerAngles = startEuler;
    }

    private void AnnounceRotation()
    {
        OnSunRotation?.Invoke(transform.forward);
    }
}
