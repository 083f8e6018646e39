namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    /// <summary>
    /// Calculation slots the suite three and four contribution switches edit. They are the slots of
    /// the suite three and four on-air calculators (E_TallyCalcId.Suite3OnAir and Suite4OnAir).
    /// </summary>
    public enum CalculationLogic
    {
        UiDefinedLogic = E_TallyCalcId.Suite3OnAir,
        PreviewMeSendLogic = E_TallyCalcId.Suite4OnAir,
    }
}
