/*
 * Defines a survival kit object builder that declares no fields, so anything saved or loaded for
 * it comes from MyObjectBuilder_Assembler.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.Game;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Library.Serialization;
using VRage.Network;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// XmlSerializerAssembly tells XmlSerializer to take a pregenerated serializer from the named
    /// assembly instead of generating one.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SurvivalKit : MyObjectBuilder_Assembler
    {
    }
}
