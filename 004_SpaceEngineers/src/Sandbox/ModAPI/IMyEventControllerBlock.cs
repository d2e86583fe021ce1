using System;

namespace Sandbox.ModAPI
{
	/// <summary>The event controller block as its event components see it.</summary>
	public interface IMyEventControllerBlock : IMyFunctionalBlock, Ingame.IMyEventControllerBlock
	{
		IMyEventControllerEntityComponent SelectedEvent { get; }

		/// <summary>Raised with the toolbar slot of each action run.</summary>
		event Action<int> ActionTriggered;

		/// <summary>Runs the actions of toolbar column startIndex (0 or 1).</summary>
		void TriggerAction(int startIndex);
	}
}
