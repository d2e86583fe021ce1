/*
 * Part of a partial component builder that stores a speed value and exposes it through an
 * IMemberAccessor Set and Get pair.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    public partial class MyObjectBuilder_EventGridSpeedChanged : MyObjectBuilder_ComponentBase
    {
        /// <summary>
        /// New builders start at 100; tag 1 is the field's protobuf identity and must stay stable
        /// for stored data to read back.
        /// </summary>
        [ProtoMember(1)]
        public float Speed = 100f;

        /// <summary>
        /// Copies the field as is in both directions, with no clamping, so any float, including a
        /// negative one, is stored as given.
        /// </summary>
        protected class SpeedAccessor : IMemberAccessor<MyObjectBuilder_EventGridSpeedChanged, float>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_EventGridSpeedChanged owner, in float value)
            {
                owner.Speed = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_EventGridSpeedChanged owner, out float value)
            {
                value = owner.Speed;
            }
        }
    }
}
