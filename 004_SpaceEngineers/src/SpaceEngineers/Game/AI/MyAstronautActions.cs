/*
 * Behavior-tree actions for an astronaut bot. The bot picks an activity by weighted chance, finds
 * a free cockpit, a terminal block or a player nearby, walks there, and then sits, plays an emote
 * at the block, or greets the player. ChooseBehavior writes the choice and a "chosen" flag to the
 * per-tree blackboard, which IsBehaviorChosen and IsBehaviorChoice read; a finder that fails
 * resets the flag so the tree chooses again. Each finder sets AiTargetBase, which GotoUntilArrival
 * follows and the sit, emote and greet actions aim at and then unset. Used cockpits get an expiry
 * time in m_cockpitCooldowns; Post_SitInSeat writes it and each cockpit search prunes it.
 */
using System.Collections.Generic;
using Sandbox;
using Sandbox.Definitions;
using Sandbox.Game.AI;
using Sandbox.Game.AI.Actions;
using Sandbox.Game.AI.BehaviorTree;
using Sandbox.Game.AI.Pathfinding;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.World;
using VRage.Game;
using VRage.Game.AI;
using VRage.Game.Definitions.Animation;
using VRage.Game.Entity;
using VRage.Library.Utils;
using VRage.Utils;
using VRageMath;

namespace SpaceEngineers.Game.AI
{
    /// <summary>
    /// The attributes bind these actions to the "Astronaut" behavior and to MyAstronautLogic.
    /// Fields persist between ticks for one bot, so INIT, tick and POST handlers of the same action
    /// share their timers and flags.
    /// </summary>
    [MyBehaviorDescriptor("Astronaut")]
    [BehaviorActionImpl(typeof(MyAstronautLogic))]
    public class MyAstronautActions : MyHumanoidBotActions
    {
        /// <summary>
        /// ChooseBehavior writes these three names to the blackboard, and IsBehaviorChoice succeeds
        /// only when its behaviorName parameter equals the stored one exactly.
        /// </summary>
        internal const string BEHAVIOR_COCKPIT = "CockpitBehavior";
        private const string BEHAVIOR_BLOCK_SEARCH = "BlockSearchBehavior";
        private const string BEHAVIOR_PLAYER_GREETING = "PlayerGreetingBehavior";
        /// <summary>
        /// The cockpit target is moved forward by this fraction of the grid size; for a grid size
        /// of 2.5 it sits 1.25 in front of the block centre.
        /// </summary>
        private const float COCKPIT_APPROACH_OFFSET_RATIO = 0.5f;
        /// <summary>
        /// Used both as the radius of the destination sphere and as the distance threshold passed
        /// to the pathfinding reachability test.
        /// </summary>
        private const float REACHABILITY_THRESHOLD = 3f;
        /// <summary>
        /// Slack added to the arrival radius when navigation has stopped short; with radius 2 the
        /// bot still succeeds at 2.5.
        /// </summary>
        private const float ARRIVAL_TOLERANCE = 0.5f;
        /// <summary>
        /// Added to the current game play time to form an expiry stamp, so a used cockpit is
        /// skipped for one minute.
        /// </summary>
        private const int COCKPIT_COOLDOWN_MS = 60000;

        /// <summary>
        /// Blackboard keys; behaviorChosen says whether a choice is active, behaviorChoice holds
        /// the chosen name.
        /// </summary>
        internal static readonly MyStringId BB_BEHAVIOR_CHOSEN = MyStringId.GetOrCompute("behaviorChosen");
        internal static readonly MyStringId BB_BEHAVIOR_CHOICE = MyStringId.GetOrCompute("behaviorChoice");

        /// <summary>
        /// Start stamps and flags for the timed actions; each INIT resets its own pair, and the
        /// tick restarts the stamp when the animation or sitting actually begins.
        /// </summary>
        private MyTimeSpan m_sitStartTime;
        private MyTimeSpan m_emoteStartTime;
        private bool m_isPlayingEmote;
        private MyTimeSpan m_greetStartTime;
        private bool m_isGreetingPlayer;
        /// <summary>
        /// Cockpit picked by FindCockpitWithinDistance and used by SitInSeat; Post_SitInSeat reads
        /// it to set the cooldown, and ClearBehaviorChoiceInternal nulls it.
        /// </summary>
        private MyCockpit m_targetCockpit;
        /// <summary>
        /// Last picked name, used by ChooseBehavior to exclude a repeat when asked.
        /// </summary>
        private string m_lastBehaviorChoice;
        /// <summary>
        /// Reused for every reachability test so a scan over many blocks does not allocate a sphere
        /// per candidate.
        /// </summary>
        private MyDestinationSphere m_reusableSphere;
        /// <summary>
        /// Set when a cockpit search failed only because candidates were cooling down;
        /// ChooseBehavior consumes it once to skip the last choice.
        /// </summary>
        private bool m_forceDifferentBehavior;
        /// <summary>
        /// Null when the bot definition names no animation or the lookup fails; the emote and greet
        /// actions then finish at once.
        /// </summary>
        private readonly MyAnimationDefinition m_blockInteractionAnimationDef;
        private readonly MyAnimationDefinition m_playerGreetingAnimationDef;

