namespace Sandbox.Definitions
{
	/// <summary>
	/// The definition of the basic mission block: the mission selected when a block is built.
	/// </summary>
	public class MyBasicMissionBlockDefinition : MyCubeBlockDefinition
	{
		public long DefaultMissionSelectionId;
	}
}
