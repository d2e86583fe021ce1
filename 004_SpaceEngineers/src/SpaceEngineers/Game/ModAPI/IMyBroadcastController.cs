using Sandbox.ModAPI;

namespace SpaceEngineers.Game.ModAPI
{
	/// <summary>A broadcast controller: a block that sends chat messages.</summary>
	public interface IMyBroadcastController : Ingame.IMyBroadcastController, IMyFunctionalBlock
	{
	}
}