        /// <summary>
        /// Scratch lists reused across calls; each finder clears them before filling.
        /// </summary>
        private readonly List<MyEntity> m_entityCache = new List<MyEntity>();
        private readonly List<MyCockpit> m_cockpitCache = new List<MyCockpit>();
        private readonly List<MyTerminalBlock> m_blockCache = new List<MyTerminalBlock>();
        /// <summary>
        /// Maps cockpit entity id to the game play millisecond at which its cooldown ends.
        /// </summary>
        private readonly Dictionary<long, int> m_cockpitCooldowns = new Dictionary<long, int>();
        /// <summary>
        /// Holds keys to remove, because a Dictionary cannot be modified while it is being
        /// enumerated.
        /// </summary>
        private readonly List<long> m_expiredCooldowns = new List<long>();

        /// <summary>
        /// A direct cast, so it throws if the bot logic is not a MyAstronautLogic.
        /// </summary>
        private MyAstronautLogic AstronautLogic
        {
            get { return (MyAstronautLogic)Bot.BotLogic; }
        }

        private MyPerTreeBotMemory Blackboard
        {
            get { return Bot.BotMemory.CurrentTreeBotMemory; }
        }

        /// <summary>
        /// Resolves the two animation definitions once. A null bot definition or an empty name
        /// leaves the field null; a name that does not resolve is logged and also left null.
        /// </summary>
        public MyAstronautActions(MyHumanoidBot bot)
            : base(bot)
        {
            MyHumanoidBotDefinition definition = bot.HumanoidDefinition;
            if (definition == null)
                return;

            if (definition.BlockInteractionAnimation != MyStringHash.NullOrEmpty)
            {
                m_blockInteractionAnimationDef = MyDefinitionManager.Static.TryGetAnimationDefinition(definition.BlockInteractionAnimation.String);
                if (m_blockInteractionAnimationDef == null)
                    MyLog.Default.WriteLine(string.Format("Animation definition '{0}' for BlockInteractionAnimation not found", definition.BlockInteractionAnimation));
            }

            if (definition.PlayerGreetingAnimation != MyStringHash.NullOrEmpty)
            {
                m_playerGreetingAnimationDef = MyDefinitionManager.Static.TryGetAnimationDefinition(definition.PlayerGreetingAnimation.String);
                if (m_playerGreetingAnimationDef == null)
                    MyLog.Default.WriteLine(string.Format("Animation definition '{0}' for PlayerGreetingAnimation not found", definition.PlayerGreetingAnimation));
            }
        }

        /// <summary>
        /// Turns on aiming along movement, starts a path only if a target exists, and sets walking
        /// pace.
        /// </summary>
        [MyBehaviorTreeAction("GotoUntilArrival", MyBehaviorTreeActionType.INIT)]
        protected void Init_GotoUntilArrival()
        {
            Bot.Navigation.AimWithMovement();
            if (AiTargetBase.HasTarget())
                AiTargetBase.GotoTarget();
            Bot.AgentEntity.Walk();
        }

