/*
 * Enumerations that select the DEA task variant, the Malmquist variant and its direction, and a
 * calculation strategy. calcIdeals casts DeaTaskType numerically to the library's type.
 */
namespace DEA
{
    public enum DeaTaskType
    {
        tInputBCC, tOutputBCC, tAdditional, tInputCCR, tOutputCCR,
        tInputCCRMix, tOutputCCRMix,
        tSuperInputBCC = 10, tSuperOutputBCC = 11, tSuperAdditional = 12, tSuperInputCCR = 13, tSuperOutputCCR = 14
    };

    public enum MalmTaskType
    {
        CCRzb, CCRzc, BCCzb, BCCzc, CCRm, CCRm2
    }

    public enum MalmInOrOut
    {
        MalmInput, MalmOutput
    }
    public enum CalcStrategy
    {
        CalcFromeBase, AdjacentBase, Seasonal
    }
}
