// Engine stand-in: the game's DLCs by app id; none is known offline until one is added.
using System.Collections.Generic;
using VRage.Utils;

namespace Sandbox.Game
{
    public static partial class MyDLCs
    {
        public static Dictionary<uint, MyDLC> DLCs { get; } = new Dictionary<uint, MyDLC>();

        public partial class MyDLC
        {
            public uint AppId { get; set; }
            public MyStringId DisplayName { get; set; }
            public string Badge { get; set; }
            public bool CanBuy { get; set; }
            public List<string> ServiceFilter { get; set; }
        }
    }
}