        /// <summary>
        /// SUCCESS once within radius of the target. While navigating it fails if stuck, re-paths
        /// if the target point drifted, else keeps RUNNING. Once navigation has stopped it accepts
        /// radius plus tolerance and otherwise reports a failed goto.
        /// </summary>
        [MyBehaviorTreeAction("GotoUntilArrival")]
        protected MyBehaviorTreeState GotoUntilArrival([BTParam] float radius)
        {
            if (!AiTargetBase.HasTarget())
                return MyBehaviorTreeState.FAILURE;

            Vector3D botPosition = Bot.Player.Character.PositionComp.GetPosition();
            if (AiTargetBase.PositionIsNearTarget(botPosition, radius))
                return MyBehaviorTreeState.SUCCESS;

            if (Bot.Navigation.Navigating)
            {
                if (Bot.Navigation.Stuck)
                {
                    AiTargetBase.GotoFailed();
                    return MyBehaviorTreeState.FAILURE;
                }

                // Re-issuing the goto only when the target moved more than 0.1 keeps a moving
                // target followed without re-planning every tick.
                Vector3D targetPosition = AiTargetBase.GetTargetPosition(Bot.Navigation.PositionAndOrientation.Translation);
                if ((Bot.Navigation.TargetPoint - targetPosition).Length() > 0.1f)
                    AiTargetBase.GotoTarget();
                return MyBehaviorTreeState.RUNNING;
            }

            // Navigation has ended without the near-target test passing, so a small overshoot is
            // still accepted; at 0.6 beyond the radius this fails and reports GotoFailed.
            Vector3D finalTarget = AiTargetBase.GetTargetPosition(botPosition);
            if (Vector3D.Distance(botPosition, finalTarget) <= radius + ARRIVAL_TOLERANCE)
                return MyBehaviorTreeState.SUCCESS;

            AiTargetBase.GotoFailed();
            return MyBehaviorTreeState.FAILURE;
        }

        /// <summary>
        /// Runs however the action ends, so the bot never keeps walking after the tree leaves it.
        /// </summary>
        [MyBehaviorTreeAction("GotoUntilArrival", MyBehaviorTreeActionType.POST)]
        protected void Post_GotoUntilArrival()
        {
            Bot.Navigation.StopImmediate(true);
        }

        /// <summary>
        /// A bot already seated targets its own cockpit without the approach offset. Otherwise it
        /// gathers free, functional, unreserved, reachable cockpits within radius that are not
        /// cooling down. It picks randomly among those other than the last used one and falls back
        /// to the last used only when nothing else qualifies.
        /// </summary>
        [MyBehaviorTreeAction("FindCockpitWithinDistance", ReturnsRunning = false)]
        protected MyBehaviorTreeState FindCockpitWithinDistance([BTParam] float radius)
        {
            // Expired cooldowns are pruned first so their cockpits count as candidates in this
            // same scan.
            CleanExpiredCooldowns();

            MyCockpit currentCockpit = Bot.HumanoidEntity.Parent as MyCockpit;
            if (currentCockpit != null)
            {
                m_targetCockpit = currentCockpit;
                Vector3D currentPosition = currentCockpit.CubeGrid.GridIntegerToWorld(currentCockpit.Position);
                AiTargetBase.SetTargetPosition(currentPosition);
                return MyBehaviorTreeState.SUCCESS;
            }

            Vector3D botPosition = Bot.HumanoidEntity.PositionComp.GetPosition();
            // The box only narrows the query; the squared distance test then trims its corners to
            // a sphere without a square root.
            double radiusSquared = (double)radius * radius;
            BoundingBoxD searchBox = new BoundingBoxD(botPosition - radius, botPosition + radius);

            m_entityCache.Clear();
            m_cockpitCache.Clear();
            // Only entities the query treats as Static are gathered, and only cube grids among
            // them are scanned.
            MyGamePruningStructure.GetTopMostEntitiesInBox(ref searchBox, m_entityCache, MyEntityQueryType.Static);

            MyCockpit lastUsedCockpit = null;
            bool anyOnCooldown = false;

            foreach (MyEntity entity in m_entityCache)
            {
                MyCubeGrid grid = entity as MyCubeGrid;
                if (grid == null)
                    continue;

                foreach (MyCubeBlock block in grid.GetFatBlocks())
                {
                    MyCockpit cockpit = block as MyCockpit;
                    if (cockpit == null || cockpit.Pilot != null || !cockpit.IsFunctional)
                        continue;

                    if (MyAiTargetManager.Static != null && MyAiTargetManager.Static.IsEntityReserved(cockpit.EntityId))
                        continue;

                    // Noted separately so a failure caused only by cooldowns can force a different
                    // behavior next time.
                    if (m_cockpitCooldowns.ContainsKey(cockpit.EntityId))
                    {
                        anyOnCooldown = true;
                        continue;
                    }

                    Vector3D cockpitPosition = cockpit.CubeGrid.GridIntegerToWorld(cockpit.Position);
                    if (Vector3D.DistanceSquared(botPosition, cockpitPosition) > radiusSquared || !IsTargetReachable(cockpit, cockpitPosition))
                        continue;

                    // The last used cockpit is kept aside so a repeat happens only as a fallback.
                    if (cockpit.EntityId == AstronautLogic.LastUsedCockpitId)
                        lastUsedCockpit = cockpit;
                    else
                        m_cockpitCache.Add(cockpit);
                }
            }

            MyCockpit selectedCockpit = null;
            if (m_cockpitCache.Count > 0)
                selectedCockpit = m_cockpitCache[MyUtils.GetRandomInt(0, m_cockpitCache.Count)];
            else if (lastUsedCockpit != null)
                selectedCockpit = lastUsedCockpit;

            // Clearing the choice lets the tree pick again; with the force flag set, that next
            // pick skips the cockpit behavior.
            if (selectedCockpit == null)
            {
                if (anyOnCooldown)
                    m_forceDifferentBehavior = true;
                ClearBehaviorChoiceInternal();
                return MyBehaviorTreeState.FAILURE;
            }

            AstronautLogic.LastUsedCockpitId = selectedCockpit.EntityId;
            m_targetCockpit = selectedCockpit;

            Vector3D targetPosition = selectedCockpit.CubeGrid.GridIntegerToWorld(selectedCockpit.Position);
            targetPosition += selectedCockpit.WorldMatrix.Forward * (selectedCockpit.CubeGrid.GridSize * COCKPIT_APPROACH_OFFSET_RATIO);
            AiTargetBase.SetTargetPosition(targetPosition);
            return MyBehaviorTreeState.SUCCESS;
        }

