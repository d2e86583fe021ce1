/*
 * Lets a player use a billboard block either to receive a GPS marker for a friendly faction's
 * station or to open the block's control panel. Use first checks that the block runs the advert
 * script on a surface and that its owning faction has a nearby station. Failing that, or when a
 * cached pick shows no friendly factions, it falls back to the terminal. Otherwise the GPS is
 * created directly on the server, or a client asks the server through RequestCreateStationGps,
 * which repeats the checks. CreateStationGps reuses the client's cached faction and station ids
 * when still valid, else asks the faction collection to select a station. If the player already
 * holds that GPS, a notification is sent to their client instead of a duplicate. GetActionInfo
 * applies the same advert and station checks to choose between the billboard hint and the terminal
 * hint.
 */
using System;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Utils;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components.Interfaces;
using VRage.Game.Entity;
using VRage.Game.Entity.UseObject;
using VRage.Game.ModAPI;
using VRage.Input;
using VRage.ModAPI;
using VRage.Network;
using VRageMath;
using VRageRender.Import;

namespace SpaceEngineers.Game.Entities.UseObjects
{
    /// <summary>
    /// Use object on a billboard that hands out a faction station GPS or opens the terminal.
    /// </summary>
    [MyUseObject("billboard")]
    [StaticEventOwner]
    public class MyUseObjectBillboard : MyUseObjectBase
    {
        /// <summary>
        /// Compared against each text surface's Script to decide whether the block behaves as an
        /// advert billboard.
        /// </summary>
        private const string ADVERT_SCRIPT_ID = "TSS_FactionStationAdvert";

        /// <summary>
        /// Use dispatches by comparing its argument to these two properties, so changing them
        /// changes which input triggers the GPS and which opens the terminal.
        /// </summary>
        public override UseActionEnum PrimaryAction { get { return UseActionEnum.Manipulate; } }
        public override UseActionEnum SecondaryAction { get { return UseActionEnum.OpenTerminal; } }
        public override bool ShowOverlay { get { return false; } }

        public MyUseObjectBillboard(IMyEntity owner, string dummyName, MyModelDummy dummyData, uint key)
            : base(owner, dummyData)
        {
        }

        /// <summary>
        /// Only characters using a functional block get any response; any other user or owner type
        /// returns silently.
        /// </summary>
        public override void Use(UseActionEnum actionEnum, IMyEntity user)
        {
            var character = user as MyCharacter;
            if (character == null)
                return;

            var block = Owner as MyFunctionalBlock;
            if (block == null)
                return;

            long identityId = character.ControllerInfo.ControllingIdentityId;
            var relation = block.GetUserRelationToOwner(identityId);

            // Each early fallback in this branch opens the terminal, which still does its own
            // access check.
            if (actionEnum == PrimaryAction)
            {
                // Both conditions must hold to hand out a GPS: a surface running the advert
                // script, and an owner faction with a station found by IsFactionStation.
                if (!HasAdvertScript(block) || !IsFactionStation(block))
                {
                    ShowTerminal(block, character, relation);
                    return;
                }

                MyFactionCollection.MySelectedStationInfo cachedInfo;
                // A cache miss does not block the GPS path; only a cached entry that reports no
                // friendly factions sends the user to the terminal instead.
                if (MySession.Static.Factions.TryGetCachedFriendlyStation(block.EntityId, out cachedInfo)
                    && !cachedInfo.HasFriendlyFactions)
                {
                    ShowTerminal(block, character, relation);
                    return;
                }

                bool anyoneCanUse = false;
                IMyAccessAnyoneCanUse accessComponent;

                if (((IMyComponentContainer)block.Components).TryGet(out accessComponent))
                    anyoneCanUse = accessComponent.AnyoneCanUse;

                // Friendly relation, the block's AnyoneCanUse setting, or the admin UseTerminals
                // flag each grant access.
                bool hasAccess = relation.IsFriendly()
                              || anyoneCanUse
                              || MySession.Static.AdminSettings.HasFlag(AdminSettingsEnum.UseTerminals);

                if (!hasAccess)
                {
                    MyHud.Notifications.Add(MyNotificationSingletons.TSS_InsufficientAccess_AdvertButton);
                    return;
                }

                // A block that is not working gives no GPS and no notification.
                if (!block.IsWorking)
                    return;

                // On a cache miss the out value carries no faction or station, so both ids become
                // 0, which CreateStationGps treats as no cached pick and selects a station itself.
                long cachedFactionId = cachedInfo.Faction?.FactionId ?? 0;
                long cachedStationId = cachedInfo.Station?.Id ?? 0;

                // The server, including a host player, creates the GPS immediately; a client only
                // sends the ids and the block id, and its own identity is resolved on the server
                // from the sender.
                if (Sync.IsServer)
                {
                    CreateStationGps(block, identityId, cachedFactionId, cachedStationId);
                }
                else
                {
                    MyMultiplayer.RaiseStaticEvent(
                        s => (Action<long, long, long>)RequestCreateStationGps,
                        block.EntityId, cachedFactionId, cachedStationId);
                }
            }
            else if (actionEnum == SecondaryAction)
            {
                ShowTerminal(block, character, relation);
            }
        }

