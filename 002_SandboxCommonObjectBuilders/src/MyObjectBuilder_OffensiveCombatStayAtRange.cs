/*
 * Stores the settings of a stay-at-range combat behaviour as a serializable component builder: a
 * minimum and a maximum distance, a facing priority and mode, an evasive-manoeuvre flag and a list
 * of selected weapon entity ids. Remap rewrites the weapon ids through the helper into a new list.
 * Nested accessor classes give a ref-based get and set for each field through IMemberAccessor.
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
    public class MyObjectBuilder_OffensiveCombatStayAtRange : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Nothing here ties MinimalDistance to MaximalDistance, so a builder whose minimum is
        /// above its maximum is stored and loaded as given.
        /// </summary>
        [ProtoMember(1)]
        public float MinimalDistance;

        [ProtoMember(3)]
        public float MaximalDistance;

        /// <summary>
        /// A flags enum, so several directions may be combined in one value.
        /// </summary>
        [ProtoMember(5)]
        public VRageMath.Base6Directions.DirectionFlags FacingPriority;

        [ProtoMember(8)]
        public bool EvasiveManeuvers;

        /// <summary>
        /// Weapon entity ids, or null when none are stored; Remap skips the null case.
        /// </summary>
        [ProtoMember(10), Nullable]
        public VRage.ObjectBuilder.MySerializableList<long> SelectedWeapons;

        [ProtoMember(13)]
        public int FacingMode;

        /// <summary>
        /// Each id goes through RemapEntityId in list order into a new list, so [X, Y] becomes
        /// [RemapEntityId(X), RemapEntityId(Y)] and duplicates stay duplicated; an empty list
        /// yields a new empty list.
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
                // The old list object is not changed; only this field now points at the remapped
                // list.
                SelectedWeapons = remappedSelectedWeapons;
            }
        }
        /// <summary>
        /// Each accessor moves one field value through a ref to the owner with no validation: Set
        /// stores whatever it is given, and Get returns whatever is stored.
        /// </summary>
        protected class MinimalDistanceAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatStayAtRange, float>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, in float value)
            {
                owner.MinimalDistance = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, out float value)
            {
                value = owner.MinimalDistance;
            }
        }

        protected class MaximalDistanceAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatStayAtRange, float>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, in float value)
            {
                owner.MaximalDistance = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, out float value)
            {
                value = owner.MaximalDistance;
            }
        }

        protected class FacingPriorityAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatStayAtRange, VRageMath.Base6Directions.DirectionFlags>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, in VRageMath.Base6Directions.DirectionFlags value)
            {
                owner.FacingPriority = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, out VRageMath.Base6Directions.DirectionFlags value)
            {
                value = owner.FacingPriority;
            }
        }

        protected class EvasiveManeuversAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatStayAtRange, bool>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, in bool value)
            {
                owner.EvasiveManeuvers = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, out bool value)
            {
                value = owner.EvasiveManeuvers;
            }
        }

        /// <summary>
        /// Set can store null here, and Remap then leaves the field null.
        /// </summary>
        protected class SelectedWeaponsAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatStayAtRange, VRage.ObjectBuilder.MySerializableList<long>>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, in VRage.ObjectBuilder.MySerializableList<long> value)
            {
                owner.SelectedWeapons = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, out VRage.ObjectBuilder.MySerializableList<long> value)
            {
                value = owner.SelectedWeapons;
            }
        }

        /// <summary>
        /// FacingMode is an int with no range check here, so any number round-trips unchanged.
        /// </summary>
        protected class FacingModeAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatStayAtRange, int>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, in int value)
            {
                owner.FacingMode = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatStayAtRange owner, out int value)
            {
                value = owner.FacingMode;
            }
        }
    }
}
