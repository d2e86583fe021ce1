/*
 * Stores the settings of an intercept combat behaviour as a serializable component builder: a
 * guidance type and a flag for overriding collision avoidance. It has no Remap override, and
 * neither field is an entity id. Two nested accessor classes give a ref-based get and set for the
 * fields.
 */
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
    public class MyObjectBuilder_OffensiveCombatIntercept : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Protobuf tags 1 and 3 identify these fields in stored data and must stay fixed for older
        /// data to load.
        /// </summary>
        [ProtoMember(1)]
        public VRage.Game.ModAPI.Ingame.GuidanceType Guidance;

        [ProtoMember(3)]
        public bool OverrideCollisionAvoidance;
        /// <summary>
        /// Set and Get copy the value through a ref to the owner without any check, so an enum
        /// value outside the defined members is stored as it is.
        /// </summary>
        protected class GuidanceAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatIntercept, VRage.Game.ModAPI.Ingame.GuidanceType>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatIntercept owner, in VRage.Game.ModAPI.Ingame.GuidanceType value)
            {
                owner.Guidance = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatIntercept owner, out VRage.Game.ModAPI.Ingame.GuidanceType value)
            {
                value = owner.Guidance;
            }
        }

        protected class OverrideCollisionAvoidanceAccessor : VRage.Network.IMemberAccessor<MyObjectBuilder_OffensiveCombatIntercept, bool>
        {
            public void Set(ref MyObjectBuilder_OffensiveCombatIntercept owner, in bool value)
            {
                owner.OverrideCollisionAvoidance = value;
            }
            public void Get(ref MyObjectBuilder_OffensiveCombatIntercept owner, out bool value)
            {
                value = owner.OverrideCollisionAvoidance;
            }
        }
    }
}
