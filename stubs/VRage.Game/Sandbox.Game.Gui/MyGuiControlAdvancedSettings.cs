// Engine stand-in: the advanced world settings of a screen; it keeps the settings it edits.
using System;
using Sandbox.Graphics.GUI;
using VRage.Game;
using VRage.Game.ObjectBuilders.Campaign;
using VRage.GameServices;
using VRageMath;

namespace Sandbox.Game.Gui
{
    public partial class MyGuiControlAdvancedSettings : MyGuiControlBase
    {
        public MyGuiControlAdvancedSettings(MyObjectBuilder_Campaign campaign, MyWorkshopItem workshopItem, ref MyObjectBuilder_SessionSettings settings, MyGameModeEnum gameMode,
            MyGuiControlParent parent, ref Vector2 currentPosition)
        {
            Settings = settings;
            GameMode = gameMode;
        }

        public MyObjectBuilder_SessionSettings Settings { get; }
        public MyGameModeEnum GameMode { get; private set; }
        public MyGuiControlSlider OptimalSpawnDistanceSlider { get; } = new MyGuiControlSlider();

        public event Action OnOnlineModeSelect;

        public void ChangeGameMode(MyGameModeEnum gameMode) => GameMode = gameMode;
    }
}
