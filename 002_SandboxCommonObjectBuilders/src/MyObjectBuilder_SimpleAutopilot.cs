/*
 * Describes the saved state of the simple autopilot, which adds no fields to
 * MyObjectBuilder_AutopilotBase. Its four nested accessor classes, each built on a
 * MyObjectBuilder_Base class, take this class as owner, and InstanceActivator makes blank
 * instances through either IActivator interface.
 */
using ProtoBuf;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_SimpleAutopilot : MyObjectBuilder_AutopilotBase
    {
        /// <summary>
        /// Only MyObjectBuilder_Base accessors appear here. Each string-hash and string pair is
        /// told apart solely by the base class it extends.
        /// </summary>
        protected new class BaseStringHashAccessor1 : MyObjectBuilder_Base.__ncddd9abc194279ae0d32676b, VRage.Network.IMemberAccessor<MyObjectBuilder_SimpleAutopilot, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor1 : MyObjectBuilder_Base.__n6cda8173ecb3abe08d28a167, VRage.Network.IMemberAccessor<MyObjectBuilder_SimpleAutopilot, string>
        {
        }
        protected new class BaseStringHashAccessor2 : MyObjectBuilder_Base.__nf3feebe741fb66178289452c, VRage.Network.IMemberAccessor<MyObjectBuilder_SimpleAutopilot, VRage.Utils.MyStringHash>
        {
        }
        protected new class BaseStringAccessor2 : MyObjectBuilder_Base.__n492b0a59f4b7b68b9d2eed03, VRage.Network.IMemberAccessor<MyObjectBuilder_SimpleAutopilot, string>
        {
        }

        class InstanceActivator : VRage.Network.IActivator, VRage.Network.IActivator<MyObjectBuilder_SimpleAutopilot>
        {
            object VRage.Network.IActivator.CreateInstance()
            {
                return new MyObjectBuilder_SimpleAutopilot();
            }

            MyObjectBuilder_SimpleAutopilot VRage.Network.IActivator<MyObjectBuilder_SimpleAutopilot>.CreateInstance()
            {
                return new MyObjectBuilder_SimpleAutopilot();
            }
        }

    }
}
