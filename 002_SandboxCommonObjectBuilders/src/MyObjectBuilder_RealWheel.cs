/*
 * Object builder for a real wheel, reusing the motor rotor builder and adding no fields.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.ObjectBuilders;
using VRage.Serialization;
using VRage.ObjectBuilders.Definitions.Equipment;
using VRage.ObjectBuilders.ComponentSystem;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(), XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_RealWheel : MyObjectBuilder_MotorRotor
    {
    }
}
