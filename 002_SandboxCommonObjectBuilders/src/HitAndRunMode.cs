namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Phase of the hit-and-run cycle, saved in HitAndRunState.
    /// </summary>
    public enum HitAndRunMode
    {
        NONE,
        RUNNING_TO_TARGET,
        RUNNING_THROUGH,
        RUNNING_TO_DISTANCE,
    }
}
