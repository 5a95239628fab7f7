namespace Revolt3.Race
{
    /// <summary>
    /// Steps a race rule walks through, in order (rules step with currentStep + 1).
    /// </summary>
    public enum eRuleStep
    {
        Intro,
        StartCountDown,
        Start,
        Race,
        EndCountDown,
        Finished,
        Result,
        End,
    }
}