        /// <summary>
        /// The terminal needs a friendly relation or the admin UseTerminals flag; AnyoneCanUse is
        /// not considered here.
        /// </summary>
        private static void ShowTerminal(MyFunctionalBlock block, MyCharacter character, MyRelationsBetweenPlayerAndBlock relation)
        {
            bool hasTerminalAccess = relation.IsFriendly()
                                  || MySession.Static.AdminSettings.HasFlag(AdminSettingsEnum.UseTerminals);

            if (!hasTerminalAccess)
            {
                // The denial notice is shown only on the machine whose human controls the
                // character, so other machines add no HUD message.
                if (character.ControllerInfo.IsLocallyHumanControlled())
                    MyHud.Notifications.Add(MyNotificationSingletons.TSS_InsufficientAccess_AdvertButton);
                return;
            }

            MyGuiScreenTerminal.Show(MyTerminalPageEnum.ControlPanel, character, block);
        }

        /// <summary>
        /// Looks up the faction of the block's owner and asks it for its nearest station to the
        /// grid position, passing 250000 as the limit; no owner faction means false.
        /// </summary>
        private static bool IsFactionStation(MyCubeBlock block)
        {
            var ownerFaction = MySession.Static.Factions.TryGetPlayerFaction(block.OwnerId) as MyFaction;
            if (ownerFaction == null)
                return false;

            IMyFactionStation station;
            return ownerFaction.TryGetNearestStation(block.CubeGrid.PositionComp.GetPosition(), 250000, out station);
        }

