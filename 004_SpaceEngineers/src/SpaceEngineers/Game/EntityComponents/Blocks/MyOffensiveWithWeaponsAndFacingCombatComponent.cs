/*
 * Adds a synced facing mode to an offensive combat component, choosing between aiming the AI block
 * by its first fixed weapon and by player-chosen direction flags. When the component joins its
 * container, the subclass supplies the initial flags and a change handler is attached so later
 * facing changes force the logic to run again. SetAiBlockFacing reads the mode and passes either
 * path's result to the AI block system. A static generic method builds the terminal combobox and
 * six direction checkboxes for a given block and component type, and its callbacks look the
 * component up on the block each time.
 */
using System.Collections.Generic;
using VRage.Game;
using VRage.ModAPI;
using VRage.Sync;
using static VRage.Sync.SyncDirection;
using VRageMath;
using Sandbox.ModAPI;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Localization;
using Sandbox.Game.Screens.Terminal.Controls;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.Utils;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    public abstract class MyOffensiveWithWeaponsAndFacingCombatComponent : MyOffensiveWithWeaponsAndStaticFacingCombatComponent
	{
        /// <summary>
        /// The two values of m_facingMode, also used as combobox keys and as the serializer range.
        /// </summary>
        protected const int STATIC_WEAPONS = 0;
        protected const int MANUAL_FACING = 1;

        /// <summary>
        /// Synced in both directions; the combobox limits it to 0 or 1.
        /// </summary>
        protected readonly Sync<int, BothWays> m_facingMode;
        /// <summary>
        /// A bit set: the six checkboxes can switch on several directions at once.
        /// </summary>
        protected readonly Sync<Base6Directions.DirectionFlags, BothWays> m_facing; // Only used when m_facingMode == Manual

        protected MyOffensiveWithWeaponsAndFacingCombatComponent()
        {
        }

        /// <summary>
        /// Called once, in OnAddedToContainer, to seed the synced facing flags from the subclass's
        /// saved state.
        /// </summary>
        protected abstract Base6Directions.DirectionFlags GetFacingFromObjectBuilder();

        public override void OnAddedToContainer()
        {
            base.OnAddedToContainer();

            // Set before subscribing, so loading the initial value does not trigger
            // FacingOnValueChanged.
            m_facing.Value = GetFacingFromObjectBuilder();

            // From here on, each change of the facing value forces a logic update.
            m_facing.ValueChanged += FacingOnValueChanged;
        }

        public Base6Directions.DirectionFlags Facing
        {
            get { return m_facing; }
            // Writes through the sync field, so it also raises the change handler.
            set { m_facing.Value = value; }
        }

        private void FacingOnValueChanged(SyncBase obj)
        {
            ForceDoLogic();
        }

        protected override bool CanShowWeaponsGui()
        {
            // The weapon-selection GUI is only shown while facing comes from static weapons.
            return (m_facingMode == STATIC_WEAPONS);
        }

        protected void SetAiBlockFacing()
        {
            // Any mode other than 0 takes the manual path and passes the stored flags unchanged.
            if(m_facingMode.Value == 0)
            {
                SetAiBlockFacingForStaticWeapons();
            }
            else
            {
                AiBlockSystem.SetLookAtFacingDirection(m_facing.Value);
            }
        }

        /// <summary>
        /// B is the block type the controls attach to and T the component fetched from that block;
        /// controlPrefix keeps control IDs distinct, e.g. prefix "StayAtRange" yields
        /// "OffensiveCombatStayAtRange_FacingMode".
        /// </summary>
        protected static void CreateFacingTerminalControls<B, T>(string controlPrefix)
            where B : MyTerminalBlock
            where T : MyOffensiveWithWeaponsAndFacingCombatComponent
        {
            var modeCombobox = new MyTerminalControlCombobox<B>($"OffensiveCombat{controlPrefix}_FacingMode", MySpaceTexts.OffensiveCombatBlock_FacingMode, MySpaceTexts.OffensiveCombatBlock_FacingMode_Tooltip, false, false);
            modeCombobox.ComboBoxContent = FacingModeContent;
            modeCombobox.Getter = FacingModeGetter<T>;
            modeCombobox.Setter = FacingModeSetter<T>;
            modeCombobox.Visible = IsVisible<B, T>;
            // Restricts serialized values to 0..1, matching the two combobox entries.
            modeCombobox.SetSerializerRange(STATIC_WEAPONS, MANUAL_FACING);
            MyTerminalControlFactory.AddControl(modeCombobox);

            // The title and all six checkboxes share IsFacingControlVisible, so they appear and
            // hide together with manual mode.
            var facingTitle = new MyTerminalControlLabel<B>(MySpaceTexts.OffensiveCombatBlock_FacingPriority_Title);
            facingTitle.Visible = IsFacingControlVisible<T>;
            MyTerminalControlFactory.AddControl(facingTitle);

            var facingFront = new MyTerminalControlCheckbox<B>($"OffensiveCombat{controlPrefix}_FacingFront", MySpaceTexts.OffensiveCombatCircleOrbit_Front, MySpaceTexts.OffensiveCombatStayAtRange_FacingPriority_Tooltip);
            facingFront.Getter = (b => HasFacingFlag<T>(b, Base6Directions.DirectionFlags.Forward));
            facingFront.Setter = (b, v) => SetFacingFlag<T>(b, v, Base6Directions.DirectionFlags.Forward);
            facingFront.Visible = IsFacingControlVisible<T>;
            facingFront.EnableAction();
            MyTerminalControlFactory.AddControl(facingFront);

            var facingBack = new MyTerminalControlCheckbox<B>($"OffensiveCombat{controlPrefix}_FacingBack", MyCommonTexts.Thrust_Back, MySpaceTexts.OffensiveCombatStayAtRange_FacingPriority_Tooltip);
            facingBack.Getter = (b => HasFacingFlag<T>(b, Base6Directions.DirectionFlags.Backward));
            facingBack.Setter = (b, v) => SetFacingFlag<T>(b, v, Base6Directions.DirectionFlags.Backward);
            facingBack.Visible = IsFacingControlVisible<T>;
            facingBack.EnableAction();
            MyTerminalControlFactory.AddControl(facingBack);

            var facingLeft = new MyTerminalControlCheckbox<B>($"OffensiveCombat{controlPrefix}_FacingLeft", MyCommonTexts.Thrust_Left, MySpaceTexts.OffensiveCombatStayAtRange_FacingPriority_Tooltip);
            facingLeft.Getter = (b => HasFacingFlag<T>(b, Base6Directions.DirectionFlags.Left));
            facingLeft.Setter = (b, v) => SetFacingFlag<T>(b, v, Base6Directions.DirectionFlags.Left);
            facingLeft.Visible = IsFacingControlVisible<T>;
            facingLeft.EnableAction();
            MyTerminalControlFactory.AddControl(facingLeft);

            var facingRight = new MyTerminalControlCheckbox<B>($"OffensiveCombat{controlPrefix}_FacingRight", MyCommonTexts.Thrust_Right, MySpaceTexts.OffensiveCombatStayAtRange_FacingPriority_Tooltip);
            facingRight.Getter = (b => HasFacingFlag<T>(b, Base6Directions.DirectionFlags.Right));
            facingRight.Setter = (b, v) => SetFacingFlag<T>(b, v, Base6Directions.DirectionFlags.Right);
            facingRight.Visible = IsFacingControlVisible<T>;
            facingRight.EnableAction();
            MyTerminalControlFactory.AddControl(facingRight);

            var facingUp = new MyTerminalControlCheckbox<B>($"OffensiveCombat{controlPrefix}_FacingUp", MyCommonTexts.Thrust_Up, MySpaceTexts.OffensiveCombatStayAtRange_FacingPriority_Tooltip);
            facingUp.Getter = (b => HasFacingFlag<T>(b, Base6Directions.DirectionFlags.Up));
            facingUp.Setter = (b, v) => SetFacingFlag<T>(b, v, Base6Directions.DirectionFlags.Up);
            facingUp.Visible = IsFacingControlVisible<T>;
            facingUp.EnableAction();
            MyTerminalControlFactory.AddControl(facingUp);

            var facingDown = new MyTerminalControlCheckbox<B>($"OffensiveCombat{controlPrefix}_FacingDown", MyCommonTexts.Thrust_Down, MySpaceTexts.OffensiveCombatStayAtRange_FacingPriority_Tooltip);
            facingDown.Getter = (b => HasFacingFlag<T>(b, Base6Directions.DirectionFlags.Down));
            facingDown.Setter = (b, v) => SetFacingFlag<T>(b, v, Base6Directions.DirectionFlags.Down);
            facingDown.Visible = IsFacingControlVisible<T>;
            facingDown.EnableAction();
            MyTerminalControlFactory.AddControl(facingDown);
        }

        private static bool IsFacingControlVisible<T>(MyTerminalBlock b) where T: MyOffensiveWithWeaponsAndFacingCombatComponent
        {
            var component = b.Components.Get<T>();
            // A block without the component shows the controls; otherwise they appear only when
            // the component is selected and in manual mode.
            return (component == null) || (component.IsSelected && (component.m_facingMode == 1));
        }

        private static void FacingModeContent(List<MyTerminalControlComboBoxItem> obj)
        {
            // Keys match the mode constants; labels are literal strings turned into string IDs.
            obj.Add(new MyTerminalControlComboBoxItem { Key = STATIC_WEAPONS, Value = MyStringId.GetOrCompute("Use static weapons") });
            obj.Add(new MyTerminalControlComboBoxItem { Key = MANUAL_FACING, Value = MyStringId.GetOrCompute("Manual facing priority") });
        }

        private static long FacingModeGetter<T>(MyTerminalBlock b) where T : MyOffensiveWithWeaponsAndFacingCombatComponent
        {
            var component = b.Components.Get<T>();
            // A block lacking the component reports static-weapons mode.
            return (component != null) ? component.m_facingMode : STATIC_WEAPONS;
        }

        private static void FacingModeSetter<T>(MyTerminalBlock b, long newValue) where T : MyOffensiveWithWeaponsAndFacingCombatComponent
        {
            var component = b.Components.Get<T>();
            if (component != null)
            {
                // The long from the combobox is narrowed to int; the serializer range keeps it at
                // 0 or 1.
                component.m_facingMode.Value = (int)newValue;
                (component.Entity as MyTerminalBlock).RaisePropertiesChanged();
            }
        }

        private static bool HasFacingFlag<T>(MyTerminalBlock b, Base6Directions.DirectionFlags flag) where T : MyOffensiveWithWeaponsAndFacingCombatComponent
        {
            var component = b.Components.Get<T>();
            // HasFlag is true only when every bit of flag is set; a missing component reads as
            // unchecked.
            return (component != null) ? component.m_facing.Value.HasFlag(flag) : false;
        }

        private static void SetFacingFlag<T>(MyTerminalBlock b, bool value, Base6Directions.DirectionFlags flag) where T : MyOffensiveWithWeaponsAndFacingCombatComponent
        {
            var component = b.Components.Get<T>();
            if (component != null)
            {
                // Read-modify-write on the flags, e.g. Forward|Up with Up unchecked becomes
                // Forward, and checking Left then gives Forward|Left.
                Base6Directions.DirectionFlags newValue = component.m_facing.Value;
                if (value)
                {
                    newValue |= flag;
                }
                else
                {
                    newValue &= ~flag;
                }

                // This assignment raises the change handler; when the component can work, DoLogic
                // is also called directly.
                component.m_facing.Value = newValue;
                if (component.CanWork)
                {
                    component.DoLogic();
                }
            }
        }
    }
}
