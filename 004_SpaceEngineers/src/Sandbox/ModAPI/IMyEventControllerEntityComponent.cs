using VRage.Utils;

namespace Sandbox.ModAPI
{
	/// <summary>An event the event controller can select, found among the block's components.</summary>
	public interface IMyEventControllerEntityComponent
	{
		/// <summary>The id that the controller saves as its selected event.</summary>
		long UniqueSelectionId { get; }

		bool IsSelected { get; set; }

		MyStringId EventDisplayName { get; }

		string YesNoToolbarYesDescription { get; }

		string YesNoToolbarNoDescription { get; }

		void CreateTerminalInterfaceControls<T>() where T : IMyTerminalBlock;
	}
}
