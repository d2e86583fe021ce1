namespace Sandbox.ModAPI.Ingame
{
	/// <summary>The event controller's settings as scripts see them.</summary>
	public interface IMyEventControllerBlock : IMyFunctionalBlock
	{
		/// <summary>The threshold as a fraction from 0 to 1.</summary>
		float Threshold { get; set; }

		/// <summary>True when the condition is met at or under the threshold, false at or above it.</summary>
		bool IsLowerOrEqualCondition { get; set; }

		/// <summary>True when every selected block must meet the condition, false when any one does.</summary>
		bool IsAndModeEnabled { get; set; }
	}
}
