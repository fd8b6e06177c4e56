/*
 * The FMC's database: the value each data channel shows on screen. Erasing a channel also erases
 * it from the flight plan.
 */
using System.Collections.Generic;

namespace Code.Data_Management.FMC_Code.Core.ConfigurationDataScripting
{
    public class FMCDataSave
    {
        public string dataValue = "";
    }

    public class FMCDatabase
    {
        private readonly Dictionary<FmclrButton.FmcFunc, FMCDataSave> dataSaves = new Dictionary<FmclrButton.FmcFunc, FMCDataSave>();

        /// <summary>
        /// The channel's data save, made when missing.
        /// </summary>
        public FMCDataSave PullDataSave(FmclrButton.FmcFunc channel)
        {
            if (!dataSaves.TryGetValue(channel, out FMCDataSave save))
            {
                save = new FMCDataSave();
                dataSaves[channel] = save;
            }
            return save;
        }

        public void PushStringData(FmclrButton.FmcFunc channel, string value)
        {
            PullDataSave(channel).dataValue = value;
        }

        public void EraseData(FmclrButton.FmcFunc channel)
        {
            dataSaves.Remove(channel);
            GlobalFlightData.Instance._flightplanProfile.Erase(channel);
        }
    }
}
