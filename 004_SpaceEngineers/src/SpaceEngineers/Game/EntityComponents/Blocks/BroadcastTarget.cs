namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>Who receives a broadcast controller's messages: its builder (owner), the owner's faction, or everyone.</summary>
	public enum BroadcastTarget
	{
		Builder,
		Faction,
		Everyone,
	}
}
