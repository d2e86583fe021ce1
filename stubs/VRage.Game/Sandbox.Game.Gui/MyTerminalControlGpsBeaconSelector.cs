// Engine stand-in: a terminal list of the player's GPS points and the beacons in range, with the block's own positions.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using Sandbox.Graphics.GUI;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyTerminalControlGpsBeaconSelector<T> : MyTerminalControlListbox<T> where T : MyTerminalBlock
    {
        public MyTerminalControlGpsBeaconSelector(string id, MyStringId title, MyStringId tooltip, bool multiSelect = false, int listBoxHeight = 0)
            : base(id, title, tooltip, multiSelect, listBoxHeight) { }

        public bool HideBeaconsOfOwnGrid { get; set; }
        public bool SupportsMultipleSelections { get; set; }
        public bool ShowCustomPositionFirst { get; set; }
        public bool ShowAllBeacons { get; set; }
        public Func<T, long> GetSelectedBeaconEntityId { get; set; }
        public Func<T, int> GetSelectedGpsHash { get; set; }
        public Func<T, List<Tuple<string, object>>, List<Tuple<string, object>>> CustomPositions { get; set; }
        public Func<T, Tuple<string, object>> GetSelectedCustomPosition { get; set; }
        public Action<T, List<MyGuiControlListbox.Item>> ItemSelectionChanged { get; set; }
    }
}
