/*
 * Lets a cube block act as a conveyor endpoint. It reports pull and push rules for the block's
 * inventory, built from its definition. ConveyorEndpoint stays null until
 * InitializeConveyorEndpoint runs on a block entity. The definition turns each object builder
 * constraint entry into either a whole object builder type or one exact definition id.
 */
using System;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.GameSystems.Conveyors;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
    [MyComponentType(typeof(MyConveyorEndpointComponent), typeof(IMyConveyorEndpointBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_ConveyorEndpointComponent), true)]
    public class MyConveyorEndpointComponent : MyEntityComponentBase, IMyConveyorEndpointBlock
    {
        private MyConveyorEndpointComponentDefinition m_definition;
        /// <summary>
        /// Null until InitializeConveyorEndpoint runs with a MyCubeBlock entity.
        /// </summary>
        private MyMultilineConveyorEndpoint m_conveyorEndpoint;

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            m_definition = definition as MyConveyorEndpointComponentDefinition;
        }

        public override string ComponentTypeDebugString { get { return "Conveyor Endpoint Component"; } }

        public IMyConveyorEndpoint ConveyorEndpoint { get { return m_conveyorEndpoint; } }

        /// <summary>
        /// Without a definition, self-pulling is refused.
        /// </summary>
        public bool AllowSelfPulling() { return m_definition == null ? false : m_definition.AllowSelfPulling; }

        /// <summary>
        /// Returns null when the entity is not a block or the definition has no pull constraint, so
        /// such a block offers no pull information.
        /// </summary>
        public PullInformation GetPullInformation()
        {
            MyCubeBlock block = Entity as MyCubeBlock;
            if (block != null && m_definition.PullConstraint != null)
            {
                return new PullInformation()
                {
                    OwnerID = block.OwnerId,
                    Inventory = block.GetInventory(),
                    Constraint = m_definition.PullConstraint
                };
            }

            return null;
        }

        /// <summary>
        /// Unlike pulling, pushing always gets a constraint when the entity is a block.
        /// </summary>
        public PullInformation GetPushInformation()
        {
            MyCubeBlock block = Entity as MyCubeBlock;
            if (block != null)
            {
                PullInformation pushInfo = new PullInformation();
                pushInfo.Inventory = block.GetInventory();
                pushInfo.OwnerID = block.OwnerId;

                if (m_definition.PushConstraint != null)
                {
                    pushInfo.Constraint = m_definition.PushConstraint;
                }
                else
                {
                    // A missing push constraint is replaced with a new one that has no entries.
                    pushInfo.Constraint = new MyInventoryConstraint("Empty constraint");
                }

                return pushInfo;
            }

            return null;
        }

        public void InitializeConveyorEndpoint()
        {
            MyCubeBlock block = Entity as MyCubeBlock;
            if (block != null)
            {
                m_conveyorEndpoint = new MyMultilineConveyorEndpoint(block);
            }
        }
    }

    [MyDefinitionType(typeof(MyObjectBuilder_ConveyorEndpointComponentDefinition))]
    public class MyConveyorEndpointComponentDefinition : MyComponentDefinitionBase
    {
        public bool AllowSelfPulling;
        public MyInventoryConstraint PullConstraint;
        public MyInventoryConstraint PushConstraint;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);

            // A direct cast, so a builder of another type throws here rather than leaving the
            // fields unset.
            MyObjectBuilder_ConveyorEndpointComponentDefinition obDef = (MyObjectBuilder_ConveyorEndpointComponentDefinition)builder;
            AllowSelfPulling = obDef.AllowSelfPulling;

            MyObjectBuilder_InventoryComponentDefinition.InventoryConstraintDefinition pullConstraint = obDef.PullConstraint;
            // An absent constraint leaves its field null; GetPullInformation then returns null,
            // while GetPushInformation substitutes an empty constraint.
            if (pullConstraint != null)
            {
                PullConstraint = GetConstraint(pullConstraint);
            }

            MyObjectBuilder_InventoryComponentDefinition.InventoryConstraintDefinition pushConstraint = obDef.PushConstraint;
            if (pushConstraint != null)
            {
                PushConstraint = GetConstraint(pushConstraint);
            }
        }

        private MyInventoryConstraint GetConstraint(MyObjectBuilder_InventoryComponentDefinition.InventoryConstraintDefinition defConstraint)
        {
            // Carries over the description as a string id, the icon and whether the entries form a
            // whitelist.
            MyInventoryConstraint constraint = new MyInventoryConstraint(MyStringId.GetOrCompute(defConstraint.Description), defConstraint.Icon, defConstraint.IsWhitelist);
            foreach (SerializableDefinitionId id in defConstraint.Entries)
            {
                // An entry with an empty subtype covers every definition of its type; otherwise
                // only that exact type and subtype pair is added.
                if (String.IsNullOrEmpty(id.SubtypeName))
                    constraint.AddObjectBuilderType(id.TypeId);
                else
                    constraint.Add((MyDefinitionId)id);
            }
            return constraint;
        }
    }
}
