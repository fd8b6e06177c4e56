using Code.Data_Management.FMC_Code.Core.ConfigurationDataScripting;
using UnityEngine;

/// <summary>
/// Hands the FMC's database to the scripts that read or write it.
/// </summary>
public class FMCDataRelay : MonoBehaviour
{
    public static FMCDataRelay instance;

    private FMCDatabase database = new FMCDatabase();

    void Awake()
    {
        instance = this;
    }

    public FMCDatabase GetSelectedFMCDatabase()
    {
        return database;
    }
}
