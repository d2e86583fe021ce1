// Engine stand-in: the builders of the inventory component, flare and gas definitions that the game's definitions name.
using System.Collections.Generic;
using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_InventoryComponentDefinition : MyObjectBuilder_ComponentDefinitionBase
    {
        [ProtoContract]
        public class InventoryConstraintDefinition
        {
            [ProtoMember(1)] public string Description;
            [ProtoMember(2)] public string Icon;
            [ProtoMember(3)] public bool IsWhitelist = true;
            [ProtoMember(4)] public List<SerializableDefinitionId> Entries = new List<SerializableDefinitionId>();
        }
    }

    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_FlareDefinition : MyObjectBuilder_DefinitionBase
    {
    }

    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_GasProperties : MyObjectBuilder_DefinitionBase
    {
    }
}
