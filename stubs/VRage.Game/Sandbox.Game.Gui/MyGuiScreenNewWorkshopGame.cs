// Engine stand-in: the workshop worlds screen and its list of subscribed worlds; offline none is subscribed.
using System;
using System.Collections.Generic;
using Sandbox.Graphics.GUI;
using VRage.GameServices;

namespace Sandbox.Game.Gui
{
    public partial class MyGuiScreenNewWorkshopGame : MyGuiScreenBase
    {
        public MyGuiScreenNewWorkshopGame(bool displayTabScenario, bool displayTabWorkshop, bool displayTabCustom) { }

        public override string GetFriendlyName() => "MyGuiScreenNewWorkshopGame";

        public partial class LoadListResult : IMyAsyncResult
        {
            public LoadListResult(bool crossPlatformOnly) { }

            public List<MyWorkshopItem> SubscribedWorlds { get; set; }
        }

        public partial class MyWorkshopItemComparer : IComparer<MyWorkshopItem>
        {
            private readonly Func<MyWorkshopItem, MyWorkshopItem, int> m_comparator;

            public MyWorkshopItemComparer(Func<MyWorkshopItem, MyWorkshopItem, int> comparator) => m_comparator = comparator;

            public int Compare(MyWorkshopItem x, MyWorkshopItem y) => m_comparator(x, y);
        }
    }
}
