// Engine stand-in: a saved world: the session settings, the session components, the entities (grids with their blocks) and each identity's GPS points.
using System.Collections.Generic;
using System.Xml.Serialization;
using VRage.ObjectBuilders;
using VRage.Serialization;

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

        public SerializableDictionary<long, List<Sandbox.Game.Screens.Helpers.MyGps>> Gps = new SerializableDictionary<long, List<Sandbox.Game.Screens.Helpers.MyGps>>();
    }
}