        /// <summary>
        /// Blocks without text surfaces, or with zero surfaces, return false; null surfaces are
        /// skipped and the first surface whose Script matches returns true.
        /// </summary>
        private static bool HasAdvertScript(MyFunctionalBlock block)
        {
            var provider = block as Sandbox.ModAPI.Ingame.IMyTextSurfaceProvider;
            if (provider == null)
                return false;
            for (int i = 0; i < provider.SurfaceCount; i++)
            {
                if (provider.GetSurface(i)?.Script == ADVERT_SCRIPT_ID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on the server for a client's request and repeats the checks against the server's
        /// own state, since the block may have changed or been removed since the client sent it.
        /// </summary>
        [Reliable, Server]
        private static void RequestCreateStationGps(long blockEntityId, long cachedFactionId, long cachedStationId)
        {
            // The identity comes from the event sender, not from a parameter; 0 means the sender
            // has no identity and the request is dropped.
            long playerIdentityId = MySession.Static.Players.TryGetIdentityId(MyEventContext.Current.Sender.Value);
            if (playerIdentityId == 0)
                return;

            MyEntity entity;
            if (!MyEntities.TryGetEntityById(blockEntityId, out entity))
                return;

            var block = entity as MyFunctionalBlock;
            if (block == null)
                return;

            if (!block.IsWorking)
                return;

            if (!HasAdvertScript(block))
                return;

            if (!IsFactionStation(block))
                return;

            bool anyoneCanUse = false;
            IMyAccessAnyoneCanUse accessComponent;

            if (((IMyComponentContainer)block.Components).TryGet(out accessComponent))
                anyoneCanUse = accessComponent.AnyoneCanUse;

            // Access here is a friendly relation or AnyoneCanUse on the block.
            bool hasRelation = block.GetUserRelationToOwner(playerIdentityId).IsFriendly()
                            || anyoneCanUse;

            if (!hasRelation)
                return;

            CreateStationGps(block, playerIdentityId, cachedFactionId, cachedStationId);
        }

        private static void CreateStationGps(MyFunctionalBlock block, long identityId, long cachedFactionId, long cachedStationId)
        {
            var ownerFaction = MySession.Static.Factions.TryGetPlayerFaction(block.OwnerId) as MyFaction;
            if (ownerFaction == null)
                return;

            MyFaction targetFaction = null;
            IMyFactionStation targetStation = null;

            // A cached pick is used only if both ids are non-zero, the faction still exists, is at
            // Friends with the owner faction, and still has a station with that id; any failure
            // leaves targetFaction null so a fresh selection follows.
            if (cachedFactionId != 0 && cachedStationId != 0)
            {
                var cachedFaction = MySession.Static.Factions.TryGetFactionById(cachedFactionId) as MyFaction;
                if (cachedFaction != null
                    && MySession.Static.Factions.GetRelationBetweenFactions(ownerFaction.FactionId, cachedFaction.FactionId).Item1 == MyRelationsBetweenFactions.Friends)
                {
                    var station = cachedFaction.GetStationById(cachedStationId);
                    if (station != null)
                    {
                        targetFaction = cachedFaction;
                        targetStation = station;
                    }
                }
            }

            if (targetFaction == null)
            {
                // The advert cycle time falls back to 6 when the economy component or its
                // definition is missing, and is converted to milliseconds before selection.
                int cycleTimeMs = MyFactionCollection.CycleTimeToMs(
                    MySession.Static.GetComponent<MySessionComponentEconomy>()?.EconomyDefinition?.AdvertCycleTime ?? 6);

                var result = MySession.Static.Factions.GetOrSelectFriendlyStation(
                    block.EntityId, ownerFaction, block.CubeGrid.PositionComp.GetPosition(), cycleTimeMs);

                // If no friendly faction or station can be selected, no GPS is created and the
                // player is not notified.
                if (!result.HasFriendlyFactions || result.Faction == null || result.Station == null)
                    return;

                targetFaction = result.Faction;
                targetStation = result.Station;
            }

            // For example, tag "ABC" and station name "Outpost" give "ABC.Outpost", used for both
            // the name and the display name.
            string stationTag = targetFaction.Tag + "." + targetStation.Name;

            MyGps gps = new MyGps
            {
                Name              = stationTag,
                DisplayName       = stationTag,
                Coords            = targetStation.Position,
                ShowOnHud         = true,
                GPSColor          = Color.DarkOrange,
                DiscardAt         = null
            };
            // The hash must be computed after the fields are set, because GetGps uses it to find
            // an existing copy of the same marker.
            gps.UpdateHash();

            // Player already has this GPS
            var existingGps = MySession.Static.Gpss.GetGps(identityId, gps.Hash);
            if (existingGps != null)
            {
                // do NOT remove the existing one; do NOT add a duplicate
                MyPlayer.PlayerId playerId;
                // The notification is sent only when the identity maps to a player, and goes to
                // that player's endpoint alone.
                if (MySession.Static.Players.TryGetPlayerId(identityId, out playerId))
                {
                    MyMultiplayer.RaiseStaticEvent(
                        s => (Action)ShowAlreadyCollectedNotification,
                        new EndpointId(playerId.SteamId));
                }
                return;
            }

            MySession.Static.Gpss.SendAddGpsRequest(identityId, ref gps, 0, true);
        }

        /// <summary>
        /// Runs on the receiving client and only adds the HUD message.
        /// </summary>
        [Reliable, Client]
        private static void ShowAlreadyCollectedNotification()
        {

            MyHud.Notifications.Add(new MyHudNotification(
                MySpaceTexts.TSS_FactionStationAdvert_AlreadyCollected, 2500,
                font: MyFontEnum.Blue, level: MyNotificationLevel.Normal));

        }

        /// <summary>
        /// Builds the interaction hint shown to the player for each action.
        /// </summary>
        public override MyActionDescription GetActionInfo(UseActionEnum actionEnum)
        {
            switch (actionEnum)
            {
                // Shows the billboard hint when the block passes the advert and station checks and
                // the cache is missing or has friendly factions, matching when Use tries the GPS
                // path; access and whether the block works are not checked here. Otherwise falls
                // through to the terminal hint.
                case UseActionEnum.Manipulate:
                    var block = Owner as MyFunctionalBlock;
                    if (block != null && HasAdvertScript(block) && IsFactionStation(block))
                    {
                        MyFactionCollection.MySelectedStationInfo info;
                        if (!MySession.Static.Factions.TryGetCachedFriendlyStation(block.EntityId, out info)
                            || info.HasFriendlyFactions)
                        {
                            return new MyActionDescription
                            {
                                Text                = MySpaceTexts.NotificationHintPressToUseBillboard,
                                FormatParams        = new object[] { "[" + MyInput.Static.GetGameControl(MyControlsSpace.USE) + "]" },
                                IsTextControlHint   = true,
                                JoystickFormatParams = new object[] { MyControllerHelper.GetCodeForControl(MySpaceBindingCreator.CX_CHARACTER, MyControlsSpace.USE) },
                                ShowForGamepad      = true
                            };
                        }
                    }
                    // Prefers the cube block's definition display name and falls back to the
                    // entity's display name.
                    string displayName = (Owner as MyCubeBlock)?.DefinitionDisplayNameText
                                      ?? ((MyEntity)Owner).DisplayNameText;
                    return new MyActionDescription
                    {
                        Text                = MySpaceTexts.NotificationHintPressToOpenTerminal,
                        FormatParams        = new object[] { "[" + MyInput.Static.GetGameControl(MyControlsSpace.TERMINAL) + "]", displayName },
                        IsTextControlHint   = true,
                        JoystickText        = MySpaceTexts.NotificationHintJoystickPressToOpenControlPanel,
                        JoystickFormatParams = new object[] { displayName },
                        ShowForGamepad      = true
                    };

                case UseActionEnum.OpenTerminal:
                    string terminalName = (Owner as MyCubeBlock)?.DefinitionDisplayNameText
                                       ?? ((MyEntity)Owner).DisplayNameText;
                    return new MyActionDescription
                    {
                        Text                = MySpaceTexts.NotificationHintPressToOpenTerminal,
                        FormatParams        = new object[] { "[" + MyInput.Static.GetGameControl(MyControlsSpace.TERMINAL) + "]", terminalName },
                        IsTextControlHint   = true,
                        JoystickText        = MySpaceTexts.NotificationHintJoystickPressToOpenControlPanel,
                        JoystickFormatParams = new object[] { terminalName },
                        ShowForGamepad      = true
                    };

                // Any other action gets an empty description.
                default:
                    return new MyActionDescription();
            }
        }
    }
}
