/*
 * Marks an entity as part of a global encounter by keeping its encounter id, a GPS flag and a
 * spawn group name. It also registers itself with the session's MyGlobalEncountersGenerator. When
 * a saved entity loads, Deserialize keeps the builder, and OnAddedToContainer then copies the
 * values and registers. Removal from the container unregisters. Serialize writes the same three
 * values back, while RegisteredAsEncounter is neither saved nor loaded.
 * AddGlobalEncounterComponent attaches a new component with the same encounter id to another grid.
 */
using VRage.Entity;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Definitions;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Game.ModAPI;
using VRage.ObjectBuilders;
using VRage.Types;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Common.ObjectBuilders.Definitions;
using Sandbox.Definitions;
using Sandbox.Game.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Messages;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using SpaceEngineers.Game.SessionComponents;
using VRage;
using VRage.Components;
using VRage.Library.Collections;
using VRage.Network;
using VRage.Sync;
using IMyGlobalEncounterComponent = Sandbox.ModAPI.IMyGlobalEncounterComponent;

namespace SpaceEngineers.Game.EntityComponents.GameLogic
{
    [MyComponentType(typeof(MyGlobalEncounterComponent), typeof(IMyGlobalEncounterComponent))]
    [MyComponentBuilder(typeof(MyObjectBuilder_GlobalEncounterComponent), true)]
    public class MyGlobalEncounterComponent : MyEntityComponentBase, IMyGlobalEncounterComponent
    {
        private MyGlobalEncounterComponentDefinition m_componentDefinition;
        /// <summary>
        /// Kept from Deserialize until the component joins a container. It stays null for
        /// components created in code, and those skip registration in OnAddedToContainer.
        /// </summary>
        private MyObjectBuilder_GlobalEncounterComponent m_deserializeBuilder;

        public long EncounterId { get; set; }
        public bool RegisteredAsEncounter { get; set; }
        public bool GpsCreated { get; set; }
        public string SpawnGroupName { get; set; }

        public override string ComponentTypeDebugString => nameof(MyGlobalEncounterComponent);

        public override void Init(MyComponentDefinitionBase definition)
        {
            base.Init(definition);

            m_componentDefinition = definition as MyGlobalEncounterComponentDefinition;

            var _ = m_componentDefinition;
        }

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();

            // Only components loaded from a builder copy values and register here, so Deserialize
            // must run before the component is added.
            if (m_deserializeBuilder != null)
            {
                EncounterId = m_deserializeBuilder.EncounterId;
                GpsCreated = m_deserializeBuilder.GpsCreated;
                SpawnGroupName = m_deserializeBuilder.SpawnGroupName;

                var generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
                if (generator != null)
                {
                    generator.RegisterEncounter(this);
                }
                else
                {
                    // Without the generator the loaded values are still copied, but the component
                    // is only logged, not registered.
                    string msg = "Global Encounters session component is null.";
                    VRage.Utils.MyLog.Default.WriteLine(msg);
                }
            }
        }

        public override void OnBeforeRemovedFromContainer()
        {
            base.OnBeforeRemovedFromContainer();
            // Unregisters before the component leaves the entity, so the generator is told about
            // every removal.
            UnregisterFromEncounter();
        }

        public void UnregisterFromEncounter()
        {
            var generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();
            // When no generator exists, this does nothing.
            if (generator != null)
            {
                generator.UnregisterEncounter(this);
            }
        }

        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            // The base Serialize creates the builder, and the encounter fields are added to it.
            var objBuilder = base.Serialize(copy) as MyObjectBuilder_GlobalEncounterComponent;

            objBuilder.EncounterId = EncounterId;
            objBuilder.GpsCreated = GpsCreated;
            objBuilder.SpawnGroupName = SpawnGroupName;

            return objBuilder;
        }

        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);

            m_deserializeBuilder = builder as MyObjectBuilder_GlobalEncounterComponent;
        }

        public override bool IsSerialized()
        {
            // Always reports true, so this component is saved with its entity.
            return true;
        }

        /// <summary>
        /// A component created here has no builder, so it is registered directly instead of in
        /// OnAddedToContainer. It shares this EncounterId, but its SpawnGroupName is the grid's
        /// entity id as text. Nothing is attached when the generator is missing.
        /// </summary>
        public void AddGlobalEncounterComponent(IMyCubeGrid grid)
        {
            var generator = MySession.Static.GetComponent<MyGlobalEncountersGenerator>();

            if (generator != null)
            {
                var globalEncounterComponent = new MyGlobalEncounterComponent();
                globalEncounterComponent.EncounterId = EncounterId;
                globalEncounterComponent.SpawnGroupName = grid.EntityId.ToString();

                grid.Components.Add(globalEncounterComponent);
                generator.RegisterEncounter(globalEncounterComponent);
            }
        }
    }
}
