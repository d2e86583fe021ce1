// Engine stand-in: a saved world: the session settings, the session components and the entities (grids with their blocks).
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_World : MyObjectBuilder_Base
    {
        public MyObjectBuilder_SessionSettings Settings = new MyObjectBuilder_SessionSettings();

        [XmlArrayItem("Component")]
        public List<MyObjectBuilder_SessionComponent> SessionComponents = new List<MyObjectBuilder_SessionComponent>();

        [XmlArrayItem("Entity")]
        public List<MyObjectBuilder_EntityBase> SectorObjects = new List<MyObjectBuilder_EntityBase>();
    }
}
