namespace SpaceEngineers.Game.EntityComponents.Blocks
{
	/// <summary>The part of a block that broadcasts chat messages.</summary>
	public interface IMyChatBroadcastControllerComponent
	{
	}
}
