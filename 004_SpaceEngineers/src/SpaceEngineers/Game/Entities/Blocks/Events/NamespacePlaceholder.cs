namespace SpaceEngineers.Game.Entities.Blocks.Events
{
	/// <summary>The event controller's thrust event imports this namespace, which holds no type of its own.</summary>
	internal static class NamespacePlaceholder
	{
	}
}
