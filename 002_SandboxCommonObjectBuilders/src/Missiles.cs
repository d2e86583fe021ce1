/*
 * Declares save-state builders for the small missile launcher and a reloading variant, each
 * serialized through ProtoBuf and XML with only the fields inherited from the user-controllable
 * gun builder.
 */
using ProtoBuf;
using VRage;
using VRage.Game;
using VRage.Game.ObjectBuilders.Definitions;
using VRage.ObjectBuilders;
using VRage.ModAPI;
using System.Xml.Serialization;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SmallMissileLauncher : MyObjectBuilder_UserControllableGun
    {
    }

    /// <summary>
    /// Deriving from the small launcher builder lets any code that accepts that builder also accept
    /// this one.
    /// </summary>
    [ProtoContract]
    [MyObjectBuilderDefinition]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SmallMissileLauncherReload : MyObjectBuilder_SmallMissileLauncher
    {
    }
}
