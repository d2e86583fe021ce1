// Engine stand-in: a texture that LCD panels may show: its file and the id of its name.
using VRage.Game;
using VRage.Game.Definitions;

namespace Sandbox.Definitions
{
    [MyDefinitionType(typeof(MyObjectBuilder_LCDTextureDefinition))]
    public partial class MyLCDTextureDefinition : MyDefinitionBase
    {
        public string TexturePath;

        public string LocalizationId;

        protected override void Init(MyObjectBuilder_DefinitionBase builder)
        {
            base.Init(builder);
            var ob = (MyObjectBuilder_LCDTextureDefinition)builder;
            TexturePath = ob.TexturePath;
            LocalizationId = ob.LocalizationId;
        }
    }
}
