namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    /// <summary>
    /// The repair service's answer to a repair request.
    /// </summary>
    public enum RepairResult
    {
        Success,
        Error,
        NotEnoughMoney,
        NotEnoughPCU
    }
}