        /// <summary>
        /// Cooldown values are expiry stamps, so an entry is removed once the current time reaches
        /// it. Keys are collected first and removed in a second pass.
        /// </summary>
        private void CleanExpiredCooldowns()
        {
            int now = MySandboxGame.TotalGamePlayTimeInMilliseconds;
            m_expiredCooldowns.Clear();
            foreach (KeyValuePair<long, int> cooldown in m_cockpitCooldowns)
            {
                if (now >= cooldown.Value)
                    m_expiredCooldowns.Add(cooldown.Key);
            }

            for (int i = 0; i < m_expiredCooldowns.Count; i++)
                m_cockpitCooldowns.Remove(m_expiredCooldowns[i]);
        }

        [MyBehaviorTreeAction("IsSitting", ReturnsRunning = false)]
        protected MyBehaviorTreeState IsSitting()
        {
            if (!(Bot.HumanoidEntity.Parent is MyCockpit))
                return MyBehaviorTreeState.FAILURE;
            return MyBehaviorTreeState.SUCCESS;
        }

        [MyBehaviorTreeAction("SitInSeat", MyBehaviorTreeActionType.INIT)]
        protected void Init_SitInSeat()
        {
            m_sitStartTime = MySandboxGame.Static.TotalTime;
        }

        /// <summary>
        /// Seated: durationMs 0 means stay seated and keep RUNNING; otherwise, after durationMs,
        /// the pilot is removed, the target unset and SUCCESS returned. Not seated: the target
        /// cockpit is checked and the bot is attached, and the next tick takes the seated branch.
        /// </summary>
        [MyBehaviorTreeAction("SitInSeat")]
        protected MyBehaviorTreeState SitInSeat([BTParam] int durationMs)
        {
            MyCockpit cockpit = Bot.HumanoidEntity.Parent as MyCockpit;
            if (cockpit != null)
            {
                if (durationMs == 0)
                    return MyBehaviorTreeState.RUNNING;

                if ((MySandboxGame.Static.TotalTime - m_sitStartTime).Milliseconds >= durationMs)
                {
                    cockpit.RemovePilot();
                    AiTargetBase.UnsetTarget();
                    return MyBehaviorTreeState.SUCCESS;
                }
                return MyBehaviorTreeState.RUNNING;
            }

            if (!AiTargetBase.HasTarget())
                return MyBehaviorTreeState.FAILURE;

            // Fails if the cockpit closed, broke or was taken by someone else during the walk.
            if (m_targetCockpit == null || m_targetCockpit.MarkedForClose || !m_targetCockpit.IsFunctional || m_targetCockpit.Pilot != null)
                return MyBehaviorTreeState.FAILURE;

            if (!m_targetCockpit.HasLineOfSightToDetector(Bot.HumanoidEntity.PositionComp.GetPosition()))
                return MyBehaviorTreeState.FAILURE;

            m_targetCockpit.AttachPilot(Bot.HumanoidEntity, MyRandom.Instance.Next(0, 1000000), true, false, false);
            // Restarting the stamp makes the duration count from attachment rather than from INIT.
            m_sitStartTime = MySandboxGame.Static.TotalTime;
            return MyBehaviorTreeState.RUNNING;
        }

