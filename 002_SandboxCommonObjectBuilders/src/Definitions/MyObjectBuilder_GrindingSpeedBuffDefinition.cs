/*
 * Declares the object-builder type for a grinding-speed buff definition, which adds no data of its
 * own and carries only what it inherits from MyObjectBuilder_SurvivalBuffBaseDefinition and that
 * class's bases. Nested accessor classes re-declare inherited member accessors against this
 * concrete type, and a nested activator builds new empty instances. The accessors have empty
 * bodies and all their behaviour comes from the base accessor classes they extend.
 */
namespace Sandbox.Common.ObjectBuilders.Definitions
{
    using System.Xml.Serialization;
    using ProtoBuf;
    using VRage.Game;
    using VRage.Network;
    using VRage.ObjectBuilders;
    using VRage.Utils;

    /// <summary>
    /// ProtoContract marks the class for protobuf-net serialization, and XmlSerializerAssembly
    /// tells XmlSerializer to load the named pre-built serializer assembly instead of generating
    /// one at run time.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_GrindingSpeedBuffDefinition : MyObjectBuilder_SurvivalBuffBaseDefinition
    {
        /// <summary>
        /// Extends the base ModelPath accessor and adds IMemberAccessor with this class as the
        /// owner type, so the inherited string member can be reached through the concrete type
        /// without new code.
        /// </summary>
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_ModelPath_File_Query_Out_File_Query : MyObjectBuilder_ComponentDefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_ComponentDefinitionBase_ModelPath_File_Query_Out_File_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, string>
        {
        }
        /// <summary>
        /// Despite its name, this extends the base Id accessor and is typed to
        /// SerializableDefinitionId, the same value type that accessor handles.
        /// </summary>
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_TriggeredById_ObjectBuilder_DefinitionId_Query_Event_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Id_ObjectBuilder_DefinitionId_Query_Event_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, SerializableDefinitionId>
        {
        }
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_Icons_SerializableStringList_Query_ElementName_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Icons_SerializableStringList_Query_ElementName_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, string>
        {
        }
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_Description_String_Query_Name_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Description_String_Query_Name_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, string>
        {
        }
        /// <summary>
        /// Equipment categories are exposed as a string array, matching the DLCs accessor further
        /// down.
        /// </summary>
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_EquipmentItemCategories_SerializableStringList_Query_ElementName_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_EquipmentItemCategories_SerializableStringList_Query_ElementName_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, string[]>
        {
        }
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_Public_Boolean_Query_Event_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Public_Boolean_Query_Event_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, bool>
        {
        }
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_Enabled_Boolean_Query_Event_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Enabled_Boolean_Query_Event_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, bool>
        {
        }
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_AvailableInSurvival_Boolean_Query_Event_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_AvailableInSurvival_Boolean_Query_Event_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, bool>
        {
        }
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_Id_String_Query_SubtypeName_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_Id_String_Query_SubtypeName_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, string>
        {
        }
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_DLCs_SerializableStringList_Query_ElementName_Query : MyObjectBuilder_DefinitionBase.VRage_ObjectBuilders_MyObjectBuilder_DefinitionBase_DLCs_SerializableStringList_Query_ElementName_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, string[]>
        {
        }
        /// <summary>
        /// TypeId is exposed as a MyStringHash rather than a string, unlike the Id string accessor
        /// above it.
        /// </summary>
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_TypeId_String_Query_Type_Query : MyObjectBuilder_Base.VRage_ObjectBuilders_MyObjectBuilder_Base_TypeId_String_Query_Type_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, MyStringHash>
        {
        }
        /// <summary>
        /// This accessor and the next extend the same base SubtypeId accessor but close
        /// IMemberAccessor over different value types, string here and MyStringHash below, so both
        /// forms of the subtype are available.
        /// </summary>
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_SubtypeId_String_Query_SubtypeName_Query : MyObjectBuilder_Base.VRage_ObjectBuilders_MyObjectBuilder_Base_SubtypeId_String_Query_SubtypeName_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, string>
        {
        }
        /// <summary>
        /// The _1 suffix keeps this class name distinct from the string-typed SubtypeId accessor
        /// just above.
        /// </summary>
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_SubtypeId_String_Query_SubtypeName_Query_1 : MyObjectBuilder_Base.VRage_ObjectBuilders_MyObjectBuilder_Base_SubtypeId_String_Query_SubtypeName_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, MyStringHash>
        {
        }
        protected class VRage_ObjectBuilders_MyObjectBuilder_GrindingSpeedBuffDefinition_Context_String_Query_Name_Query : MyObjectBuilder_Base.VRage_ObjectBuilders_MyObjectBuilder_Base_Context_String_Query_Name_Query, IMemberAccessor<MyObjectBuilder_GrindingSpeedBuffDefinition, string>
        {
        }

        /// <summary>
        /// Provides construction through both the non-generic and the generic activator interface,
        /// so callers holding either interface can create an instance without reflection.
        /// </summary>
        private class Sandbox_Common_ObjectBuilders_Definitions_MyObjectBuilder_GrindingSpeedBuffDefinition_Activator : IActivator, IActivator<MyObjectBuilder_GrindingSpeedBuffDefinition>
        {
            /// <summary>
            /// The non-generic path returns the new instance typed as object, and the caller casts
            /// it.
            /// </summary>
            object IActivator.CreateInstance()
            {
                return new MyObjectBuilder_GrindingSpeedBuffDefinition();
            }

            /// <summary>
            /// The generic path returns the same kind of fresh default instance, already typed, so
            /// no cast is needed.
            /// </summary>
            MyObjectBuilder_GrindingSpeedBuffDefinition IActivator<MyObjectBuilder_GrindingSpeedBuffDefinition>.CreateInstance()
            {
                return new MyObjectBuilder_GrindingSpeedBuffDefinition();
            }
        }
    }
}
