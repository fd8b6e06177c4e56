/*
 * Powers the FMC: until the launch sequence runs it is not ready; then its first page, INIT, loads.
 */
using UnityEngine;

namespace Code.AMFMC_Code.FMC.FMC_Code.Core.Generic__FMC_
{
    public class FMCStarter : MonoBehaviour
    {
        public static FMCStarter instance;

        private bool fmcReady = false;

        void Awake()
        {
            instance = this;
        }

        public static bool GetFMCReady()
        {
            return instance.fmcReady;
        }

        public static void StartFMCLaunchSequence()
        {
            instance.fmcReady = true;
            Debug.Log("FMC launch sequence complete.");
            FMCPageManager.LoadPage("INIT");
        }
    }
}
