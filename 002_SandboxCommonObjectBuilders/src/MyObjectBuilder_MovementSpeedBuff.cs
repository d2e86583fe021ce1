/*
 * Declares a survival buff object builder that has no serialized fields of its own and is
 * registered for protobuf, XML and object builder definitions through its attributes.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
using VRage.ObjectBuilders;
using VRage.Game;
using VRage.Network;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_MovementSpeedBuff : MyObjectBuilder_SurvivalBuffBase
    {
        /// <summary>
        /// The body is empty, so this accessor's member handling for Int32 values comes entirely
        /// from its inherited base.
        /// </summary>
        protected class IntMember_Accessor
            : MyObjectBuilder_SurvivalBuffBase.gvr,
              IMemberAccessor<MyObjectBuilder_MovementSpeedBuff, System.Int32>
        {
        }

        /// <summary>
        /// Same empty pattern as the Int32 accessor above, here typed for Single members.
        /// </summary>
        protected class FloatMember_Accessor
            : MyObjectBuilder_SurvivalBuffBase.gvs,
              IMemberAccessor<MyObjectBuilder_MovementSpeedBuff, System.Single>
        {
        }
    }
}
