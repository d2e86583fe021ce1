/*
 * Serializable builder for an interior turret that adds no fields, so it stores exactly the data
 * of MyObjectBuilder_TurretBase.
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
    /// XmlSerializerAssembly names a pregenerated assembly that handles XML serialization for this
    /// type.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_InteriorTurret : MyObjectBuilder_TurretBase
    {
    }
}
