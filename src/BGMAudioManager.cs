using UnityEngine;

public class BGMAudioManager : MonoBehaviour
{
    public static BGMAudioManager instance; // Singleton instance

    /// <summary>
    /// The first instance survives scene loads; any later copy destroys its whole GameObject,
    /// including other components on it.
    /// </summary>
    void Awake()
    {
        // Ensure only one instance exists
        if (instance != null && instance != this)
        {
            Destroy(gameObject); // Destroy duplicate instances
            return;
        }

        instance = this; // Assign the instance
        DontDestroyOnLoad(gameObject); // Prevent destruction on scene load
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
