/*
 * Part of a partial component builder that stores one gravity value and exposes it through an
 * IMemberAccessor Set and Get pair.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    public partial class MyObjectBuilder_EventNaturalGravityChanged : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// IsRequired makes protobuf-net write the value even when it is 0. Without it, a stored 0
        /// would be skipped on write, and reading would leave the initializer's 1 in place.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public float Gravity = 1f;

        /// <summary>
        /// Plain field copy in both directions, with no validation of the value.
        /// </summary>
        protected class GravityAccessor : IMemberAccessor<MyObjectBuilder_EventNaturalGravityChanged, float>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventNaturalGravityChanged owner, in float value)
            {
                owner.Gravity = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventNaturalGravityChanged owner, out float value)
            {
                value = owner.Gravity;
            }
        }
    }
}
