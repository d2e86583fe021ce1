/*
 * Serializable builder for an extended piston that adds no fields to MyObjectBuilder_PistonBase.
 * It declares fourteen nested accessor classes: seven derive from nested types of
 * MyObjectBuilder_PistonBase and seven from nested types of
 * MyObjectBuilder_MechanicalConnectionBlock. Each one also declares IMemberAccessor with this
 * builder as the owner type, so each can be used wherever an accessor for this derived builder is
 * required.
 */
using System.Xml.Serialization;
using ProtoBuf;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
    [ProtoContract]
    [MyObjectBuilderDefinition(null, null)]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_ExtendedPistonBase : MyObjectBuilder_PistonBase
    {
        /// <summary>
        /// Each of these class bodies is empty, so whatever members a class has come from the base
        /// nested type it derives from. The value type argument differs per class, in order: float,
        /// float?, float?, bool, float, float?, float?.
        /// </summary>
        protected class PistonBaseAccessor1 : MyObjectBuilder_PistonBase.eyi, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, float>
        {
        }

        protected class PistonBaseAccessor2 : MyObjectBuilder_PistonBase.eyj, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, float?>
        {
        }

        protected class PistonBaseAccessor3 : MyObjectBuilder_PistonBase.eyk, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, float?>
        {
        }

        protected class PistonBaseAccessor4 : MyObjectBuilder_PistonBase.eyl, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, bool>
        {
        }

        protected class PistonBaseAccessor5 : MyObjectBuilder_PistonBase.eym, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, float>
        {
        }

        protected class PistonBaseAccessor6 : MyObjectBuilder_PistonBase.eyn, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, float?>
        {
        }

        protected class PistonBaseAccessor7 : MyObjectBuilder_PistonBase.eyo, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, float?>
        {
        }

        /// <summary>
        /// The same scheme is used for types nested in MyObjectBuilder_MechanicalConnectionBlock.
        /// Here the value types are, in order: MyPositionAndOrientation?, float, bool, long?, bool,
        /// bool, float?.
        /// </summary>
        protected class MechanicalConnectionAccessor1 : MyObjectBuilder_MechanicalConnectionBlock.dqi, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, VRage.MyPositionAndOrientation?>
        {
        }

        protected class MechanicalConnectionAccessor2 : MyObjectBuilder_MechanicalConnectionBlock.dqj, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, float>
        {
        }

        protected class MechanicalConnectionAccessor3 : MyObjectBuilder_MechanicalConnectionBlock.dqk, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, bool>
        {
        }

        protected class MechanicalConnectionAccessor4 : MyObjectBuilder_MechanicalConnectionBlock.dql, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, long?>
        {
        }

        protected class MechanicalConnectionAccessor5 : MyObjectBuilder_MechanicalConnectionBlock.dqm, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, bool>
        {
        }

        protected class MechanicalConnectionAccessor6 : MyObjectBuilder_MechanicalConnectionBlock.dqn, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, bool>
        {
        }

        protected class MechanicalConnectionAccessor7 : MyObjectBuilder_MechanicalConnectionBlock.dqo, IMemberAccessor<MyObjectBuilder_ExtendedPistonBase, float?>
        {
        }
    }
}
