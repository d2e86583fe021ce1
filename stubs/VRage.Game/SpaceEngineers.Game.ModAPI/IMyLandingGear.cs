// Engine stand-in: the mod interface of a landing gear.
using System;
using Sandbox.ModAPI;
using SpaceEngineers.Game.ModAPI.Ingame;

namespace SpaceEngineers.Game.ModAPI
{
	/// <summary>The landing gear as the event controller's components see it.</summary>
	public interface IMyLandingGear : IMyFunctionalBlock
	{
		bool IsLocked { get; }

		LandingGearMode LockMode { get; }

		/// <summary>The gear and its previous lock mode.</summary>
		event Action<IMyLandingGear, LandingGearMode> LockModeChanged;
	}
}
