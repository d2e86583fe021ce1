// Engine stand-in: game analytics; offline there is no analytics service.
using VRage.Utils;

namespace Sandbox.Engine.Analytics
{
    public partial class MySpaceAnalytics
    {
        public static MySpaceAnalytics Instance { get; }

        public void ReportBannerClick(MyStringId caption, uint packageId) { }
    }
}
