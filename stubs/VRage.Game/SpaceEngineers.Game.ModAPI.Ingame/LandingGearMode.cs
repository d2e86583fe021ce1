// Engine stand-in: the lock modes of a landing gear.
namespace SpaceEngineers.Game.ModAPI.Ingame
{
	/// <summary>The lock states of a landing gear.</summary>
	public enum LandingGearMode
	{
		Unlocked,
		ReadyToLock,
		Locked
	}
}
