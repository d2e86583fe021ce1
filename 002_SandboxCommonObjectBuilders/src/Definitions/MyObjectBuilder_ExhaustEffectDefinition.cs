/*
 * Declares a definition builder class that can be serialized through protobuf-net and XML, and the
 * helper types that a serialization layer can use to create it and reach its members. Nested
 * activator classes build fresh instances with parameterless constructors, one for the nested Pipe
 * type and one for the outer class. Accessor classes get all their behaviour from base nested
 * types and bind it to this class through IMemberAccessor. No state is shared between these
 * helpers.
 */
using ProtoBuf;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    /// <summary>
    /// ProtoContract opts the class into protobuf-net, and XmlSerializerAssembly names a prebuilt
    /// assembly that XmlSerializer can load instead of generating serializer code at runtime.
    /// </summary>
    [MyObjectBuilderDefinition(null, null)]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ExhaustEffectDefinition : MyObjectBuilder_DefinitionBase
    {
        /// <summary>
        /// Pipe declares no members of its own, so it has no fields of its own to serialize.
        /// </summary>
        [ProtoContract]
        public class Pipe
        {
            /// <summary>
            /// Both CreateInstance methods return a new Pipe on every call, so no caller ever
            /// receives a shared instance.
            /// </summary>
            internal class PipeActivator : IActivator, IActivator<Pipe>
            {
                object IActivator.CreateInstance()
                {
                    return new Pipe();
                }

                Pipe IActivator<Pipe>.CreateInstance()
                {
                    return new Pipe();
                }
            }
        }

        /// <summary>
        /// Each accessor has an empty body. Its behaviour comes from the base nested type, and the
        /// IMemberAccessor type arguments fix the owning class and the member type, here
        /// SerializableDefinitionId.
        /// </summary>
        protected class IdAccessor : MyObjectBuilder_DefinitionBase.__n75640c492c5d3c9b0b2a40c5, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, SerializableDefinitionId>
        {
        }

        protected class FirstStringAccessor : MyObjectBuilder_DefinitionBase.__ndb746199c98f22d457cae32b, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, string>
        {
        }

        protected class SecondStringAccessor : MyObjectBuilder_DefinitionBase.__nd811046a9b41dd5f805dd5e3, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, string>
        {
        }

        protected class FirstStringArrayAccessor : MyObjectBuilder_DefinitionBase.__n343928fb4e86d32d233b0a9c, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, string[]>
        {
        }

        protected class FirstBoolAccessor : MyObjectBuilder_DefinitionBase.__nd42a9dbe7b3db29c918497a5, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, bool>
        {
        }

        protected class SecondBoolAccessor : MyObjectBuilder_DefinitionBase.__na624296d519c295f2b1d4090, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, bool>
        {
        }

        protected class ThirdBoolAccessor : MyObjectBuilder_DefinitionBase.__n286d19a6f021031dd544f46c, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, bool>
        {
        }

        protected class ThirdStringAccessor : MyObjectBuilder_DefinitionBase.__n08e52cf34c81045017439db6, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, string>
        {
        }

        protected class SecondStringArrayAccessor : MyObjectBuilder_DefinitionBase.__nee9516eefbb18f88195046de, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, string[]>
        {
        }

        /// <summary>
        /// Unlike the accessors above, this one and the three after it derive from nested types of
        /// MyObjectBuilder_Base rather than MyObjectBuilder_DefinitionBase.
        /// </summary>
        protected class FirstSubtypeHashAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, MyStringHash>
        {
        }

        protected class FourthStringAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, string>
        {
        }

        protected class SecondSubtypeHashAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, MyStringHash>
        {
        }

        protected class FifthStringAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_ExhaustEffectDefinition, string>
        {
        }

        /// <summary>
        /// Both methods are explicit interface implementations, so callers must hold an IActivator
        /// or IActivator&lt;T&gt; reference to call them.
        /// </summary>
        private class ExhaustEffectDefinitionActivator : IActivator, IActivator<MyObjectBuilder_ExhaustEffectDefinition>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_ExhaustEffectDefinition();
            }

            /// <summary>
            /// The typed overload returns the concrete type, so generic callers need no cast from
            /// object.
            /// </summary>
            MyObjectBuilder_ExhaustEffectDefinition IActivator<MyObjectBuilder_ExhaustEffectDefinition>.CreateInstance()
            {
                return new MyObjectBuilder_ExhaustEffectDefinition();
            }
        }
    }
}
