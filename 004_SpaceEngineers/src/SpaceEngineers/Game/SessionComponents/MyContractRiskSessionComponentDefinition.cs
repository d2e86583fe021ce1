/*
 * Loads the contract risk component's tuning from its object builder: how many frames pass between
 * checks, how far from the player hostiles spawn, and the distance beyond which spawned grids are
 * closed.
 */
using Sandbox.Common.ObjectBuilders.Definitions;
using VRage.Game;
using VRage.Game.Components.Session;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.SessionComponents
{
	[MyDefinitionType(typeof(MyObjectBuilder_ContractRiskDefinition), null)]
	public class MyContractRiskSessionComponentDefinition : MySessionComponentDefinition
	{
		public int CheckIntervalFrames;

		public float SpawnDistanceFromPlayer;

		/// <summary>
		/// Compared against the squared distance between a drone and its contract owner, so it is
		/// used in squared form.
		/// </summary>
		public float DespawnDistance;

		protected override void Init(MyObjectBuilder_DefinitionBase builder)
		{
			base.Init(builder);
			MyObjectBuilder_ContractRiskDefinition definitionBuilder = (MyObjectBuilder_ContractRiskDefinition)builder;
			CheckIntervalFrames = definitionBuilder.CheckIntervalFrames;
			SpawnDistanceFromPlayer = definitionBuilder.SpawnDistanceFromPlayer;
			DespawnDistance = definitionBuilder.DespawnDistance;
		}
	}
}
