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
