namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// Whose signals a signal receiver accepts: its owner's, also its faction's, or everyone's.
    /// </summary>
    public enum MyTransponderRelationFilter
    {
        Owner,
        Factions,
        Everyone,
    }
}
