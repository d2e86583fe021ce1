// Engine stand-in: the builder of a texture that LCD panels may show.
using ProtoBuf;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    [ProtoContract]
    [MyObjectBuilderDefinition]
    public class MyObjectBuilder_LCDTextureDefinition : MyObjectBuilder_DefinitionBase
    {
        [ProtoMember(1)] public string TexturePath;
        [ProtoMember(2)] public string LocalizationId;
    }
}
