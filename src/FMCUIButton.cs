using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Base of the FMC buttons: a click, on the collider or from a script, calls the handler function.
/// </summary>
public class FMCUIButton : MonoBehaviour
{
    [SerializeField] private UnityEvent handler = new UnityEvent();

    protected FMCController _controller;

    protected virtual void Awake()
    {
    }

    void Start()
    {
        _controller = FMCController.Instance;
    }

    protected virtual void Update()
    {
    }

    public virtual void PerformClick()
    {
        handler.Invoke();
    }

    void OnMouseDown()
    {
        PerformClick();
    }
}
