/*
 * Declares a survival-buff object builder that adds no fields, so it serializes only inherited
 * data.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_OxygenConsumptionRateBuff : MyObjectBuilder_SurvivalBuffBase
    { }
}
