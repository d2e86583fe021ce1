/*
 * Saves the session component's list of active programmable block IDs as an optional protobuf
 * member. A nested accessor gets and sets that list on an owner passed by reference through
 * IMemberAccessor.
 */
using VRage.Game;
using VRage.Game.Components;
using VRage.ObjectBuilders;
using ProtoBuf;
using System.Xml.Serialization;
using System.Collections.Generic;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_MyIGCSystemSessionComponent : MyObjectBuilder_SessionComponent
    {
        /// <summary>
        /// IsRequired = false lets data without member 1 still deserialize. The field has no
        /// initializer, so a new builder starts with null here.
        /// </summary>
        [ProtoMember(1, IsRequired = false)]
        public List<long> ActiveProgrammableBlocks;

        protected class ActiveProgrammableBlocks_Accessor
            : IMemberAccessor<MyObjectBuilder_MyIGCSystemSessionComponent, System.Collections.Generic.List<long>>
        {
            public ActiveProgrammableBlocks_Accessor()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Set(ref MyObjectBuilder_MyIGCSystemSessionComponent owner, in System.Collections.Generic.List<long> value)
            {
                // Assigns the caller's list reference directly, so both sides share one list
                // instance.
                owner.ActiveProgrammableBlocks = value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            public void Get(ref MyObjectBuilder_MyIGCSystemSessionComponent owner, out System.Collections.Generic.List<long> value)
            {
                // Returns the stored reference unchanged, which is null if nothing was ever
                // assigned.
                value = owner.ActiveProgrammableBlocks;
            }
        }
    }
}