        /// <summary>
        /// Sets the cooldown whether sitting succeeded or failed, as long as a cockpit was
        /// targeted; at game play time 120000 the cockpit is skipped until 180000.
        /// </summary>
        [MyBehaviorTreeAction("SitInSeat", MyBehaviorTreeActionType.POST)]
        protected void Post_SitInSeat()
        {
            if (m_targetCockpit != null)
                m_cockpitCooldowns[m_targetCockpit.EntityId] = MySandboxGame.TotalGamePlayTimeInMilliseconds + COCKPIT_COOLDOWN_MS;
            m_targetCockpit = null;
            AiTargetBase.UnsetTarget();
        }

        /// <summary>
        /// Fails when the bot has no cockpit parent, so it can double as a check.
        /// </summary>
        [MyBehaviorTreeAction("StandUp", ReturnsRunning = false)]
        protected MyBehaviorTreeState StandUp()
        {
            MyCockpit cockpit = Bot.HumanoidEntity.Parent as MyCockpit;
            if (cockpit == null)
                return MyBehaviorTreeState.FAILURE;

            cockpit.RemovePilot();
            return MyBehaviorTreeState.SUCCESS;
        }

        /// <summary>
        /// Lays the allowed weights end to end and rolls once. With weights 2, 3 and 5 and nothing
        /// excluded, the total is 10, block search starts at 2 and greeting at 5, so rolls 0-1 give
        /// cockpit, 2-4 block search and 5-9 greeting. A behavior with weight 0 has an empty range
        /// and is never picked.
        /// </summary>
        [MyBehaviorTreeAction("ChooseBehavior", ReturnsRunning = false)]
        protected MyBehaviorTreeState ChooseBehavior([BTParam] int cockpitWeight, [BTParam] int blockSearchWeight, [BTParam] int greetingWeight, [BTParam] bool skipLastBehavior)
        {
            // The forced skip applies to this call only.
            if (m_forceDifferentBehavior)
            {
                skipLastBehavior = true;
                m_forceDifferentBehavior = false;
            }

            // Excluding a behavior drops its weight from the total, so the later ranges start
            // earlier; excluding block search with 2 and 5 gives a total of 7 and greeting from 2.
            string excluded = skipLastBehavior ? m_lastBehaviorChoice : null;
            int totalWeight = 0;
            int blockSearchStart = 0;
            int greetingStart = 0;

            if (excluded != BEHAVIOR_COCKPIT)
                totalWeight += cockpitWeight;

            if (excluded != BEHAVIOR_BLOCK_SEARCH)
            {
                blockSearchStart = totalWeight;
                totalWeight += blockSearchWeight;
            }

            if (excluded != BEHAVIOR_PLAYER_GREETING)
            {
                greetingStart = totalWeight;
                totalWeight += greetingWeight;
            }

            // FAILURE when every remaining weight is zero, including when the only nonzero weight
            // belongs to the excluded behavior.
            if (totalWeight <= 0)
                return MyBehaviorTreeState.FAILURE;

            int roll = MyUtils.GetRandomInt(0, totalWeight);
            string choice;
            // Ranges are tested from the highest start down, so each roll lands in exactly one
            // allowed range; an excluded behavior is skipped even if its start value still lies
            // below the roll.
            if (excluded != BEHAVIOR_PLAYER_GREETING && roll >= greetingStart)
                choice = BEHAVIOR_PLAYER_GREETING;
            else if (excluded != BEHAVIOR_BLOCK_SEARCH && roll >= blockSearchStart)
                choice = BEHAVIOR_BLOCK_SEARCH;
            else
                choice = BEHAVIOR_COCKPIT;

            m_lastBehaviorChoice = choice;
            Blackboard.SaveToBlackboard(BB_BEHAVIOR_CHOICE, new MyBBMemoryString { StringValue = choice });
            Blackboard.SaveToBlackboard(BB_BEHAVIOR_CHOSEN, new MyBBMemoryBool { BoolValue = true });
            return MyBehaviorTreeState.SUCCESS;
        }

        /// <summary>
        /// A missing or null entry counts as "not chosen".
        /// </summary>
        [MyBehaviorTreeAction("IsBehaviorChosen", ReturnsRunning = false)]
        protected MyBehaviorTreeState IsBehaviorChosen()
        {
            MyBBMemoryBool chosen;
            if (Blackboard.TryGetFromBlackboard(BB_BEHAVIOR_CHOSEN, out chosen) && chosen != null)
                return chosen.BoolValue ? MyBehaviorTreeState.SUCCESS : MyBehaviorTreeState.FAILURE;
            return MyBehaviorTreeState.FAILURE;
        }

