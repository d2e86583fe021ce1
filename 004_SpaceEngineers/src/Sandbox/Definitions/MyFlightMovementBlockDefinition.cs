namespace Sandbox.Definitions
{
	/// <summary>
	/// The definition of the flight movement block; it adds nothing to the cube block definition.
	/// </summary>
	public class MyFlightMovementBlockDefinition : MyCubeBlockDefinition
	{
	}
}
