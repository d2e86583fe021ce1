/*
 * Serializable jukebox builder that adds no fields, so its saved state is exactly that of
 * MyObjectBuilder_SoundBlock.
 */
using System.Xml.Serialization;
using ProtoBuf;
using Sandbox.ModAPI.Interfaces;
using VRage;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    /// <summary>
    /// ProtoContract lets protobuf serialize this type, and its inherited members are written with
    /// it.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_Jukebox : MyObjectBuilder_SoundBlock
    {
    }
}
