/*
 * Implements a terminal-block component that sends up to eight stored chat messages, arbitrary
 * text or a GPS point of the block as private chat to players chosen by owner, faction or
 * everyone. Settings and message slots live in bidirectional sync fields; any send is raised as an
 * event so the server does the delivery. The server rate-limits sends and queues excess messages
 * in a small deduplicating buffer that a 10th-frame update drains. Delivery goes either through
 * antennas reachable from the block or only to the block's own grid, spreading across mechanically
 * linked grids. Ownership, grid and antenna events keep the owner data, antenna list and terminal
 * detail text current.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.EnvironmentItems;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.GameSystems.Chat;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.Screens.Helpers;
using Sandbox.Game.Screens.Terminal.Controls;
using Sandbox.Game.Weapons;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using SpaceEngineers.Game.Entities.Blocks;
using VRage;
using VRage.Collections;
using VRage.Components.Entity.CubeGrid;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.GameServices;
using VRage.Game.ModAPI;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.Components;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.GameServices;
using VRage.ModAPI;
using VRage.Network;
using VRage.Sync;
using VRage.Utils;
using VRageMath;
using IMyControllableEntity = Sandbox.Game.Entities.IMyControllableEntity;

namespace SpaceEngineers.Game.EntityComponents.Blocks;

[MyComponentType(typeof(MyChatBroadcastEntityComponent), typeof(IMyChatBroadcastControllerComponent))]
[MyComponentBuilder(typeof(MyObjectBuilder_ChatBroadcastEntityComponent), true)]
public class MyChatBroadcastEntityComponent : MyUpdatingEntityComponent, IMyChatBroadcastControllerComponent, IMyTerminalControlsProviderComponent
{
    public override string ComponentTypeDebugString => "MyChatBroadcastEntityComponent";

    public int TerminalControlCreationPriority => 0;

    /// <summary>
    /// Result of scanning the collected antennas; UpdateDetailedInfo shows a warning for the first
    /// two states and nothing for Ok.
    /// </summary>
    private enum AntennasState
    {
        NoAntenna,
        NoFunctionalAntenna,
        Ok,
    }

    /// <summary>
    /// Ids already reached during the current transmission; it holds both grid entity ids and
    /// player identity ids, so each grid and each player gets a message at most once per send. It
    /// is cleared at the start of each delivery.
    /// </summary>
    private HashSet<long> m_messageTargetsIds = new HashSet<long>();
    /// <summary>
    /// Broadcasters found on this block's grid group, kept so their event handlers can be detached
    /// again in UnsubscribeAntennas.
    /// </summary>
    private HashSet<MyDataBroadcaster> m_antennas = new HashSet<MyDataBroadcaster>();
    /// <summary>
    /// Slot indices whose text is not blank; SendRandomMessage picks only from these, and an empty
    /// list means nothing is sent.
    /// </summary>
    private List<int> m_messageIndices = new List<int>();
    /// <summary>
    /// Local copy of the eight message slots; entries may be null before anything is stored, so
    /// readers replace null with an empty string.
    /// </summary>
    private string[] m_messages = new string[MAX_MESSAGE_COUNT];
    /// <summary>
    /// Throttled messages keyed by the CRC32 of their text; Item2 counts extra repeats, so 0 means
    /// the text was queued once.
    /// </summary>
    private Dictionary<uint, Tuple<string, int>> m_throttledMessages = new Dictionary<uint, Tuple<string, int>>();
    /// <summary>
    /// Queue order of the hashes in m_throttledMessages; index 0 is the oldest and is sent or
    /// evicted first, and the list never grows beyond MAX_MESSAGE_COUNT.
    /// </summary>
    private List<uint> m_throttledMessagesHashes = new List<uint>(MAX_MESSAGE_COUNT);
    private readonly Crc32 m_crc32 = new Crc32();
    private MyChatBroadcastEntityComponentDefinition m_componentDefinition;
    /// <summary>
    /// Builder kept from Deserialize until OnAddedToContainer, where its values are applied through
    /// the sync fields.
    /// </summary>
    private MyObjectBuilder_ChatBroadcastEntityComponent m_deserializeBuilder;
    private long m_ownerId;
    /// <summary>
    /// True when the owner id is 0 or an NPC identity; such blocks are treated as always online.
    /// </summary>
    private bool m_isOwnedByNPC;
    private bool m_isOwnerOnline;
    private string m_customNamePrefix;
    /// <summary>
    /// Name shown as the message author: the owner prefix joined with the custom name or the
    /// default block name.
    /// </summary>
    private string m_fullCustomName;
    /// <summary>
    /// Minimum gap between two delivered messages; set once in Init.
    /// </summary>
    private TimeSpan m_antispamTime;
    /// <summary>
    /// Earliest DateTime.UtcNow tick (100 ns units) at which the next message may be delivered; 0
    /// until the first send.
    /// </summary>
    private long m_nextMessageAvailableAtTick;

    /// <summary>
    /// Settings edited from the terminal sync both ways, while the queue size and remaining
    /// cooldown are written only by the server and mirrored to clients for the detail text.
    /// </summary>
    private readonly Sync<bool, SyncDirection.BothWays> m_useAntenna;
    private readonly Sync<BroadcastTarget, SyncDirection.BothWays> m_target;
    private readonly Sync<string[], SyncDirection.BothWays> m_messagesSync;
    private readonly Sync<string, SyncDirection.BothWays> m_customName;
    private readonly Sync<int, SyncDirection.FromServer> m_throttledMessagesCount;
    private readonly Sync<long, SyncDirection.FromServer> m_throttledMessageRemainingTicks;

    private const int MAX_MESSAGE_COUNT = 8;
    private const int MAX_CUSTOM_NAME_LENGTH = 32;
    private const int MAX_MESSAGE_LENGTH = 128;
    private const int ANTISPAM_TIME_MS = 500;

    public BroadcastTarget BroadcastTarget
    {
        get => m_target;
        // Writing the sync value propagates the new target to the other side.
        set => m_target.Value = value;
    }

    public string CustomName
    {
        get => m_customName;
        // Goes through SetCustomName so the value is cut to MAX_CUSTOM_NAME_LENGTH before it is
        // synced.
        set => SetCustomName(value);
    }

    public bool UseAntenna
    {
        get => m_useAntenna;
        set => m_useAntenna.Value = value;
    }

    public int MaxMessageCount => MAX_MESSAGE_COUNT;

    public override void Init(MyComponentDefinitionBase definition)
    {
        base.Init(definition);
        // Stays null if the definition has another type; the field is only stored here.
        m_componentDefinition = definition as MyChatBroadcastEntityComponentDefinition;
        // Eight empty slots matching MAX_MESSAGE_COUNT; OnMessagesChanged indexes the synced array
        // from 0 to 7, so a shorter array would fail there.
        var defaultMessages = new[]
            { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        // SetLocalValue sets defaults without sending them over the network.
        m_messagesSync.SetLocalValue(defaultMessages);
        m_useAntenna.SetLocalValue(true);
        m_customName.SetLocalValue(string.Empty);
        // Changing the custom name rebuilds m_fullCustomName with the current owner prefix.
        m_customName.ValueChanged += _ => SetFullCustomName();
        m_useAntenna.ValueChanged += OnUseAntennaChanged;
        m_throttledMessagesCount.ValueChanged += OnThrottledMessagesCountChanged;
        m_messagesSync.ValueChanged += OnMessagesChanged;
        m_throttledMessageRemainingTicks.ValueChanged += OnThrottledMessageRemainingTicksChanged;
        m_crc32.Initialize();
        // A dedicated server uses its configured spam interval in seconds; otherwise 500 ms, which
        // is 5,000,000 ticks.
        m_antispamTime = MySandboxGame.ConfigDedicated != null 
            ? TimeSpan.FromSeconds(MySandboxGame.ConfigDedicated.SpamMessagesTime) 
            : TimeSpan.FromMilliseconds(ANTISPAM_TIME_MS);
    }

    public override void OnAddedToContainer()
    {
        base.OnAddedToContainer();
        // Events are hooked before the saved state is applied; a newly built block has no builder
        // and keeps the Init defaults.
        SubscribeEvents();

        if (m_deserializeBuilder == null)
        {
            return;
        }

        // Saved values are pushed through the sync fields so other peers receive them.
        m_target.Value = (BroadcastTarget)m_deserializeBuilder.BroadcastTarget;
        m_useAntenna.Value = m_deserializeBuilder.UseAntenna;
        if (m_deserializeBuilder.CustomName != null)
        {
            // A saved name longer than 32 characters is cut to its first 32.
            m_customName.Value = m_deserializeBuilder.CustomName.Length <= MAX_CUSTOM_NAME_LENGTH
                ? m_deserializeBuilder.CustomName
                : m_deserializeBuilder.CustomName.Substring(0, MAX_CUSTOM_NAME_LENGTH);
        }

        // With no saved messages the antenna scan below is skipped too.
        if (m_deserializeBuilder.Messages == null || m_deserializeBuilder.Messages.Count == 0)
        {
            return;
        }

        // Only the first eight saved entries are used; each is cut to 128 characters and written
        // straight into m_messages, and only non-blank slots are listed in m_messageIndices.
        int count = 0;
        foreach (string message in m_deserializeBuilder.Messages)
        {
            if (count >= MAX_MESSAGE_COUNT)
            {
                break;
            }

            if (!string.IsNullOrWhiteSpace(message))
            {
                m_messageIndices.Add(count);
            }

            m_messages[count] = message.Length <= MAX_MESSAGE_LENGTH ? message : message.Substring(0, MAX_MESSAGE_LENGTH);
            count++;
        }

        // Collects antennas once the block's state is restored so the detail text can report them.
        GetCubeGridAntennas();
    }

    public override void OnBeforeRemovedFromContainer()
    {
        base.OnBeforeRemovedFromContainer();
        // Handlers are detached only when the entity is a terminal block, the same type
        // SubscribeEvents attached them to.
        if (Entity is MyTerminalBlock block)
        {
            UnsubscribeEvents(block, block.CubeGrid);
        }
    }

    public override void OnAddedToScene()
    {
        base.OnAddedToScene();

        // Reads the current owner when the block enters the scene, which also builds the author
        // name used by messages.
        OnBlockOwnershipChanged(Entity as MyTerminalBlock);
    }

    public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
    {
        // The base builder is cast to this component's builder type and filled in field by field.
        MyObjectBuilder_ChatBroadcastEntityComponent builder = base.Serialize(copy) as MyObjectBuilder_ChatBroadcastEntityComponent;

        builder.BroadcastTarget = (int)m_target.Value;
        builder.UseAntenna = m_useAntenna;
        builder.CustomName = m_customName;
        builder.Messages = new List<string>();
        // Always writes exactly eight entries, replacing null slots with empty strings so the
        // saved list keeps slot positions.
        for (int i = 0; i < MAX_MESSAGE_COUNT; i++)
        {
            builder.Messages.Add(m_messages[i] ?? string.Empty);
        }

        return builder;
    }

    public override void Deserialize(MyObjectBuilder_ComponentBase builder)
    {
        base.Deserialize(builder);

        m_deserializeBuilder = builder as MyObjectBuilder_ChatBroadcastEntityComponent;
    }

    public override bool IsSerialized()
    {
        return true;
    }

    /// <summary>
    /// Indices outside 0 to 7 are ignored; message must not be null because its length is read.
    /// </summary>
    public void SetMessage(int messageIndex, string message)
    {
        if (messageIndex >= MAX_MESSAGE_COUNT || messageIndex < 0)
        {
            return;
        }

        message = message.Length <= MAX_MESSAGE_LENGTH ? message : message.Substring(0, MAX_MESSAGE_LENGTH);
        m_messages[messageIndex] = message;
        // A new array is built and assigned so the sync field sees a changed value; that fires
        // OnMessagesChanged, which rebuilds m_messages and m_messageIndices from it.
        string[] syncMessages = new string[MAX_MESSAGE_COUNT];
        for (int i = 0; i < MAX_MESSAGE_COUNT; i++)
        {
            syncMessages[i] = m_messages[i] ?? string.Empty;
        }

        m_messagesSync.Value = syncMessages;
    }

    /// <summary>
    /// Returns null for an index outside 0 to 7, and may also return null for a slot never set.
    /// </summary>
    public string GetMessage(int messageIndex)
    {
        if (messageIndex >= MAX_MESSAGE_COUNT || messageIndex < 0)
        {
            return null;
        }

        return m_messages[messageIndex];
    }

    /// <summary>
    /// Checks only that the block is working locally; the server receives just the slot index and
    /// reads the text from its own m_messages.
    /// </summary>
    public void SendMessage(int messageIndex)
    {
        if (!(Entity as MyTerminalBlock).IsWorking)
        {
            return;
        }
        MyMultiplayer.RaiseEvent(this, x => x.OnTransmitMessage, messageIndex);
    }

    /// <summary>
    /// Text sent this way is never marked as throttled, so it queues whenever the buffer already
    /// holds messages.
    /// </summary>
    public void SendMessage(string message)
    {
        SendMessage(message, false);
    }

    /// <summary>
    /// isThrottledMessage is honoured only for calls made on the server itself; OnTransmitMessage
    /// forces it to false for events from other peers.
    /// </summary>
    public void SendMessage(string message, bool isThrottledMessage)
    {
        if (!(Entity as MyTerminalBlock).IsWorking)
        {
            return;
        }
        MyMultiplayer.RaiseEvent(this, x => x.OnTransmitMessage, message, isThrottledMessage);
    }

    /// <summary>
    /// Picks uniformly among non-blank slots; for indices [0, 3, 5] a random value of 1 sends slot
    /// 3.
    /// </summary>
    public void SendRandomMessage()
    {
        if (m_messageIndices.Count == 0)
        {
            return;
        }

        int rand = MyUtils.GetRandomInt(m_messageIndices.Count);
        int index = m_messageIndices[rand];
        SendMessage(index);
    }

    /// <summary>
    /// m_fullCustomName includes the owner prefix, so the GPS name is stripped of colons and then
    /// cut to 32 characters; the point is the block's current world position, sent as ordinary
    /// text.
    /// </summary>
    public void SendGps()
    {
        string name = m_fullCustomName.Replace(":", "");
        name = name.Length <= MAX_CUSTOM_NAME_LENGTH ? name : name.Substring(0, MAX_CUSTOM_NAME_LENGTH);
        MyGps gps = new MyGps()
        {
            Coords = Entity.PositionComp.GetPosition(),
            Name = name
        };
        SendMessage(gps.ToString());
    }

    public void CreateTerminalControls<T>() where T : MyTerminalBlock
    {
        // Controls are registered once per component type, so later blocks reuse the existing
        // ones.
        if (MyTerminalControlFactory.AreControlsCreated<MyChatBroadcastEntityComponent>())
        {
            return;
        }

        // The combobox value is cast directly to BroadcastTarget, so its keys must match the
        // enum's numeric values.
        MyTerminalControlCombobox<T> broadcastTargetTypeCombobox = new MyTerminalControlCombobox<T>("BroadcastTarget"
            , MySpaceTexts.BroadcastController_BroadcastTarget_Title
            , MySpaceTexts.BroadcastController_BroadcastTarget_Tooltip)
        {
            Getter = block => GetTarget(block),
            Setter = (block, value) => SetTarget(block, (BroadcastTarget)value),
            ComboBoxContent = FillBroadcastTargetCombobox
        };
        MyTerminalControlFactory.AddControl(broadcastTargetTypeCombobox);

        // The three target buttons are hidden in the terminal but still registered as actions so
        // they can be used from toolbars.
        MyTerminalControlButton<T> setBroadcastTargetEveryoneButton = new MyTerminalControlButton<T>("BroadcastTargetEveryone"
            , MySpaceTexts.BroadcastController_SetBroadcastTarget_Everyone
            , MySpaceTexts.BroadcastController_SetBroadcastTarget_Everyone
            , block => SetTarget(block, BroadcastTarget.Everyone))
        {
            Visible = _ => false
        };
        setBroadcastTargetEveryoneButton.EnableAction(MyTerminalActionIcons.ON);
        MyTerminalControlFactory.AddControl(setBroadcastTargetEveryoneButton);

        MyTerminalControlButton<T> setBroadcastTargetOwnerButton = new MyTerminalControlButton<T>("BroadcastTargetOwner"
            , MySpaceTexts.BroadcastController_SetBroadcastTarget_Owner
            , MySpaceTexts.BroadcastController_SetBroadcastTarget_Owner
            , block => SetTarget(block, BroadcastTarget.Builder))
        {
            Visible = _ => false
        };
        setBroadcastTargetOwnerButton.EnableAction(MyTerminalActionIcons.ON);
        MyTerminalControlFactory.AddControl(setBroadcastTargetOwnerButton);

        MyTerminalControlButton<T> setBroadcastTargetFactionButton = new MyTerminalControlButton<T>("BroadcastTargetFaction"
            , MySpaceTexts.BroadcastController_SetBroadcastTarget_Faction
            , MySpaceTexts.BroadcastController_SetBroadcastTarget_Faction
            , block => SetTarget(block, BroadcastTarget.Faction))
        {
            Visible = _ => false
        };
        setBroadcastTargetFactionButton.EnableAction(MyTerminalActionIcons.ON);
        MyTerminalControlFactory.AddControl(setBroadcastTargetFactionButton);

        MyTerminalControlCheckbox<T> useAntennaCheckbox = new MyTerminalControlCheckbox<T>("UseAntenna"
            , MySpaceTexts.BroadcastController_UseAntenna_Title
            , MySpaceTexts.BroadcastController_UseAntenna_Tooltip)
        {
            Getter = block => GetUseAntenna(block),
            Setter = (block, value) => SetUseAntenna(block, value),
        };
        useAntennaCheckbox.EnableAction();
        MyTerminalControlFactory.AddControl(useAntennaCheckbox);

        MyTerminalControlTextbox<T> customNameTextbox = new MyTerminalControlTextbox<T>("CustomName"
            , MySpaceTexts.BroadcastController_CustomName_Title
            , MySpaceTexts.BroadcastController_CustomName_Tooltip)
        {
            Getter = block => GetCustomName(block),
            Setter = (block, value) => SetCustomName(block, value),
        };
        MyTerminalControlFactory.AddControl(customNameTextbox);

        // Each slot gets a textbox and a hidden send button exposed as an action; ids and
        // localization keys are built from the slot number.
        for (int i = 0; i < MAX_MESSAGE_COUNT; i++)
        {
            // A copy of the loop variable is captured so each lambda keeps its own slot index.
            int index = i;
            // Titles are numbered from 1 while control ids such as Message0 use the zero-based
            // index.
            MyStringId title = MyStringId.GetOrCompute($"BroadcastController_Message{i + 1}_Title");
            MyTerminalControlTextbox<T> messageTextbox = new MyTerminalControlTextbox<T>(
                $"Message{i}", 
                title, 
                title)
            {
                Getter = block => GetMessage(block, index),
                Setter = (block, value) => SetMessage(block, index, value)
            };

            MyStringId transmitTitle = MyStringId.GetOrCompute($"BroadcastController_TransmitMessage{i + 1}_Title");
            MyTerminalControlButton<T> transmitMessageButton = new MyTerminalControlButton<T>(
                $"Transmit Message {i + 1}", 
                transmitTitle, 
                transmitTitle, 
                block => TransmitMessage(block, index));
            transmitMessageButton.EnableAction(MyTerminalActionIcons.SEND_SIGNAL);
            transmitMessageButton.Visible = _ => false;

            MyTerminalControlFactory.AddControl(messageTextbox);
            MyTerminalControlFactory.AddControl(transmitMessageButton);
        }

        MyTerminalControlFactory.AddControl(new MyTerminalControlSeparator<T>());

        MyTerminalControlButton<T> transmitRandomMessageButton = new MyTerminalControlButton<T>("TransmitRandomMessage"
            , MySpaceTexts.BroadcastController_TransmitRandomMessage_Title
            , MySpaceTexts.BroadcastController_TransmitRandomMessage_Tooltip
            , block => TransmitRandomMessage(block), true);
        transmitRandomMessageButton.EnableAction(MyTerminalActionIcons.SEND_SIGNAL);
        MyTerminalControlFactory.AddControl(transmitRandomMessageButton);

        MyTerminalControlButton<T> sendGpsButton = new MyTerminalControlButton<T>("SendGps"
            , MySpaceTexts.BroadcastController_SendGps_Title
            , MySpaceTexts.BroadcastController_SendGps_Tooltip
            , block => SendGps(block));
        sendGpsButton.EnableAction(MyTerminalActionIcons.SEND_SIGNAL);
        MyTerminalControlFactory.AddControl(sendGpsButton);
    }

    /// <summary>
    /// Refreshes the owner's online status first, then adds one line for each problem that applies;
    /// several can appear together.
    /// </summary>
    public void UpdateDetailedInfo(StringBuilder sb)
    {
        CheckOwnerIsOnline();

        if (m_messageIndices.Count == 0)
        {
            sb.AppendLine(MyTexts.GetString(MySpaceTexts.BroadcastController_DetailInfo_NoMessages));
        }

        if (m_useAntenna)
        {
            // Antenna warnings are shown only when sending goes through antennas.
            switch (CheckCubeGridAntennas())
            {
                case AntennasState.NoAntenna:
                    sb.AppendLine(MyTexts.GetString(MySpaceTexts.BroadcastController_DetailInfo_NoAntenna));
                    break;
                case AntennasState.NoFunctionalAntenna:
                    sb.AppendLine(MyTexts.GetString(MySpaceTexts.BroadcastController_DetailInfo_NoFunctionalAntenna));
                    break;
            }
        }

        if (!m_isOwnerOnline)
        {
            string offlineText = MyTexts.GetString(MySpaceTexts.BroadcastController_DetailInfo_OwnerOffline);
            // The offline text is formatted with the session's distance limit for offline owners.
            sb.AppendLine(string.Format(offlineText, MySession.Static.Settings.BroadcastControllerMaxOfflineTransmitDistance));
        }
        
        if (m_throttledMessagesCount > 0)
        {
            // Remaining ticks are shown as seconds and tenths; 3,000,000 ticks is 0.3 seconds and
            // shows as 0.3.
            string spamCooldown = TimeSpan.FromTicks(m_throttledMessageRemainingTicks).ToString(@"s\.f");
            sb.AppendLine(string.Format(MyTexts.GetString(MySpaceTexts.BroadcastController_DetailInfo_AntispamCooldown), spamCooldown));
            sb.AppendLine(string.Format(MyTexts.GetString(MySpaceTexts.BroadcastController_DetailInfo_MessagesInBuffer), m_throttledMessagesCount));
        }
    }

    /// <summary>
    /// Runs on the server only while the queue is non-empty, because
    /// OnThrottledMessagesCountChanged turns the 10th-frame update on and off with the queue size,
    /// so index 0 exists here.
    /// </summary>
    public override void UpdateAfterSimulation10()
    {
        base.UpdateAfterSimulation10();

        // Writing the remaining time each pass keeps clients' cooldown display current; a positive
        // value means the cooldown is still running.
        m_throttledMessageRemainingTicks.Value = m_nextMessageAvailableAtTick - DateTime.UtcNow.Ticks;
        if (m_throttledMessageRemainingTicks > 0)
        {
            return;
        }

        uint firstMessageHash = m_throttledMessagesHashes[0];
        var t = m_throttledMessages[firstMessageHash];
        string message = t.Item1;
        int duplicateCount = t.Item2;
        // Repeats are shown as a total count: a text queued three times has Item2 of 2 and is sent
        // as "text (3x)".
        if (duplicateCount > 0)
        {
            message += $" ({duplicateCount + 1}x)";
        }
        // The entry is removed before sending so the count sync can turn the update off when the
        // queue becomes empty.
        m_throttledMessages.Remove(firstMessageHash);
        m_throttledMessagesHashes.RemoveAt(0);
        m_throttledMessagesCount.Value = m_throttledMessagesHashes.Count;
        // Marked as throttled so the server path does not requeue it just because other messages
        // are still waiting.
        SendMessage(message, true);
    }

    #region Server

    /// <summary>
    /// Server-side handler for slot sends; the attribute restricts who may invoke it, and
    /// out-of-range indices are ignored.
    /// </summary>
    [Event, Reliable, Server(ValidationType.Access | ValidationType.Controlled)]
    private void OnTransmitMessage(int index)
    {
        if (index >= MAX_MESSAGE_COUNT || index < 0)
        {
            return;
        }

        // Slot text goes through the same throttling and delivery as free text.
        OnTransmitMessage(m_messages[index], false);
    }

    [Event, Reliable, Server(ValidationType.Access | ValidationType.Controlled)]
    private void OnTransmitMessage(string message, bool isThrottledMessage)
    {
        // For events from remote peers the throttled flag is ignored and text is cut to 128
        // characters; locally raised calls keep both as given.
        if (!MyEventContext.Current.IsLocallyInvoked)
        {
            isThrottledMessage = false;
            if (message != null && message.Length > MAX_MESSAGE_LENGTH)
            {
                message = message.Substring(0, MAX_MESSAGE_LENGTH);
            }
        }

        // Blank text is dropped without touching the cooldown.
        if (string.IsNullOrWhiteSpace(message))
        {
            return;
        }

        DateTime utcNow = DateTime.UtcNow;
        // A message is queued when it is new while others are already waiting, or when the
        // cooldown has not ended; queued messages resent from the update skip only the first
        // condition.
        if (!isThrottledMessage && m_throttledMessagesHashes.Count > 0 ||
            m_nextMessageAvailableAtTick >= utcNow.Ticks)
        {
            AddThrottledMessage(message);
            return;
        }

        // The dedup set is reset so this delivery can reach grids and players reached by earlier
        // messages.
        m_messageTargetsIds.Clear();
        // Refreshed before delivery because antenna delivery limits range when the owner is
        // offline.
        CheckOwnerIsOnline();
        var customData = new ChatMessageCustomData
        {
            AuthorName = m_fullCustomName,
            SenderId = (ulong)m_ownerId,
            TextColor = GetMessageTextColor()
        };

        // With antennas off, only occupants of this block's own grid and its linked grids are
        // reached.
        if (m_useAntenna)
        {
            TransmitMessageOverAntenna(message, customData);
        }
        else
        {
            var block = Entity as MyTerminalBlock;
            TransmitMessageToCubeGrid(block?.CubeGrid, message, customData);
        }

        // The cooldown starts only after a delivery; with 500 ms it adds 5,000,000 ticks to the
        // current time.
        m_nextMessageAvailableAtTick = utcNow.Ticks + m_antispamTime.Ticks;
    }

    /// <summary>
    /// New text is appended to the queue; text whose CRC32 is already queued only increments its
    /// repeat count and keeps its place.
    /// </summary>
    private void AddThrottledMessage(string message)
    {
        uint hash = m_crc32.GetCrc(message);
        if (m_throttledMessages.TryGetValue(hash, out Tuple<string, int> throttledPair))
        {
            Tuple<string, int> updatedPair = new Tuple<string, int>(throttledPair.Item1, throttledPair.Item2 + 1);
            m_throttledMessages[hash] = updatedPair;
            return;
        }
        // When eight distinct messages are waiting, the oldest is dropped to make room.
        if (m_throttledMessagesHashes.Count >= MAX_MESSAGE_COUNT)
        {
            uint firstMessageHash = m_throttledMessagesHashes[0];
            m_throttledMessagesHashes.RemoveAt(0);
            m_throttledMessages.Remove(firstMessageHash);
        }
        
        m_throttledMessagesHashes.Add(hash);
        m_throttledMessages.Add(hash, new Tuple<string, int>(message, 0));
        // Updating the synced count enables the server's drain update and shows the buffer size to
        // clients.
        m_throttledMessagesCount.Value = m_throttledMessagesHashes.Count;

        (Entity as MyTerminalBlock)?.SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
    }

    /// <summary>
    /// Receivers come from the antenna system for this entity and owner; if none are reachable the
    /// message still goes to the block's own grid.
    /// </summary>
    private void TransmitMessageOverAntenna(string message, ChatMessageCustomData customData)
    {
        HashSet<MyDataReceiver> receivers =
            MyAntennaSystem.Static.GetAllReachableReceivers(Entity as MyEntity, m_ownerId);
        
        Vector3D transmitterPosition = Vector3D.Zero;
        // An online owner has no range limit; for an offline owner the limit is squared once so it
        // can be compared with squared distances, for example 5000 m gives 25,000,000.
        int maxDistanceSquareOffline = Int32.MaxValue;
        if (!m_isOwnerOnline)
        {
            transmitterPosition = (Entity as MyTerminalBlock).PositionComp.GetPosition();
            int maxDistanceOffline = MySession.Static.Settings.BroadcastControllerMaxOfflineTransmitDistance;
            maxDistanceSquareOffline = maxDistanceOffline * maxDistanceOffline;
        }
        if (receivers.Count > 0)
        {
            foreach (MyDataReceiver receiver in receivers)
            {
                if (!m_isOwnerOnline)
                {
                    // Distance is measured from the transmitting block to each receiver's entity.
                    double distanceSquare = (receiver.Entity.PositionComp.GetPosition() - transmitterPosition).LengthSquared();
                    if (distanceSquare > maxDistanceSquareOffline)
                    {
                        continue;
                    }
                }
                // A receiving block forwards to players on its grid, a receiving character gets
                // the message directly, and other receiver entities are skipped.
                if (receiver.Entity is MyTerminalBlock terminalBlock)
                {
                    TransmitMessageToCubeGrid(terminalBlock.CubeGrid, message, customData);
                }
                else if (receiver.Entity is MyCharacter character)
                {
                    TransmitMessageToCharacter(character, message, customData);
                }
            }
        }
        else
        {
            var block = Entity as MyTerminalBlock;
            TransmitMessageToCubeGrid(block?.CubeGrid, message, customData);
        }
    }

    /// <summary>
    /// The character must belong to an online player who passes the target filter and has not been
    /// reached yet.
    /// </summary>
    private void TransmitMessageToCharacter(MyCharacter character, string message, ChatMessageCustomData customData)
    {
        long identityId = character.GetPlayerIdentityId();
        if (!IsValidTarget(identityId) || !Sync.Players.IsPlayerOnline(identityId))
        {
            return;
        }

        // In multiplayer the message goes through the network chat; without a multiplayer session
        // it is shown on the local HUD.
        if (MyMultiplayer.Static != null)
        {
            MyMultiplayer.Static.SendChatMessage(message, ChatChannel.Private, identityId, customData);
        }
        else
        {
            MyHud.Chat.ShowMessageColoredSP(message, ChatChannel.Private, identityId, customData);
        }

        // Recorded so another path in the same delivery cannot message this player again.
        m_messageTargetsIds.Add(identityId);
    }

    /// <summary>
    /// Reaches players sitting in occupied blocks of the grid; the grid id is recorded first so
    /// each grid is handled once and recursion through linked grids ends.
    /// </summary>
    private void TransmitMessageToCubeGrid(MyCubeGrid receiverGrid, string message, ChatMessageCustomData customData)
    {
        if (receiverGrid == null || m_messageTargetsIds.Contains(receiverGrid.EntityId))
        {
            return;
        }

        m_messageTargetsIds.Add(receiverGrid.EntityId);

        // Only a grid with no occupied blocks passes the message on to its mechanically connected
        // grids; a grid with occupants does not.
        if (receiverGrid.OccupiedBlocks.Count == 0)
        {
            TransmitMessageToSubGrids();
        }

        TransmitMessageToOccupiedBlocks();

        void TransmitMessageToSubGrids()
        {
            List<MyCubeGrid> connectedGrids = receiverGrid.GetConnectedGrids(GridLinkTypeEnum.Mechanical);
            foreach (MyCubeGrid grid in connectedGrids)
            {
                if (grid != receiverGrid)
                {
                    TransmitMessageToCubeGrid(grid, message, customData);
                }
            }
        }

        // Skips seats that are empty, held by a non-player pilot or lacking controller info, and
        // players that fail IsValidTarget.
        void TransmitMessageToOccupiedBlocks()
        {
            foreach (MyCockpit occupiedCockpit in receiverGrid.OccupiedBlocks)
            {
                if (!occupiedCockpit.IsOccupied || !occupiedCockpit.Pilot.IsPlayer || occupiedCockpit.ControllerInfo == null)
                {
                    continue;
                }
                long identityId = GetControllingIdentityId(occupiedCockpit);
                if (!IsValidTarget(identityId))
                {
                    continue;
                }
                if (MyMultiplayer.Static != null)
                {
                    MyMultiplayer.Static.SendChatMessage(message, ChatChannel.Private, identityId, customData);
                }
                else
                {
                    MyHud.Chat.ShowMessageColoredSP(message, ChatChannel.Private, identityId, customData);
                }

                m_messageTargetsIds.Add(identityId);
            }
        }

        // Uses the seat's own controller if it has one; otherwise the identity comes from a turret
        // control block on the grid, the last one with controller info winning, and 0 if none has
        // any.
        long GetControllingIdentityId(IMyControllableEntity controllableEntity)
        {
            long id = 0;
            if (controllableEntity.ControllerInfo.Controller != null)
            {
                id = controllableEntity.ControllerInfo.ControllingIdentityId;
            }
            else
            {
                foreach (MyTurretControlBlock controlBlock in receiverGrid.GetFatBlocks<MyTurretControlBlock>())
                {
                    if (controlBlock.ControllerInfo != null)
                    {
                        id = controlBlock.ControllerInfo.ControllingIdentityId;
                    }
                }
            }

            return id;
        }
    }

    /// <summary>
    /// Colour follows the target: admin colour for owner only, faction colour for faction, and the
    /// scripted global colour otherwise.
    /// </summary>
    private Color GetMessageTextColor()
    {
        switch (m_target.Value)
        {
            case BroadcastTarget.Builder:
                return MyChatSystem.GetChannelColor(ChatChannel.Admin);
            case BroadcastTarget.Faction:
                return MyChatSystem.GetChannelColor(ChatChannel.Faction);
            case BroadcastTarget.Everyone:
            default:
                return MyChatSystem.GetChannelColor(ChatChannel.GlobalScripted);
        }
    }

    /// <summary>
    /// False for anyone already reached; otherwise owner-only matches the owner id, faction
    /// requires membership in the owner's faction and fails when the owner has none, and everyone
    /// accepts all.
    /// </summary>
    private bool IsValidTarget(long targetEntityId)
    {
        if (m_messageTargetsIds.Contains(targetEntityId))
        {
            return false;
        }

        switch (m_target.Value)
        {
            case BroadcastTarget.Builder:
                return m_ownerId == targetEntityId;
            case BroadcastTarget.Faction:
                IMyFaction faction = MySession.Static.Factions.GetPlayerFaction(m_ownerId);
                return faction?.IsMember(targetEntityId) ?? false;
            case BroadcastTarget.Everyone:
                return true;
            default:
                return false;
        }
    }

    #endregion
    #region Client

    /// <summary>
    /// Keys 0, 1 and 2 label owner, faction and everyone; the combobox setter casts these keys to
    /// BroadcastTarget.
    /// </summary>
    private void FillBroadcastTargetCombobox(List<MyTerminalControlComboBoxItem> items)
    {
        items.Add(new MyTerminalControlComboBoxItem { Key = 0, Value = MySpaceTexts.BroadcastController_BroadcastTarget_Owner });
        items.Add(new MyTerminalControlComboBoxItem { Key = 1, Value = MySpaceTexts.BroadcastController_BroadcastTarget_Faction });
        items.Add(new MyTerminalControlComboBoxItem { Key = 2, Value = MySpaceTexts.BroadcastController_BroadcastTarget_Everyone });
    }

    /// <summary>
    /// NPC-owned blocks always count as online, so the offline range limit never applies to them.
    /// </summary>
    private void CheckOwnerIsOnline()
    {
        m_isOwnerOnline = m_isOwnedByNPC || MySession.Static.Players.IsPlayerOnline(m_ownerId);
    }

    /// <summary>
    /// Owner id 0 is treated as NPC and gets no prefix; a player owner gets a bracketed display
    /// name, or a generic player-name text when no identity is found.
    /// </summary>
    private void OnBlockOwnershipChanged(MyTerminalBlock block)
    {
        m_ownerId = block.OwnerId;
        m_isOwnedByNPC = m_ownerId == 0 || MySession.Static.Players.IdentityIsNpc(m_ownerId);
        if (m_isOwnedByNPC)
        {
            m_customNamePrefix = string.Empty;
        }
        else
        {
            MyIdentity identity = MySession.Static.Players.TryGetIdentity(m_ownerId);
            m_customNamePrefix = identity != null 
                ? "[" + identity.DisplayPlatformName + "]" 
                : "[" + MyTexts.GetString(MyCommonTexts.ScreenPlayers_PlayerName) + "]";
        }

        // Rebuilt here because the author name depends on the prefix.
        SetFullCustomName();
    }

    /// <summary>
    /// Copies every slot from the synced array into m_messages and lists the non-blank slots, so
    /// slots cleared elsewhere also leave m_messageIndices.
    /// </summary>
    private void OnMessagesChanged(SyncBase obj)
    {
        m_messageIndices.Clear();
        for (int i = 0; i < MAX_MESSAGE_COUNT; i++)
        {
            if (!string.IsNullOrWhiteSpace(m_messagesSync.Value[i]))
            {
                m_messageIndices.Add(i);
            }

            m_messages[i] = m_messagesSync.Value[i];
        }

        (Entity as MyTerminalBlock)?.SetDetailedInfoDirty();
    }

    /// <summary>
    /// Only the server switches the drain update on or off; clients just refresh the detail text.
    /// </summary>
    private void OnThrottledMessagesCountChanged(SyncBase obj)
    {
        if (Sync.IsServer)
        {
            if (m_throttledMessagesCount > 0)
            {
                NeedsUpdate |= MyEntityUpdateEnum.EACH_10TH_FRAME;
            }
            else
            {
                NeedsUpdate &= ~MyEntityUpdateEnum.EACH_10TH_FRAME;
            }
        }

        (Entity as MyTerminalBlock)?.SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
    }

    private void OnUseAntennaChanged(SyncBase obj)
    {
        (Entity as MyTerminalBlock)?.SetDetailedInfoDirty();
    }

    private void OnThrottledMessageRemainingTicksChanged(SyncBase obj)
    {
        (Entity as MyTerminalBlock)?.SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
    }

    /// <summary>
    /// Four cases: blank name and no prefix gives the default block name, blank name with prefix
    /// joins them, and a set name is used alone or after the prefix, for example "[Name] Relay".
    /// </summary>
    private void SetFullCustomName()
    {
        if (string.IsNullOrWhiteSpace(m_customName.Value))
        {
            if (string.IsNullOrWhiteSpace(m_customNamePrefix))
            {
                m_fullCustomName = MyTexts.GetString(MySpaceTexts.DisplayName_Block_BroadcastController);
            }
            else
            {
                m_fullCustomName = string.Join(" ", m_customNamePrefix, 
                    MyTexts.GetString(MySpaceTexts.DisplayName_Block_BroadcastController));
            }

            return;
        }

        if (string.IsNullOrWhiteSpace(m_customNamePrefix))
        {
            m_fullCustomName = m_customName.Value;
        }
        else
        {
            m_fullCustomName = string.Join(" ", m_customNamePrefix, m_customName.Value);
        }
    }

    /// <summary>
    /// customName must not be null because its length is read; longer names keep their first 32
    /// characters.
    /// </summary>
    private void SetCustomName(string customName)
    {
        customName = customName.Length <= MAX_CUSTOM_NAME_LENGTH ? customName : customName.Substring(0, MAX_CUSTOM_NAME_LENGTH);
        m_customName.Value = customName;
    }

    /// <summary>
    /// Handlers from the previous scan are removed before the list is rebuilt, so rescans do not
    /// attach them twice.
    /// </summary>
    private void GetCubeGridAntennas()
    {
        if (!(Entity is MyTerminalBlock block))
        {
            return;
        }

        UnsubscribeAntennas();
        // Broadcasters are gathered for the block's grid group and the owner id into m_antennas.
        MyAntennaSystem.GetCubeGridGroupBroadcasters(block.CubeGrid, m_antennas, m_ownerId);
        foreach (MyDataBroadcaster antenna in m_antennas)
        {
            if (antenna.Entity is MyTerminalBlock terminalBlock)
            {
                terminalBlock.IsWorkingChanged += Antenna_IsWorkingChanged;
                terminalBlock.OwnershipChanged += Antenna_OwnershipChanged;
                terminalBlock.PropertiesChanged += Antenna_PropertiesChanged;
            }
        }
    }

    private void UnsubscribeAntennas()
    {
        foreach (MyDataBroadcaster antenna in m_antennas)
        {
            if (antenna.Entity is MyTerminalBlock terminalBlock)
            {
                terminalBlock.IsWorkingChanged -= Antenna_IsWorkingChanged;
                terminalBlock.OwnershipChanged -= Antenna_OwnershipChanged;
                terminalBlock.PropertiesChanged -= Antenna_PropertiesChanged;
            }
        }
        m_antennas.Clear();
    }
    
    /// <summary>
    /// Ok as soon as one antenna is working and usable by the owner; otherwise NoFunctionalAntenna
    /// if any were found and NoAntenna if the list is empty.
    /// </summary>
    private AntennasState CheckCubeGridAntennas()
    {
        foreach (MyDataBroadcaster broadcaster in m_antennas)
        {
            bool canBeUsed = (broadcaster.Entity as MyTerminalBlock)?.IsWorking == true && broadcaster.CanBeUsedByPlayer(m_ownerId);
            if (canBeUsed)
            {
                return AntennasState.Ok;
            }
        }

        return m_antennas.Count > 0 ? AntennasState.NoFunctionalAntenna : AntennasState.NoAntenna;
    }

    /// <summary>
    /// The three antenna handlers only refresh the detail text when the block is currently open in
    /// the terminal.
    /// </summary>
    private void Antenna_OwnershipChanged(MyTerminalBlock obj)
    {
        (Entity as MyTerminalBlock)?.SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
    }

    private void Antenna_IsWorkingChanged(MyCubeBlock obj)
    {
        (Entity as MyTerminalBlock)?.SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
    }

    private void Antenna_PropertiesChanged(MyTerminalBlock obj)
    {
        (Entity as MyTerminalBlock)?.SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
    }

    /// <summary>
    /// Assumes Entity is a terminal block; grid block events are hooked only when the block already
    /// has a grid.
    /// </summary>
    private void SubscribeEvents()
    {
        var block = (Entity as MyTerminalBlock);
        block.OwnershipChanged += OnBlockOwnershipChanged;
        block.CubeGridChanged += OnBlockCubeGridChanged;

        if (block.CubeGrid == null)
        {
            return;
        }

        block.CubeGrid.OnBlockAdded += OnCubeGridBlockAddedOrRemoved;
        block.CubeGrid.OnBlockRemoved += OnCubeGridBlockAddedOrRemoved;
    }

    /// <summary>
    /// Also clears the antenna list and its handlers, so a later GetCubeGridAntennas starts from
    /// scratch.
    /// </summary>
    private void UnsubscribeEvents(MyTerminalBlock block, MyCubeGrid cubeGrid)
    {
        block.OwnershipChanged -= OnBlockOwnershipChanged;
        block.CubeGridChanged -= OnBlockCubeGridChanged;

        if (cubeGrid == null)
        {
            return;
        }

        cubeGrid.OnBlockAdded -= OnCubeGridBlockAddedOrRemoved;
        cubeGrid.OnBlockRemoved -= OnCubeGridBlockAddedOrRemoved;
        UnsubscribeAntennas();
    }

    /// <summary>
    /// Detaches from the grid passed in and attaches to the block's current grid.
    /// </summary>
    private void OnBlockCubeGridChanged(VRage.Game.ModAPI.IMyCubeGrid cubeGrid)
    {
        if (Entity is MyTerminalBlock block)
        {
            UnsubscribeEvents(block, cubeGrid as MyCubeGrid);
            SubscribeEvents();
        }
    }

    /// <summary>
    /// Any block added or removed on the grid triggers a full antenna rescan, since antennas may
    /// have appeared or vanished.
    /// </summary>
    private void OnCubeGridBlockAddedOrRemoved(MySlimBlock obj)
    {
        GetCubeGridAntennas();
        (Entity as MyTerminalBlock).SetDetailedInfoDirtyIfCurrentlyOpenInTerminal();
    }
    #endregion

    #region Terminal getters and setters

    /// <summary>
    /// The static helpers below back the terminal controls: each finds this component on the block
    /// and does nothing or returns an empty or default value when the block has none.
    /// </summary>
    private static StringBuilder GetMessage<T>(T block, int index) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            // A null slot yields an empty StringBuilder.
            return new StringBuilder(component.GetMessage(index));
        }

        return new StringBuilder();
    }

    private static void SetMessage<T>(T block, int index, StringBuilder value) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            component.SetMessage(index, value.ToString());
        }
    }

    private static StringBuilder GetCustomName<T>(T block) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            return new StringBuilder(component.m_customName);
        }

        return new StringBuilder();
    }

    private static void SetCustomName<T>(T block, StringBuilder value) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            component.SetCustomName(value.ToString());
        }
    }

    private static bool GetUseAntenna<T>(T block) where T : MyTerminalBlock
    {
        return block.Components.TryGet(out MyChatBroadcastEntityComponent component) && component.m_useAntenna;
    }

    private static void SetUseAntenna<T>(T block, bool value) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            component.m_useAntenna.Value = value;
        }
    }

    private static long GetTarget<T>(T block) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            // The enum is returned as its integer value to match the combobox keys.
            return (int)component.BroadcastTarget;
        }

        return 0;
    }

    private static void SetTarget<T>(T block, BroadcastTarget target) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            component.BroadcastTarget = target;
        }
    }

    private static void TransmitRandomMessage<T>(T block) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            component.SendRandomMessage();
        }
    }

    /// <summary>
    /// Goes through SendMessage, so the block must be working for the event to be raised.
    /// </summary>
    private static void TransmitMessage<T>(T block, int index) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            component.SendMessage(index);
        }
    }

    /// <summary>
    /// Sends the block's position even when no message slots are filled.
    /// </summary>
    private static void SendGps<T>(T block) where T : MyTerminalBlock
    {
        if (block.Components.TryGet(out MyChatBroadcastEntityComponent component))
        {
            component.SendGps();
        }
    }

    #endregion
}
