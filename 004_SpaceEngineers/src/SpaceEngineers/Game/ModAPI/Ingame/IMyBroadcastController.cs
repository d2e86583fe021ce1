using Sandbox.ModAPI.Ingame;

namespace SpaceEngineers.Game.ModAPI.Ingame
{
	/// <summary>A broadcast controller as scripts see it.</summary>
	public interface IMyBroadcastController : IMyFunctionalBlock
	{
	}
}
