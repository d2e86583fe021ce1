// Engine stand-in: the block's look (visual refresh, emissive parts), its display name and whether it is built.
using System;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Entities
{
    public partial class MyCubeBlock
    {
        public static class m_emissiveNames
        {
            public static readonly MyStringHash Working = MyStringHash.GetOrCompute("Working");
            public static readonly MyStringHash Disabled = MyStringHash.GetOrCompute("Disabled");
            public static readonly MyStringHash Damaged = MyStringHash.GetOrCompute("Damaged");
            public static readonly MyStringHash Warning = MyStringHash.GetOrCompute("Warning");
            public static readonly MyStringHash Alternative = MyStringHash.GetOrCompute("Alternative");
        }

        public event Action<MyCubeBlock> OnBlockUpdateVisual;

        public string DefinitionDisplayNameText => BlockDefinition?.DisplayNameText;

        public bool IsBuilt => SlimBlock?.ComponentStack.IsBuilt ?? true;

        public void UpdateVisual() => OnBlockUpdateVisual?.Invoke(this);
    }
}
