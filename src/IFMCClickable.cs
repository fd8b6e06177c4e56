/*
 * Gives a clickable object one entry point, PerformClick, for the FMC screen to call.
 */
using UnityEngine;

public interface IFMCClickable
{
   /// <summary>
   /// to be triggered by FMC screen script upon click.
   /// </summary>
    void PerformClick();
}
