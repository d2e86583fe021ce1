/*
 * Stores the settings and run-time state of a hit-and-run combat behaviour as serializable
 * builders. The outer builder holds a break-off distance, a retreat distance, a retreat timeout
 * and angle, a list of selected weapon entity ids and an optional HitAndRunState. HitAndRunState
 * is a separate protobuf-tagged class that holds the current mode, a run-away direction, an
 * optional last position and the frame at which running away started, so these are stored beside
 * the settings. Remap rewrites only the weapon ids and leaves the state object as it is. Nested
 * accessor classes on both classes give a ref-based get and set for each field.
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
    public class MyObjectBuilder_OffensiveCombatHitAndRun : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// The four float settings have no checks between them here; for example, a retreat
        /// distance smaller than the break-off distance is kept as given.
        /// </summary>
        [ProtoMember(1)]
        public float BreakOffDistance;

        [ProtoMember(3)]
        public float RetreatDistance;

        [ProtoMember(7)]
        public float RetreatTimeout;

        [ProtoMember(11)]
        public float RetreatAngle;

        /// <summary>
        /// Starts as an empty list rather than null, so a fresh builder holds an empty list, and
        /// null appears only if it is assigned, for example through the accessor's Set.
        /// </summary>
        [ProtoMember(18)]
        public VRage.ObjectBuilder.MySerializableList<long> SelectedWeapons = new VRage.ObjectBuilder.MySerializableList<long>();

        /// <summary>
        /// Null by default, meaning no state is stored; Remap does not touch it.
        /// </summary>
        [ProtoMember(21), Nullable]
        public HitAndRunState HitAndRunState;

        /// <summary>
        /// Weapon ids pass through RemapEntityId one by one into a new list in the same order, so
        /// [A, B] becomes [RemapEntityId(A), RemapEntityId(B)]. The null check covers a list that
        /// was set to null after construction.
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
                // Swapping in the new list leaves the old list object unchanged.
                SelectedWeapons = remappedSelectedWeapons;
            }
        }
        /// <summary>
        /// The accessors copy a value straight to or from one field through a ref to the owner,
        /// with no validation or conversion.
        /// </summary>
        protected class BreakOffDistanceAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatHitAndRun, float>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, in float value)
            {
                owner.BreakOffDistance = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, out float value)
            {
                value = owner.BreakOffDistance;
            }
        }

        protected class RetreatDistanceAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatHitAndRun, float>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, in float value)
            {
                owner.RetreatDistance = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, out float value)
            {
                value = owner.RetreatDistance;
            }
        }

        protected class RetreatTimeoutAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatHitAndRun, float>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, in float value)
            {
                owner.RetreatTimeout = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, out float value)
            {
                value = owner.RetreatTimeout;
            }
        }

        protected class RetreatAngleAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatHitAndRun, float>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, in float value)
            {
                owner.RetreatAngle = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, out float value)
            {
                value = owner.RetreatAngle;
            }
        }

        protected class SelectedWeaponsAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatHitAndRun, VRage.ObjectBuilder.MySerializableList<long>>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, in VRage.ObjectBuilder.MySerializableList<long> value)
            {
                owner.SelectedWeapons = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, out VRage.ObjectBuilder.MySerializableList<long> value)
            {
                value = owner.SelectedWeapons;
            }
        }

        /// <summary>
        /// Set can replace the whole state object, including with null, and Get returns the stored
        /// reference.
        /// </summary>
        protected class HitAndRunStateAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatHitAndRun, HitAndRunState>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, in HitAndRunState value)
            {
                owner.HitAndRunState = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatHitAndRun owner, out HitAndRunState value)
            {
                value = owner.HitAndRunState;
            }
        }
    }
    /// <summary>
    /// Unlike the outer builder, this class carries no MyObjectBuilderDefinition attribute and no
    /// Remap. Here it is saved through the hit-and-run builder's HitAndRunState field, and its
    /// vectors and frame number are not remapped.
    /// </summary>
    [ProtoContract, XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class HitAndRunState
    {

        [ProtoMember(1)]
        public HitAndRunMode CurrentState;

        /// <summary>
        /// A double-precision vector that this class stores as it is, with no normalization.
        /// </summary>
        [ProtoMember(4)]
        public VRageMath.Vector3D RunAwayDirection;

        /// <summary>
        /// Nullable so that an absent last position stays distinct from the origin vector.
        /// </summary>
        [ProtoMember(7), Nullable]
        public VRageMath.Vector3D? LastPosition;
        
        /// <summary>
        /// A frame count held as a long; nothing here relates it to RetreatTimeout, which is a
        /// float on the outer builder.
        /// </summary>
        [ProtoMember(11)]
        public long RunAwayStartedFrame;
        /// <summary>
        /// The same unchecked, ref-based get and set as the outer accessors, one accessor for each
        /// state field.
        /// </summary>
        protected class CurrentStateAccessor : VRage.Network.IMemberAccessor<HitAndRunState, HitAndRunMode>
        {
            public void Set(ref HitAndRunState owner, in HitAndRunMode value)
            {
                owner.CurrentState = value;
            }
            public void Get(ref HitAndRunState owner, out HitAndRunMode value)
            {
                value = owner.CurrentState;
            }
        }

        protected class RunAwayDirectionAccessor : VRage.Network.IMemberAccessor<HitAndRunState, VRageMath.Vector3D>
        {
            public void Set(ref HitAndRunState owner, in VRageMath.Vector3D value)
            {
                owner.RunAwayDirection = value;
            }
            public void Get(ref HitAndRunState owner, out VRageMath.Vector3D value)
            {
                value = owner.RunAwayDirection;
            }
        }

        protected class LastPositionAccessor : VRage.Network.IMemberAccessor<HitAndRunState, VRageMath.Vector3D?>
        {
            public void Set(ref HitAndRunState owner, in VRageMath.Vector3D? value)
            {
                owner.LastPosition = value;
            }
            public void Get(ref HitAndRunState owner, out VRageMath.Vector3D? value)
            {
                value = owner.LastPosition;
            }
        }

        protected class RunAwayStartedFrameAccessor : VRage.Network.IMemberAccessor<HitAndRunState, long>
        {
            public void Set(ref HitAndRunState owner, in long value)
            {
                owner.RunAwayStartedFrame = value;
            }
            public void Get(ref HitAndRunState owner, out long value)
            {
                value = owner.RunAwayStartedFrame;
            }
        }
    }
}
