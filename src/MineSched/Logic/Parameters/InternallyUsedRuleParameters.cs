namespace MineSched.Logic.Parameters
{
    /// <summary>
    /// Rule parameters the program writes and reads itself (written by their names): workbook rows
    /// that carry start balances, start positions, group ranges and process rates.
    /// </summary>
    public enum InternallyUsedRuleParameters
    {
        START_STOCKPILE_BALANCES,
        START_MINING_POSITION,
        GROUP_RANGE,
        PROCESS_RATE
    }
}