        /// <summary>
        /// FAILURE when no choice was ever stored, whatever name is asked for.
        /// </summary>
        [MyBehaviorTreeAction("IsBehaviorChoice", ReturnsRunning = false)]
        protected MyBehaviorTreeState IsBehaviorChoice([BTParam] string behaviorName)
        {
            MyBBMemoryString choice;
            if (Blackboard.TryGetFromBlackboard(BB_BEHAVIOR_CHOICE, out choice) && choice != null)
                return choice.StringValue == behaviorName ? MyBehaviorTreeState.SUCCESS : MyBehaviorTreeState.FAILURE;
            return MyBehaviorTreeState.FAILURE;
        }

        [MyBehaviorTreeAction("ClearBehaviorChoice", ReturnsRunning = false)]
        protected MyBehaviorTreeState ClearBehaviorChoice()
        {
            ClearBehaviorChoiceInternal();
            return MyBehaviorTreeState.SUCCESS;
        }

        /// <summary>
        /// Only flips the chosen flag to false and drops the cockpit target; the stored name stays.
        /// If the last choice field is still null, it is recovered from the blackboard so the next
        /// skipLastBehavior pick still has something to exclude.
        /// </summary>
        private void ClearBehaviorChoiceInternal()
        {
            MyBBMemoryString choice;
            if (m_lastBehaviorChoice == null && Blackboard.TryGetFromBlackboard(BB_BEHAVIOR_CHOICE, out choice) && choice != null)
                m_lastBehaviorChoice = choice.StringValue;

            Blackboard.SaveToBlackboard(BB_BEHAVIOR_CHOSEN, new MyBBMemoryBool { BoolValue = false });
            m_targetCockpit = null;
        }

        /// <summary>
        /// Same selection pattern as the cockpit search but without cooldowns, reservation checks
        /// or occupancy checks. The target is the block's own grid position, with no approach
        /// offset.
        /// </summary>
        [MyBehaviorTreeAction("FindTerminalBlockWithinDistance", ReturnsRunning = false)]
        protected MyBehaviorTreeState FindTerminalBlockWithinDistance([BTParam] float radius)
        {
            Vector3D botPosition = Bot.HumanoidEntity.PositionComp.GetPosition();
            double radiusSquared = (double)radius * radius;
            BoundingBoxD searchBox = new BoundingBoxD(botPosition - radius, botPosition + radius);

            m_entityCache.Clear();
            m_blockCache.Clear();
            MyGamePruningStructure.GetTopMostEntitiesInBox(ref searchBox, m_entityCache, MyEntityQueryType.Static);

            MyTerminalBlock lastUsedBlock = null;

            foreach (MyEntity entity in m_entityCache)
            {
                MyCubeGrid grid = entity as MyCubeGrid;
                if (grid == null)
                    continue;

                foreach (MyCubeBlock block in grid.GetFatBlocks())
                {
                    MyTerminalBlock terminalBlock = block as MyTerminalBlock;
                    if (terminalBlock == null || !terminalBlock.IsFunctional)
                        continue;

                    Vector3D blockPosition = terminalBlock.CubeGrid.GridIntegerToWorld(terminalBlock.Position);
                    if (Vector3D.DistanceSquared(botPosition, blockPosition) > radiusSquared || !IsTargetReachable(terminalBlock, blockPosition))
                        continue;

                    if (terminalBlock.EntityId == AstronautLogic.LastUsedBlockId)
                        lastUsedBlock = terminalBlock;
                    else
                        m_blockCache.Add(terminalBlock);
                }
            }

            MyTerminalBlock selectedBlock = null;
            if (m_blockCache.Count > 0)
                selectedBlock = m_blockCache[MyUtils.GetRandomInt(0, m_blockCache.Count)];
            else if (lastUsedBlock != null)
                selectedBlock = lastUsedBlock;

            if (selectedBlock == null)
            {
                ClearBehaviorChoiceInternal();
                return MyBehaviorTreeState.FAILURE;
            }

            AstronautLogic.LastUsedBlockId = selectedBlock.EntityId;
            Vector3D targetPosition = selectedBlock.CubeGrid.GridIntegerToWorld(selectedBlock.Position);
            AiTargetBase.SetTargetPosition(targetPosition);
            return MyBehaviorTreeState.SUCCESS;
        }

        /// <summary>
        /// True only between the animation trigger and the end of its duration.
        /// </summary>
        [MyBehaviorTreeAction("IsPlayingEmote", ReturnsRunning = false)]
        protected MyBehaviorTreeState IsPlayingEmote()
        {
            return m_isPlayingEmote ? MyBehaviorTreeState.SUCCESS : MyBehaviorTreeState.FAILURE;
        }

