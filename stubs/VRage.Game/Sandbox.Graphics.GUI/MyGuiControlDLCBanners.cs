// Engine stand-in: the DLC banners of the main menu; a banner names its texts, image and store page.
using VRage.Utils;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlDLCBanners : MyGuiControlBase
    {
        public partial class MyBanner
        {
            public MyStringId CaptionLine1 { get; set; }
            public MyStringId CaptionLine2 { get; set; }
            public MyStringId Tooltip { get; set; }
            public string Image { get; set; }
            public string PackageURL { get; set; }
            public uint PackageID { get; set; }
            public string CustomData { get; set; }
        }
    }
}
