using System.Collections.Generic;

namespace Sandbox.ModAPI
{
	/// <summary>An event whose watched blocks, threshold and condition are set in the controller's terminal.</summary>
	public interface IMyEventComponentWithGui : IMyEventControllerEntityComponent
	{
		bool IsThresholdUsed { get; }

		bool IsBlocksListUsed { get; }

		bool IsConditionSelectionUsed { get; }

		bool IsBlockValidForList(IMyTerminalBlock block);

		void AddBlocks(List<IMyTerminalBlock> blocks);

		void RemoveBlocks(IEnumerable<IMyTerminalBlock> blocks);

		/// <summary>Called when the threshold, the condition or the block's state changed.</summary>
		void NotifyValuesChanged();
	}
}
