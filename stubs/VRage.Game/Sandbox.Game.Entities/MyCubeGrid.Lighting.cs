// Engine stand-in: raised when a grid becomes or stops being a preview.
using System;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeGrid
    {
        public event Action<bool> IsPreviewChanged;
    }
}
