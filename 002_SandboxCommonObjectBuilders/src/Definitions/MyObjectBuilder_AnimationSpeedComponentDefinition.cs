/*
 * Serializable definition for the animation speed component: a list of dependency entries, each
 * pairing a subpart subtype id, written as an XML attribute, with a float boost speed.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage.Game;
using VRage.ObjectBuilder;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders.Definitions
{
    [MyObjectBuilderDefinition]
    [ProtoContract]
    [XmlSerializerAssembly("SpaceEngineers.ObjectBuilders.XmlSerializers")]
    public class MyObjectBuilder_AnimationSpeedComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoContract]
        [System.Serializable]
        public class DependencyOb
        {
            /// <summary>
            /// Protobuf tags 25 and 35 are the wire keys; they must stay unchanged and unique in
            /// this class, or saved data will not map back to these fields.
            /// </summary>
            [ProtoMember(25), XmlAttribute]
            public string SubpartSubtypeId;

            [ProtoMember(35), XmlAttribute]
            public float BoostSpeed;
        }

        /// <summary>
        /// Starts as an empty list, so data with no Dependency elements loads as an empty list
        /// rather than null.
        /// </summary>
        [XmlArrayItem("Dependency")]
        [ProtoMember(5)]
        public List<DependencyOb> Dependencies = new List<DependencyOb>();

    }
}