        /// <summary>
        /// Clears the flag so the tick triggers the animation anew, and aims right away if a target
        /// is set.
        /// </summary>
        [MyBehaviorTreeAction("PlayEmoteAtBlock", MyBehaviorTreeActionType.INIT)]
        protected void Init_PlayEmoteAtBlock()
        {
            m_emoteStartTime = MySandboxGame.Static.TotalTime;
            m_isPlayingEmote = false;
            if (AiTargetBase.HasTarget())
                AiTargetBase.AimAtTarget();
        }

        /// <summary>
        /// The first tick triggers the generic emote event and then the block animation, and
        /// restarts the timer there. It returns SUCCESS after durationMs and aims at the target on
        /// every tick. Without an animation definition it returns SUCCESS immediately.
        /// </summary>
        [MyBehaviorTreeAction("PlayEmoteAtBlock")]
        protected MyBehaviorTreeState PlayEmoteAtBlock([BTParam] int durationMs)
        {
            if (AiTargetBase.HasTarget())
                AiTargetBase.AimAtTarget();

            if (!m_isPlayingEmote)
            {
                if (m_blockInteractionAnimationDef == null)
                {
                    AiTargetBase.UnsetTarget();
                    return MyBehaviorTreeState.SUCCESS;
                }

                Bot.HumanoidEntity.TriggerCharacterAnimationEvent("emote", true);
                Bot.HumanoidEntity.TriggerCharacterAnimationEvent(m_blockInteractionAnimationDef.Id.SubtypeName, true, m_blockInteractionAnimationDef.InfluenceAreas);
                m_isPlayingEmote = true;
                m_emoteStartTime = MySandboxGame.Static.TotalTime;
            }

            if ((MySandboxGame.Static.TotalTime - m_emoteStartTime).Milliseconds >= durationMs)
            {
                m_isPlayingEmote = false;
                AiTargetBase.UnsetTarget();
                return MyBehaviorTreeState.SUCCESS;
            }

            return MyBehaviorTreeState.RUNNING;
        }

        /// <summary>
        /// Also runs when the tree aborts mid-emote, so the flag, the aiming and the target are
        /// always reset.
        /// </summary>
        [MyBehaviorTreeAction("PlayEmoteAtBlock", MyBehaviorTreeActionType.POST)]
        protected void Post_PlayEmoteAtBlock()
        {
            m_isPlayingEmote = false;
            Bot.Navigation.StopAiming();
            AiTargetBase.UnsetTarget();
        }

        /// <summary>
        /// Picks the closest living, reachable human player within radius, other than the last
        /// greeted one. It falls back to the last greeted only when nobody else qualifies, and
        /// targets the character as an entity so the target follows it.
        /// </summary>
        [MyBehaviorTreeAction("FindPlayerWithinDistance", ReturnsRunning = false)]
        protected MyBehaviorTreeState FindPlayerWithinDistance([BTParam] float radius)
        {
            Vector3D botPosition = Bot.HumanoidEntity.PositionComp.GetPosition();
            ICollection<MyPlayer> onlinePlayers = Sync.Players.GetOnlinePlayers();
            MyCharacter lastGreeted = null;
            MyCharacter closest = null;
            double closestDistanceSquared = double.MaxValue;

            foreach (MyPlayer player in onlinePlayers)
            {
                // Players with a nonzero serial id that resolve to a humanoid bot are bots
                // themselves and are not greeted.
                if (player.Id.SerialId != 0 && MyAIComponent.Static.Bots.TryGetBot<MyHumanoidBot>(player.Id.SerialId) != null)
                    continue;

                MyCharacter character = player.Character;
                if (character == null || character.IsDead)
                    continue;

                double distanceSquared = Vector3D.DistanceSquared(character.PositionComp.GetPosition(), botPosition);
                // Here the squared radius is computed in float, unlike the double used by the
                // block searches.
                if (distanceSquared > radius * radius)
                    continue;

                MatrixD worldMatrix = character.PositionComp.WorldMatrixRef;
                if (!IsTargetReachable(character, worldMatrix.Translation))
                    continue;

                // The last greeted character never competes for closest, so it is chosen only as a
                // fallback.
                if (character.EntityId == AstronautLogic.LastGreetedPlayerId)
                {
                    lastGreeted = character;
                }
                else if (distanceSquared < closestDistanceSquared)
                {
                    closestDistanceSquared = distanceSquared;
                    closest = character;
                }
            }

            MyCharacter selected = null;
            if (closest != null)
                selected = closest;
            else if (lastGreeted != null)
                selected = lastGreeted;

            if (selected == null)
            {
                ClearBehaviorChoiceInternal();
                return MyBehaviorTreeState.FAILURE;
            }

            AstronautLogic.LastGreetedPlayerId = selected.EntityId;
            MyBBMemoryTarget target = null;
            // Builds an entity target from the character's id; GotoUntilArrival then tracks its
            // current position.
            MyBBMemoryTarget.SetTargetEntity(ref target, MyAiTargetEnum.ENTITY, selected.EntityId, null);
            AiTargetBase.SetTargetFromMemory(target);
            return MyBehaviorTreeState.SUCCESS;
        }

