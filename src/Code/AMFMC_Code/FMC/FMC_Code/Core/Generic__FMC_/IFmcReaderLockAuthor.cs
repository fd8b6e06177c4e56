/*
 * Contract for locking FMCScreenUIElement readers and listing the locked ones. Unlocking and
 * subtext changes are requests that return whether they were granted. It also supplies the lock
 * and unlock messages and an integer game-time value.
 */
using UnityEngine;

namespace Code.AMFMC_Code.FMC.FMC_Code.Core.Generic__FMC_
{
    public interface IFmcReaderLockAuthor
    {
        void LockReader(FMCScreenUIElement reader);

        FMCScreenUIElement[] GetLockedReaders();

        bool RequestUnlockReader(FMCScreenUIElement reader);
        bool RequestModifyReaderSubtext(FMCScreenUIElement reader, string value);
        string GetUnlockMessage(FMCScreenUIElement reader);
        string GetLockMessage(FMCScreenUIElement reader);
        int GetLockGameTime();
    }
}
