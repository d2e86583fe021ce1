// Engine stand-in: the states of a merge block.
namespace SpaceEngineers.Game.ModAPI.Ingame
{
	/// <summary>The states of a merge block.</summary>
	public enum MergeState
	{
		None,
		Locked,
		Constrained,
		Working,
		Unset
	}
}