        /// <summary>
        /// Mirrors IsPlayingEmote for the greeting animation.
        /// </summary>
        [MyBehaviorTreeAction("IsGreetingPlayer", ReturnsRunning = false)]
        protected MyBehaviorTreeState IsGreetingPlayer()
        {
            return m_isGreetingPlayer ? MyBehaviorTreeState.SUCCESS : MyBehaviorTreeState.FAILURE;
        }

        /// <summary>
        /// Resets the greeting flag and stamp and aims at the player if one is targeted.
        /// </summary>
        [MyBehaviorTreeAction("GreetPlayer", MyBehaviorTreeActionType.INIT)]
        protected void Init_GreetPlayer()
        {
            m_greetStartTime = MySandboxGame.Static.TotalTime;
            m_isGreetingPlayer = false;
            if (AiTargetBase.HasTarget())
                AiTargetBase.AimAtTarget();
        }

        /// <summary>
        /// Same flow as PlayEmoteAtBlock but with the greeting animation: trigger once, hold for
        /// durationMs, then unset the target and succeed.
        /// </summary>
        [MyBehaviorTreeAction("GreetPlayer")]
        protected MyBehaviorTreeState GreetPlayer([BTParam] int durationMs)
        {
            if (AiTargetBase.HasTarget())
                AiTargetBase.AimAtTarget();

            if (!m_isGreetingPlayer)
            {
                if (m_playerGreetingAnimationDef == null)
                {
                    AiTargetBase.UnsetTarget();
                    return MyBehaviorTreeState.SUCCESS;
                }

                Bot.HumanoidEntity.TriggerCharacterAnimationEvent("emote", true);
                Bot.HumanoidEntity.TriggerCharacterAnimationEvent(m_playerGreetingAnimationDef.Id.SubtypeName, true, m_playerGreetingAnimationDef.InfluenceAreas);
                m_isGreetingPlayer = true;
                m_greetStartTime = MySandboxGame.Static.TotalTime;
            }

            if ((MySandboxGame.Static.TotalTime - m_greetStartTime).Milliseconds >= durationMs)
            {
                m_isGreetingPlayer = false;
                AiTargetBase.UnsetTarget();
                return MyBehaviorTreeState.SUCCESS;
            }

            return MyBehaviorTreeState.RUNNING;
        }

        /// <summary>
        /// Always resets the greeting state, stops aiming and drops the target, even when the
        /// greeting was interrupted.
        /// </summary>
        [MyBehaviorTreeAction("GreetPlayer", MyBehaviorTreeActionType.POST)]
        protected void Post_GreetPlayer()
        {
            m_isGreetingPlayer = false;
            Bot.Navigation.StopAiming();
            AiTargetBase.UnsetTarget();
        }

        /// <summary>
        /// First asks the target base whether the entity can be reached at all. Then, only if
        /// pathfinding exists, checks for a path ending within the threshold of the position;
        /// without pathfinding the first check decides alone.
        /// </summary>
        private bool IsTargetReachable(MyEntity entity, Vector3D targetPosition)
        {
            if (!AiTargetBase.IsEntityReachable(entity))
                return false;

            if (MyAIComponent.Static.Pathfinding != null)
            {
                if (m_reusableSphere == null)
                    m_reusableSphere = new MyDestinationSphere(ref targetPosition, REACHABILITY_THRESHOLD);
                else
                    m_reusableSphere.Init(ref targetPosition, REACHABILITY_THRESHOLD);

                MatrixD worldMatrix = Bot.HumanoidEntity.PositionComp.WorldMatrixRef;
                Vector3D botPosition = worldMatrix.Translation;
                if (!MyAIComponent.Static.Pathfinding.ReachableUnderThreshold(botPosition, m_reusableSphere, REACHABILITY_THRESHOLD))
                    return false;
            }

            return true;
        }
    }
}
