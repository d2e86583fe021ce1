// Engine stand-in: the builder of a container type: the items that fill a cargo container of the type.
using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_ContainerTypeDefinition : MyObjectBuilder_DefinitionBase
    {
        [ProtoContract]
        public class ContainerTypeItem
        {
            [ProtoMember(1)] public SerializableDefinitionId Id;
            [ProtoMember(2)] public float Amount = 1f;
        }

        [ProtoMember(1)] public ContainerTypeItem[] Items = new ContainerTypeItem[0];
    }
}
