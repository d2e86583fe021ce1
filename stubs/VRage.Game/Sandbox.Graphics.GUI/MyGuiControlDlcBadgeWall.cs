// Engine stand-in: the wall of DLC badges; a badge shows a DLC and whether it is owned.
using System;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public partial class MyGuiControlDlcBadgeWall : MyGuiControlBase
    {
        public MyGuiControlDlcBadgeWall(Vector2 position, Vector2 size, float badgeSize, int maxBadges, bool vertical)
        {
            Position = position;
            Size = size;
        }

        public event Action<MyBadge> OnClick;

        public enum MyBannerStatus
        {
            NotOwned,
            Active,
            InstalledAndEnabled
        }

        public partial class MyBadge
        {
            public MyBannerStatus Status { get; set; }
            public string Texture { get; set; }
            public uint DLCId { get; set; }
            public string DisplayName { get; set; }
            public string AchievementName { get; set; }
        }
    }
}
