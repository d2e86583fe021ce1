/*
 * Builds the DLC badge list shown on a badge wall and forwards game-logo drawing to the GUI layer.
 * GetBadges works in two passes. The first pass collects buyable DLCs that the current game
 * service may offer, each starting as NotOwned. The second pass asks the game service for the real
 * status of each badge.
 */
using System;
using System.Collections.Generic;
using Sandbox.Engine.Networking;
using Sandbox.Game;
using Sandbox.Game.Gui;
using Sandbox.Graphics.GUI;
using VRage;
using VRage.Game.ModAPI.Ingame;
using VRage.Library.Collections;
using VRageMath;
using System.Text;
using VRage.Game.Definitions;

namespace SpaceEngineers.Game.GUI
{
    public class MyBadgeHelper
    {
        public void DrawGameLogo(float transitionAlpha, Vector2 position, Vector2 badgesOffset)
        {
            // Passing the scale explicitly selects the four-parameter overload. With only three
            // arguments, the call would bind back to this same method.
            DrawGameLogo(transitionAlpha, position, badgesOffset, 1f);
        }

        public void DrawGameLogo(float transitionAlpha, Vector2 position, Vector2 badgesOffset, float scale = 1f)
        {
            MyGuiSandbox.DrawGameLogo(transitionAlpha, position, scale);
        }

        public static List<MyGuiControlDlcBadgeWall.MyBadge> GetBadges()
        {
            List<MyGuiControlDlcBadgeWall.MyBadge> badgeList = new List<MyGuiControlDlcBadgeWall.MyBadge>();

            string serviceName = MyGameService.Service.ServiceName;
            foreach (var dlc in MyDLCs.DLCs)
            {
                if (dlc.Value.CanBuy)
                {
                    // A null ServiceFilter makes the DLC available on every service. Otherwise the
                    // current service's name must be in the filter.
                    if (dlc.Value.ServiceFilter == null || dlc.Value.ServiceFilter.Contains(serviceName))
                    {
                        badgeList.Add(new MyGuiControlDlcBadgeWall.MyBadge()
                        {
                            Status = MyGuiControlDlcBadgeWall.MyBannerStatus.NotOwned,
                            Texture = dlc.Value.Badge,
                            DLCId = dlc.Value.AppId,
                            DisplayName = MyTexts.GetString(dlc.Value.DisplayName),
                            AchievementName = "",
                        });
                    }
                }
            }

            // The status is set after the whole list is built, so every badge goes through the
            // same checks.
            foreach (var badge in badgeList)
            {
                // When the game service is inactive, nothing can be queried and every badge is
                // reset to NotOwned. A DLCId of 0 is never passed to IsDlcInstalled.
                if (MyGameService.IsActive)
                {
                    if (badge.DLCId != 0 && MyGameService.IsDlcInstalled(badge.DLCId))
                    {
                        badge.Status = MyGuiControlDlcBadgeWall.MyBannerStatus.InstalledAndEnabled;
                    }
                    else if (!string.IsNullOrEmpty(badge.AchievementName) && MyGameService.GetAchievement(badge.AchievementName, null).IsUnlocked)
                    {
                        badge.Status = MyGuiControlDlcBadgeWall.MyBannerStatus.InstalledAndEnabled;
                    }
                    else
                        badge.Status = MyGuiControlDlcBadgeWall.MyBannerStatus.Active;
                }
                else
                    badge.Status = MyGuiControlDlcBadgeWall.MyBannerStatus.NotOwned;
            }

            return badgeList;
        }
    }
}
