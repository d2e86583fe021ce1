// Engine stand-in: the builder bases of entity components and their container.
using System.Collections.Generic;
using VRage.Network;
using VRage.ObjectBuilders;

namespace VRage.Game.ObjectBuilders.ComponentSystem
{
    public abstract class MyObjectBuilder_ComponentBase : MyObjectBuilder_Base
    {
        public class __n41898e08d708e77ba91aba4b : IMemberAccessor<MyObjectBuilder_ComponentBase, bool> { }
    }

    public class MyObjectBuilder_ComponentContainer : MyObjectBuilder_Base
    {
        public class ComponentData
        {
            public string TypeId;

            public MyObjectBuilder_ComponentBase Component;
        }

        public List<ComponentData> Components = new List<ComponentData>();
    }
}
