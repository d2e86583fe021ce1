// Engine stand-in: the mod interface of a merge block.
using System;
using Sandbox.ModAPI;
using SpaceEngineers.Game.ModAPI.Ingame;

namespace SpaceEngineers.Game.ModAPI
{
	/// <summary>The merge block as the event controller's components see it.</summary>
	public interface IMyShipMergeBlock : IMyFunctionalBlock
	{
		MergeState State { get; }

		event Action<IMyShipMergeBlock> MergeStateChanged;
	}
}
