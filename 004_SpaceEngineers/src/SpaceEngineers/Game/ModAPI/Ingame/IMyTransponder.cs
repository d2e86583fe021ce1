using Sandbox.ModAPI.Ingame;

namespace SpaceEngineers.Game.ModAPI.Ingame
{
	/// <summary>A transponder as scripts see it: the channel it sends and listens on.</summary>
	public interface IMyTransponder : IMyFunctionalBlock
	{
		int Channel { get; set; }
	}
}
