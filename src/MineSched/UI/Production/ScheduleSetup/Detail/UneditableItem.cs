namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    /// <summary>
    /// Stands for a selection that no detail editor takes (a mix of kinds), so the editor
    /// switchers show no editor for it.
    /// </summary>
    public class UneditableItem
    {
    }
}
