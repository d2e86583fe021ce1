// Engine stand-in: the game's DLCs by app id; none is known offline until one is added.
using System.Collections.Generic;
using System.Linq;
using VRage;
using VRage.Utils;

namespace Sandbox.Game
{
    public static partial class MyDLCs
    {
        public static Dictionary<uint, MyDLC> DLCs { get; } = new Dictionary<uint, MyDLC>();

        public static MyDLC GetDLC(string name) => DLCs.Values.FirstOrDefault(dlc => dlc.Name == name);

        public static string GetRequiredDLCStoreHint(uint dlcId) => DLCs.TryGetValue(dlcId, out MyDLC dlc) ? MyTexts.GetString(dlc.DisplayName) : null;

        public partial class MyDLC
        {
            public uint AppId { get; set; }
            public string Name { get; set; }
            public MyStringId DisplayName { get; set; }
            public string Badge { get; set; }
            public bool CanBuy { get; set; }
            public List<string> ServiceFilter { get; set; }
        }
    }
}
