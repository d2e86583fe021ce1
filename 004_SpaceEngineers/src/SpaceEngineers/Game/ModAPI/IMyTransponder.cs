using System;
using Sandbox.ModAPI;

namespace SpaceEngineers.Game.ModAPI
{
	/// <summary>A transponder: it sends signals on its channel and reports the signals it receives.</summary>
	public interface IMyTransponder : Ingame.IMyTransponder, IMyFunctionalBlock
	{
		/// <summary>Raised for every signal received, on any channel.</summary>
		event Action<int> SignalReceived;

		/// <summary>Raised when a signal on the transponder's channel, from an allowed sender, triggered it.</summary>
		event Action<int> TriggeredBySignal;
	}
}
