/*
 * Part of a partial component builder that stores one height value and exposes it through an
 * IMemberAccessor Set and Get pair.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    public partial class MyObjectBuilder_EventSurfaceHeight : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// Has no initializer, so a new builder starts at 0; tag 1 identifies the field in protobuf
        /// data.
        /// </summary>
        [ProtoMember(1)]
        public float Height;

        /// <summary>
        /// Copies the field without validation, so any float, including a negative one, is kept.
        /// </summary>
        protected class HeightAccessor : IMemberAccessor<MyObjectBuilder_EventSurfaceHeight, float>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventSurfaceHeight owner, in float value)
            {
                owner.Height = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventSurfaceHeight owner, out float value)
            {
                value = owner.Height;
            }
        }
    }
}
