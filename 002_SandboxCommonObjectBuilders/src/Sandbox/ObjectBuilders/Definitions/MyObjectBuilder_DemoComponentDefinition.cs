/*
 * Declares the definition builder for the demo session component, extending
 * MyObjectBuilder_SessionComponentDefinition with public value fields. XmlSerializer reads and
 * writes those fields by their names. The accessor classes bind the inherited definition and base
 * members to this type. InstanceActivator creates fresh instances in which every field starts at
 * its default, for code that knows only the IActivator interface.
 */
using System.Xml.Serialization;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.Utils;
using VRageMath;

namespace Sandbox.ObjectBuilders.Definitions
{
    /// <summary>
    /// Session component definition builder for the demo. It has no ProtoContract attribute, unlike
    /// the component builders here, and adds three plain fields: Float, Int and String.
    /// </summary>
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_DemoComponentDefinition : MyObjectBuilder_SessionComponentDefinition
    {
        /// <summary>
        /// A public field without XML attributes is written as an element named after it. If a
        /// definition lacks that element, the value stays at its default of 0 after loading.
        /// </summary>
        public float Float;

        /// <summary>
        /// This field follows the same rule: when its element is absent the value stays 0, so a
        /// loaded 0 cannot be told apart from a missing entry.
        /// </summary>
        public int Int;

        /// <summary>
        /// Being a reference type, this stays null when its element is absent, and XmlSerializer
        /// writes nothing for a null string. Code reading the definition must therefore handle
        /// null.
        /// </summary>
        public string String;

        /// <summary>
        /// These base types come from MyObjectBuilder_DefinitionBase, the layer shared by
        /// definition builders, rather than from the component builder chain used above.
        /// </summary>
        protected class IconsAccessor : MyObjectBuilder_DefinitionBase.__n75640c492c5d3c9b0b2a40c5, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, SerializableDefinitionId> { }
        protected class DescriptionAccessor : MyObjectBuilder_DefinitionBase.__ndb746199c98f22d457cae32b, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, string> { }
        protected class DescriptionArgsAccessor : MyObjectBuilder_DefinitionBase.__nd811046a9b41dd5f805dd5e3, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, string> { }
        protected class DLCsAccessor : MyObjectBuilder_DefinitionBase.__n343928fb4e86d32d233b0a9c, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, string[]> { }
        protected class PublicAccessor : MyObjectBuilder_DefinitionBase.__nd42a9dbe7b3db29c918497a5, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, bool> { }
        protected class EnabledAccessor : MyObjectBuilder_DefinitionBase.__na624296d519c295f2b1d4090, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, bool> { }
        protected class AvailableAccessor : MyObjectBuilder_DefinitionBase.__n286d19a6f021031dd544f46c, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, bool> { }
        protected class DisplayNameAccessor : MyObjectBuilder_DefinitionBase.__n08e52cf34c81045017439db6, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, string> { }
        protected class DisplayNameArgsAccessor : MyObjectBuilder_DefinitionBase.__nee9516eefbb18f88195046de, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, string[]> { }
        /// <summary>
        /// These four bases from MyObjectBuilder_Base match those in every other builder in this
        /// set.
        /// </summary>
        protected class TypeIdAccessor : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, MyStringHash> { }
        protected class SubTypeIdAccessor : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, string> { }
        protected class TempStringIdSetterAccessor : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, MyStringHash> { }
        protected class TempStringIdAccessor : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, IMemberAccessor<MyObjectBuilder_DemoComponentDefinition, string> { }

        /// <summary>
        /// Construction through either interface runs the implicit parameterless constructor, which
        /// leaves the fields at their defaults until a serializer fills them.
        /// </summary>
        private class InstanceActivator : IActivator, IActivator<MyObjectBuilder_DemoComponentDefinition>
        {
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_DemoComponentDefinition();
            }

            MyObjectBuilder_DemoComponentDefinition IActivator<MyObjectBuilder_DemoComponentDefinition>.CreateInstance()
            {
                return new MyObjectBuilder_DemoComponentDefinition();
            }
        }

    }
}
