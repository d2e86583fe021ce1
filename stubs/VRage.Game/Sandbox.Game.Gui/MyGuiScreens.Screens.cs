// Engine stand-in: screens the new game screens open: progress, mods, workshop tags and the intro video; offline they show nothing.
using System;
using System.Collections.Generic;
using System.Text;
using Sandbox.Graphics.GUI;
using VRage.Game;
using VRage.Utils;

namespace Sandbox.Game.Gui
{
    public partial class MyGuiScreenProgress : MyGuiScreenBase
    {
        public MyGuiScreenProgress(StringBuilder text, MyStringId? cancelText = null, bool isTopMostScreen = true, bool enableBackgroundFade = true) { }

        public override string GetFriendlyName() => "MyGuiScreenProgress";
    }

    public partial class MyGuiScreenMods : MyGuiScreenBase
    {
        public MyGuiScreenMods(List<MyObjectBuilder_Checkpoint.ModItem> modListToEdit) { }

        public override string GetFriendlyName() => "MyGuiScreenMods";
    }

    public partial class MyGuiScreenWorkshopTags : MyGuiScreenBase
    {
        public MyGuiScreenWorkshopTags(string typeTag, string[] categories, string[] tags, Action<MyGuiScreenMessageBox.ResultEnum, string[], string[]> callback) { }

        public override string GetFriendlyName() => "MyGuiScreenWorkshopTags";
    }

    public partial class MyGuiScreenIntroVideo : MyGuiScreenBase
    {
        public VRageMath.Vector4 OverlayColorMask { get; set; }

        public override string GetFriendlyName() => "MyGuiScreenIntroVideo";
    }
}
