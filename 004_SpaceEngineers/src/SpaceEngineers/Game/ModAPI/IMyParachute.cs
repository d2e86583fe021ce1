using Sandbox.ModAPI;

namespace SpaceEngineers.Game.ModAPI
{
	/// <summary>A parachute, which is a door that the door event leaves out.</summary>
	public interface IMyParachute : IMyDoor
	{
	}
}
