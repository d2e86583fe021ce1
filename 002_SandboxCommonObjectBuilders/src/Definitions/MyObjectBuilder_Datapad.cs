/*
 * Serializable builder for a datapad item that stores a name and a text payload, each clipped to a
 * fixed character limit whenever it is assigned. Stacking needs the base type, subtype and flag
 * checks to pass and both strings to match exactly, so datapads with different text never merge.
 * Splitting a stack returns a clone of this builder.
 */
using System.Runtime.CompilerServices;
using VRage.Game;
using VRage.Network;
using VRage.ObjectBuilders;
using VRage.Serialization;
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    [MyObjectBuilderDefinition(null, null)]
    public class MyObjectBuilder_Datapad : MyObjectBuilder_PhysicalObject
    {
        /// <summary>
        /// Maximum stored length of Name; for example, a 300-character value keeps only its first
        /// 250 characters.
        /// </summary>
        public static readonly int NAME_CHAR_LIMIT = 250;

        /// <summary>
        /// Maximum stored length of Data; longer input is cut to the first 1000 characters.
        /// </summary>
        public static readonly int DATA_CHAR_LIMIT = 1000;

        /// <summary>
        /// Starts empty so the getter returns a non-null string before any value is assigned.
        /// </summary>
        private string m_name = string.Empty;

        private string m_data = string.Empty;

        [ProtoMember(1)]
        public string Name
        {
            get
            {
                return m_name;
            }
            // Clipping happens in the setter, so every path that assigns a value, deserialization
            // included, ends with at most NAME_CHAR_LIMIT characters.
            set
            {
                _ = m_name;
                m_name = value;
                if (m_name.Length > NAME_CHAR_LIMIT) m_name = m_name.Substring(0, NAME_CHAR_LIMIT);
            }
        }

        [ProtoMember(3)]
        public string Data
        {
            get
            {
                return m_data;
            }
            // Works like the Name setter but uses DATA_CHAR_LIMIT, so stored text never exceeds
            // 1000 characters.
            set
            {
                _ = m_data;
                m_data = value;
                if (m_data.Length > DATA_CHAR_LIMIT)
                {
                    _ = m_data.Length;
                    m_data = m_data.Substring(0, DATA_CHAR_LIMIT);
                }
            }
        }

        /// <summary>
        /// Two datapads stack only if they share type, subtype and flags and their names and data
        /// are equal by ordinal string comparison.
        /// </summary>
        public override bool CanStack(MyObjectBuilder_PhysicalObject a)
        {
            if (CanStack(a.TypeId, a.SubtypeId, a.Flags))
            {
                // A builder that is not a datapad gives null here and fails the check below.
                MyObjectBuilder_Datapad myObjectBuilder_Datapad = a as MyObjectBuilder_Datapad;
                MyObjectBuilder_Datapad myObjectBuilder_Datapad2 = myObjectBuilder_Datapad;
                if (myObjectBuilder_Datapad != null && Data == myObjectBuilder_Datapad2.Data && Name == myObjectBuilder_Datapad2.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The split-off stack is a clone of this builder, so it carries the same name and data.
        /// </summary>
        public override MyObjectBuilder_PhysicalObject GetInstanceOnStackSplit()
        {
            return (MyObjectBuilder_PhysicalObject)Clone();
        }
    }
}
