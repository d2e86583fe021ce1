/*
 * Serializable state of a functional exhaust block: an effect name and a power dependency value.
 * Each field has a nested IMemberAccessor class whose Set and Get copy it directly, with the owner
 * passed by ref.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ExhaustBlock : MyObjectBuilder_FunctionalBlock
    {
        /// <summary>
        /// Tags 20 and 30 leave gaps below them; the numbers, not the field order, identify these
        /// values in stored protobuf data. ExhaustEffect starts as a non-null string.
        /// </summary>
        [ProtoMember(20)]
        public string ExhaustEffect = "";
        [ProtoMember(30)]
        public float PowerDependency;

        /// <summary>
        /// Set stores whatever reference it is given, so assigning null here replaces the non-null
        /// initial value.
        /// </summary>
        protected class ExhaustEffectAccessor : IMemberAccessor<MyObjectBuilder_ExhaustBlock, string>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_ExhaustBlock owner, in string value)
            {
                owner.ExhaustEffect = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_ExhaustBlock owner, out string value)
            {
                value = owner.ExhaustEffect;
            }
        }

        /// <summary>
        /// Copies PowerDependency in both directions without clamping or any other validation.
        /// </summary>
        protected class PowerDependencyAccessor : IMemberAccessor<MyObjectBuilder_ExhaustBlock, float>
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_ExhaustBlock owner, in float value)
            {
                owner.PowerDependency = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_ExhaustBlock owner, out float value)
            {
                value = owner.PowerDependency;
            }
        }
    }
}
