/*
 * Stores the settings of a circle-orbit combat behaviour as a serializable component builder: a
 * distance, a gravity flag, a facing priority and mode, an activity flag and a list of selected
 * weapon entity ids. Remap is the only logic, and it rewrites each stored weapon id through the
 * helper so the list holds the ids the helper maps them to. Nested accessor classes give a
 * ref-based get and set for each field through IMemberAccessor.
 */
using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using ProtoBuf;
using VRage;
using VRage.ObjectBuilders;
using VRage.ModAPI;
using VRage.Game;
using VRage.Library.Utils;
using VRage.Library.Collections;
using VRage.Network;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Serialization;
using VRage.Library;
using Sandbox.Common.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    #pragma warning disable 1591

    [ProtoContract, MyObjectBuilderDefinition, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_OffensiveCombatCircleOrbit : MyObjectBuilder_ComponentBase
    {
        [ProtoMember(1)]
        public float CircleDistance;

        [ProtoMember(3)]
        public bool CircleInPGravity;

        /// <summary>
        /// A flags enum, so several directions can be set in one value.
        /// </summary>
        [ProtoMember(5)]
        public VRageMath.Base6Directions.DirectionFlags FacingPriority;

        [ProtoMember(9)]
        public bool WasActive;

        /// <summary>
        /// Entity ids; the field may be null, and Remap leaves a null list as it is.
        /// </summary>
        [ProtoMember(12), Nullable]
        public VRage.ObjectBuilder.MySerializableList<long> SelectedWeapons;

        [ProtoMember(15)]
        public int FacingMode;

        /// <summary>
        /// Builds a fresh list instead of editing the old one in place, and keeps order and
        /// duplicates, so ids [A, B, A] become [RemapEntityId(A), RemapEntityId(B),
        /// RemapEntityId(A)]. An empty list becomes a new empty list.
        /// </summary>
        public override void Remap(IMyRemapHelper remapHelper)
        {
            if (SelectedWeapons != null)
            {
                VRage.ObjectBuilder.MySerializableList<long> remappedSelectedWeapons = new VRage.ObjectBuilder.MySerializableList<long>();
                foreach (long entityId in SelectedWeapons)
                {
                    long remappedEntityId = remapHelper.RemapEntityId(entityId);
                    remappedSelectedWeapons.Add(remappedEntityId);
                }
                // Replacing the reference leaves the old list object unchanged, so any other
                // holder of it still sees the old ids.
                SelectedWeapons = remappedSelectedWeapons;
            }
        }
        /// <summary>
        /// The accessors copy values straight into and out of the owner's fields with no checks, so
        /// a negative distance or a null weapon list is stored as given.
        /// </summary>
        protected class CircleDistanceAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatCircleOrbit, float>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, in float value)
            {
                owner.CircleDistance = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, out float value)
            {
                value = owner.CircleDistance;
            }
        }

        protected class CircleInPGravityAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatCircleOrbit, bool>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, in bool value)
            {
                owner.CircleInPGravity = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, out bool value)
            {
                value = owner.CircleInPGravity;
            }
        }

        protected class FacingPriorityAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatCircleOrbit, VRageMath.Base6Directions.DirectionFlags>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, in VRageMath.Base6Directions.DirectionFlags value)
            {
                owner.FacingPriority = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, out VRageMath.Base6Directions.DirectionFlags value)
            {
                value = owner.FacingPriority;
            }
        }

        protected class WasActiveAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatCircleOrbit, bool>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, in bool value)
            {
                owner.WasActive = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, out bool value)
            {
                value = owner.WasActive;
            }
        }

        protected class SelectedWeaponsAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatCircleOrbit, VRage.ObjectBuilder.MySerializableList<long>>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, in VRage.ObjectBuilder.MySerializableList<long> value)
            {
                owner.SelectedWeapons = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, out VRage.ObjectBuilder.MySerializableList<long> value)
            {
                value = owner.SelectedWeapons;
            }
        }

        /// <summary>
        /// FacingMode is a plain int with no range check here, so any number round-trips unchanged.
        /// </summary>
        protected class FacingModeAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatCircleOrbit, int>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, in int value)
            {
                owner.FacingMode = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatCircleOrbit owner, out int value)
            {
                value = owner.FacingMode;
            }
        }
    }
}
