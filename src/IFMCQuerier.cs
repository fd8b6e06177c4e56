/*
 * Callback contract for receiving FMCQueryResult objects, with one method for data-input queries
 * and one for navaid queries.
 */
using Code.AMFMC_Code.Flight_Plan;

public interface IFMCQuerier
{
    void OnFMCDataInputQuerySuccess(FMCQueryResult result);

    void OnNAVAIDQuerySuccessListener(FMCQueryResult result);
}
