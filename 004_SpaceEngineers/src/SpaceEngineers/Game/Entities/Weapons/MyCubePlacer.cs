/*
 * Hand-held block placer that hands building to the shared cube builder and adds one survival-only
 * behaviour on top of the base placer. When primary fire stays held on an existing block, it asks
 * the owner to auto-switch to a welder. Creative play skips all of its shooting logic.
 */
using Sandbox;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Weapons;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRageMath;
using VRage.Game.ModAPI;
using VRage.Game.ObjectBuilders.Definitions;

namespace SpaceEngineers.Game.Entities.Weapons
{
	[MyEntityType(typeof(MyObjectBuilder_CubePlacer), true)]
	public class MyCubePlacer : MyBlockPlacerBase
	{
		private static MyDefinitionId m_handItemDefId = new MyDefinitionId(typeof(MyObjectBuilder_CubePlacer));

		protected override MyBlockBuilderBase BlockBuilder => MyCubeBuilder.Static;

		public override bool IsSkinnable => false;

		public MyCubePlacer()
			: base(MyDefinitionManager.Static.TryGetHandItemDefinition(ref m_handItemDefId))
		{
		}

		public override void Shoot(MyShootActionEnum action, Vector3 direction, Vector3D? overrideWeaponPos, string gunAction)
		{
			// With creative tools and creative rights enabled, or in creative mode, Shoot returns
			// before the base shot runs, so neither placement nor the welder switch happens here.
			if ((MySession.Static.CreativeToolsEnabled(Sync.MyId) && MySession.Static.HasCreativeRights) || MySession.Static.CreativeMode)
			{
				return;
			}
			base.Shoot(action, direction, overrideWeaponPos, gunAction);
            // Switching needs all four conditions: primary action, not the first shot, at least
            // 500 ms of game time since m_lastKeyPress, and a block under the aim.
            if (action == MyShootActionEnum.PrimaryAction && !m_firstShot && MySandboxGame.TotalGamePlayTimeInMilliseconds - m_lastKeyPress >= 500 && GetTargetBlock() != null)
            {
                MyDefinitionId welderId = new MyDefinitionId(typeof(MyObjectBuilder_Welder));
                if (Owner.CanSwitchToWeapon(welderId))
				{
					// The welder is passed as the first definition id and this cube placer as the
					// second.
					Owner.SetupAutoswitch(new MyDefinitionId?(new MyDefinitionId(typeof(MyObjectBuilder_Welder))), new MyDefinitionId?(new MyDefinitionId(typeof(MyObjectBuilder_CubePlacer))));
				}
			}
		}
	}
}
