/*
 * Lets a functional block produce items. Produce sends them into the grid's conveyor system when
 * the synced flag allows it, and otherwise, or when that push fails, adds them to the block's own
 * inventory. The flag starts from the saved builder if there is one, or else from the definition's
 * default. Serialize writes it back only when it differs from that default. Init and Deserialize
 * must run before OnAddedToContainer, which reads both the definition and the kept builder and
 * also caches the inventory that Produce uses.
 */
using System.Diagnostics;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems.Conveyors;
using Sandbox.ModAPI;
using VRage;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.ObjectBuilders.Private;
using VRage.Sync;
using Ingame = Sandbox.ModAPI.Ingame;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MyItemProducerComponent), typeof(IMyItemProducerComponent), typeof(Ingame.IMyItemProducerComponent))]
    [MyEntityDependencyType(typeof(IMyFunctionalBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_ItemProducerComponent), true)]
    public class MyItemProducerComponent : MyEntityComponentBase, IMyItemProducerComponent
    {
        private MyItemProducerComponentDefinition m_componentDefinition;
        private MyInventory m_inventory;
        /// <summary>
        /// Synced in both directions, so a change made on either side propagates; it gets its
        /// starting value in OnAddedToContainer.
        /// </summary>
        private readonly Sync<bool, SyncDirection.BothWays> m_useConveyorSystem;
        /// <summary>
        /// Kept from Deserialize until OnAddedToContainer reads its conveyor setting; it stays null
        /// when the component was not loaded from a builder.
        /// </summary>
        private MyObjectBuilder_ItemProducerComponent m_deserializedBuilder;

        /// <summary>
        /// Null while the component is not attached; a non-null entity of another type makes the
        /// cast throw.
        /// </summary>
        MyEntity MyEntity => Entity != null ? (MyEntity)Entity : default;

        MyFunctionalBlock FunctionalBlock => Entity != null ? (MyFunctionalBlock)Entity : default;

        public override string ComponentTypeDebugString => nameof(MyItemProducerComponent);

        public bool UseConveyorSystem
        {
            get => m_useConveyorSystem.Value;
            set => m_useConveyorSystem.Value = value;
        }

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            // The `as` cast gives null for any other definition type; OnAddedToContainer and
            // Serialize both read this field later.
            m_componentDefinition = definition as MyItemProducerComponentDefinition;
        }

        /// <summary>
        /// Returns whether the items were placed. For example, with the conveyor flag on, a failed
        /// push still lands the items in the inventory, and the result reflects that inventory add.
        /// </summary>
        public bool Produce(MyDefinitionId itemDefinitionId, MyFixedPoint quantity)
        {
            // Only the inventory path uses this builder; the conveyor push takes the definition id
            // directly.
            var childObjectBuilder = (MyObjectBuilder_PhysicalObject)MyObjectBuilderSerializerKeen.CreateNewObject(itemDefinitionId);
            bool result = false;
            if (m_useConveyorSystem.Value)
            {
                IMyConveyorEndpointBlock conveyorEndpoint = MyResourceDistributorComponent.GetConveyorEndpointBlock(Entity);
                // Without an endpoint, no push is tried, and the code drops straight to the
                // inventory fallback below.
                if (conveyorEndpoint != null)
                {
                    result = FunctionalBlock.CubeGrid.GridSystems.ConveyorSystem.PushGenerateItem(itemDefinitionId, quantity, conveyorEndpoint, out _, false, true);
                }
                if (!result)
                    result = m_inventory.AddItems(quantity, childObjectBuilder);
            }
            else
            {
                result = m_inventory.AddItems(quantity, childObjectBuilder);
            }
            return result;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();

            // Cached here because Produce adds items to this inventory on every call.
            m_inventory = MyEntity.GetInventory();
            Debug.Assert(m_inventory != null);

            // A loaded value overrides the definition default; with no deserialized builder, the
            // default applies.
            m_useConveyorSystem.SetLocalValue(m_deserializedBuilder?.UseConveyorSystem ?? m_componentDefinition.UseConveyorSystem);
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var baseBuilder = base.Serialize(copy) as MyObjectBuilder_ItemProducerComponent;

            // Only a deviation from the definition is stored. For example, if the default is true
            // and the flag was switched off, false is written; otherwise the builder keeps its own
            // value.
            if (m_componentDefinition.UseConveyorSystem != UseConveyorSystem)
            {
                baseBuilder.UseConveyorSystem = UseConveyorSystem;
            }

            return baseBuilder;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            // Stored rather than applied now, because the synced flag is set up in
            // OnAddedToContainer.
            m_deserializedBuilder = builder as MyObjectBuilder_ItemProducerComponent;
        }

        public override bool IsSerialized()
        {
            // Always serialized, so a changed conveyor setting survives a save.
            return true;
        }
    }
}
