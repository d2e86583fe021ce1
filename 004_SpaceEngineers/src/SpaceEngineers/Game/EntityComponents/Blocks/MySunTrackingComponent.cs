/*
 * Game logic that turns a turret-like block toward the sun while a synced on/off flag is set. On
 * the server, switching the flag on starts the entity's update timer and aims at once; switching
 * it off stops the timer. While the flag is on, each timer tick re-aims through DoUpdateTimerTick.
 * Aiming writes a fixed target position, 1000 units along the sector's sun direction, into the
 * block's targeting system. The flag is saved with the component and restored at load.
 */
using Sandbox.Game;
using Sandbox.Game.Components;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Interfaces;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Weapons;
using Sandbox.Game.World;
using SpaceEngineers.Game.Entities.Blocks;
using SpaceEngineers.Game.ModAPI;
using System;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.Entities;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRage.Sync;
using VRageMath;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MySunTrackingComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_SunTrackingComponent), true)]
    public class MySunTrackingComponent : MyEntityGameLogic
    {
        /// <summary>
        /// Holds the flag loaded in Deserialize until Init copies it into the synced value.
        /// </summary>
        private bool m_shouldBeEnabled;
        public Sync<bool, SyncDirection.BothWays> m_isSunTrackerEnabled;

        public override string ComponentTypeDebugString => "MyRotateToSunComponent";

        public override void Init(MyObjectBuilder_EntityBase objectBuilder)
        {
            base.Init(objectBuilder);
            m_isSunTrackerEnabled.Value = m_shouldBeEnabled;
            // The handler is added after the initial assignment, so that assignment does not reach
            // OnSunTrackerValueChanged.
            if (Sync.IsServer)
                m_isSunTrackerEnabled.ValueChanged += OnSunTrackerValueChanged;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            var slimBuilder = builder as MyObjectBuilder_SunTrackingComponent;
            m_shouldBeEnabled = slimBuilder.SunTrackingEnabled;
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = base.Serialize(copy) as MyObjectBuilder_SunTrackingComponent;
            builder.SunTrackingEnabled = m_isSunTrackerEnabled.Value;
            return builder;
        }

        public override bool IsSerialized()
        {
            return true;
        }

        private void OnSunTrackerValueChanged(SyncBase obj)
        {
            // The synced flag converts implicitly to bool here, and a tick interval of 0 stops the
            // timer.
            if (!m_isSunTrackerEnabled)
            {
                (Entity as IMyUpdateTimer).ChangeTimerTick(0);
                return;
            }
            (Entity as IMyUpdateTimer).ChangeTimerTick(100);
            AimToSun();
        }

        public void AimToSun()
        {
            // Throws NotSupportedException for entities that are not targeting receivers.
            if (Entity is IMyTargetingReceiver !=true)
                throw new NotSupportedException("Expected entity implementing IMyTargetingReceiver");
            MyLargeTurretTargetingSystem TargetingSystem = (Entity as IMyTargetingReceiver).TargetingSystem;
            // Prediction and the current target are cleared so the targeting system aims at a
            // fixed position instead of tracking an entity.
            TargetingSystem.TargetPrediction.UsePrediction = false;
            TargetingSystem.Target = null;
            TargetingSystem.TargetPrediction.TargetPosition = GetAimPosition();
            // Per-frame updates are requested so the block can turn toward the new point. IsAimed
            // is reset so a turret control block counts as not yet aimed.
            Entity.NeedsUpdate |= MyEntityUpdateEnum.EACH_FRAME;
            if (Entity is MyTurretControlBlock turretControlBlock)
                turretControlBlock.IsAimed = false;
        }

        private Vector3D GetAimPosition()
        {
            // Aim is measured from the direction source block when a turret control block has one,
            // and otherwise from the entity's own position. For example, a source at (10, 0, 0)
            // with sun direction (0, 1, 0) gives (10, 1000, 0).
            if (Entity is IMyTurretControlBlock turretControlBlock
                && turretControlBlock.GetDirectionSource() is IMyCubeBlock directionSource)
                return directionSource.WorldMatrix.Translation + MySector.DirectionToSunNormalized * 1000f;
            return Entity.WorldMatrix.Translation + MySector.DirectionToSunNormalized * 1000f;
        }

        public bool IsSunTrackerEnabled
        {
            get => m_isSunTrackerEnabled.Value;
            set => m_isSunTrackerEnabled.Value = value;
        }

        public void DoUpdateTimerTick()
        {
            // Runs on each update timer tick and does nothing while tracking is off.
            if (IsSunTrackerEnabled)
                AimToSun();
        }
    }

}
