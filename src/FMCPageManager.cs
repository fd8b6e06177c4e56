using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Loads the pages of StreamingAssets/FMC/pages.json onto the FMC.
/// </summary>
public static class FMCPageManager
{
    public static event Action<FMCPage> OnFMCPageLoaded;

    public static void LoadPage(string pageName)
    {
        ShowPage(FindPage(pageName));
    }

    public static void LoadRouteSelectionPage(string departure, string arrival)
    {
        FMCPage page = FindPage("ROUTE SELECTION");
        page.title += " " + departure + "/" + arrival;
        ShowPage(page);
    }

    private static FMCPage FindPage(string pageName)
    {
        FMCPage[] pages = JsonConvert.DeserializeObject<FMCPage[]>(FMCStringUtility.ReadFMCDataJson("FMC", "pages.json"));
        return Array.Find(pages, p => p.name == pageName);
    }

    private static void ShowPage(FMCPage page)
    {
        FMCController.Instance.SetCurrentPage(page);
        FMCController.Instance.RefreshFMCPage();
        Debug.Log("Loaded FMC page: " + page.title);
        OnFMCPageLoaded?.Invoke(page);
    }
}
