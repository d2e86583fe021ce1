/*
 * Declares a protobuf- and XML-serializable builder for a gas container object, deriving from the
 * physical-object builder and declaring no fields of its own. Nested accessor classes tie this
 * builder to members of item-flag, nullable float, string-hash and string types through
 * IMemberAccessor. A private activator constructs empty instances for serialization code.
 */
using System;
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Network;
using VRage.Utils;
using System.Xml.Serialization;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// ProtoContract marks the type for protobuf-net, and XmlSerializerAssembly names a
    /// pregenerated XML serializer assembly.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_GasContainerObject : MyObjectBuilder_PhysicalObject
    {
        /// <summary>
        /// The accessor bodies are empty, so any IMemberAccessor members must come from the base
        /// classes.
        /// </summary>
        protected class ItemFlagsAccessor : __n413a58639c4401c6ab415b35, IMemberAccessor<MyObjectBuilder_GasContainerObject, MyItemFlags>
    { }

        protected class OptionalFloatAccessor : __n59aa266c2ce0487bd94b09cc, IMemberAccessor<MyObjectBuilder_GasContainerObject, Nullable<Single>>
    { }

        protected class FirstStringHashAccessor : __ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_GasContainerObject, MyStringHash>
    { }

        protected class FirstStringAccessor : __n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_GasContainerObject, System.String>
    { }

        protected class SecondStringHashAccessor : __nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_GasContainerObject, MyStringHash>
    { }

        protected class SecondStringAccessor : __n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_GasContainerObject, System.String>
    { }


        /// <summary>
        /// Both CreateInstance methods return a new builder with default values. The non-generic
        /// one serves callers that only hold an IActivator.
        /// </summary>
        private class GasContainerObjectActivator : IActivator, IActivator<MyObjectBuilder_GasContainerObject>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_GasContainerObject();
            }

            MyObjectBuilder_GasContainerObject IActivator<MyObjectBuilder_GasContainerObject>.CreateInstance()
            {
                return new MyObjectBuilder_GasContainerObject();
            }
        }

    }
}
