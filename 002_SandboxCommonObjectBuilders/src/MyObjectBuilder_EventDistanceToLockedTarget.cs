/*
 * Serializable component builder holding a single distance value, with a nested accessor that
 * reads and writes it for IMemberAccessor users.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public partial class MyObjectBuilder_EventDistanceToLockedTarget : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// A newly constructed builder starts at 1, and protobuf tag 1 identifies the field in
        /// stored data.
        /// </summary>
        [ProtoMember(1)]
        public float DistanceToLockedTarget = 1f;

        /// <summary>
        /// Set and Get touch only this field and do no range check, so negative or NaN distances
        /// pass through unchanged.
        /// </summary>
        protected class DistanceToLockedTargetAccessor : IMemberAccessor<MyObjectBuilder_EventDistanceToLockedTarget, float>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventDistanceToLockedTarget owner, in float value)
            {
                owner.DistanceToLockedTarget = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventDistanceToLockedTarget owner, out float value)
            {
                value = owner.DistanceToLockedTarget;
            }
        }
    }
}
