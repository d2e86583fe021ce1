// Engine stand-in: the textures a skin puts in place of a model's own.
using System.Collections.Generic;

namespace VRage.Game.Components
{
    public partial class MyRenderComponentBase
    {
        public Dictionary<string, string> TextureChanges { get; set; }
    }
}
