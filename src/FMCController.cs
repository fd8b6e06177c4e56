using UnityEngine;

/// <summary>
/// Holds the FMC's current page and its renderer.
/// </summary>
public class FMCController : MonoBehaviour
{
    public static FMCController Instance;

    private FMCPage currentPage;

    void Awake()
    {
        Instance = this;
    }

    public FMCScreenRenderer GetFMCRenderer()
    {
        return FMCScreenRenderer.Instance;
    }

    public FMCPage GetCurrentPage()
    {
        return currentPage;
    }

    public void SetCurrentPage(FMCPage page)
    {
        currentPage = page;
    }

    public void RefreshFMCPage()
    {
        GetFMCRenderer().DrawPage(currentPage);
    }
}
