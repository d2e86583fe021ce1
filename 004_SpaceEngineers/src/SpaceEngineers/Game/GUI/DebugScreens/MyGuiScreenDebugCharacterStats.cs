/*
 * Debug screen that shows the local character's stats as sliders and lets an admin set them on the
 * server. Each slider reads its live value through a getValue lambda. A change goes through
 * RequestStatChange, which raises the static ChangeStat event; the server finds the sender's own
 * character and writes the stat there. Every frame, Update copies the live values back into the
 * sliders and sets m_screenUpdateInProgress meanwhile, so this refresh is not sent back as a
 * change request. When the screen runs on the server it also adds a radiation button, hazard flag
 * checkboxes and combos that pick the hazard exposure component's strategies.
 */
using Sandbox.Definitions;
using Sandbox.Engine.Multiplayer;
using Sandbox.Engine.Physics;
using Sandbox.Game.Components;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Game.Entities.Character.Components;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.GameSystems;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using VRage;
using VRage.Collections;
using VRage.Game.Entity;
using VRage.Input;
using VRage.ModAPI;
using VRage.Network;
using VRage.Plugins;
using VRageMath;
using Sandbox.Engine.Utils;
using Sandbox.Game.Entities.Blocks;
using Sandbox.Game.GameSystems.CoordinateSystem;
using Sandbox.Game.GameSystems.PhysicsRaycasting;
using Sandbox.Game.GameSystems.Trading;
using Sandbox.Game.Gui;
using Sandbox.ModAPI;
using SpaceEngineers.Game.SessionComponents;

namespace SpaceEngineers.Game.GUI.DebugScreens
{
    [MyDebugScreen("Gameplay", "Character Stats")]
    [StaticEventOwner]
    class MyGuiScreenDebugCharacterStats : MyGuiScreenDebugBase
    {
        /// <summary>
        /// Selects which stat ChangeStat writes; it travels as the first event argument, next to
        /// the already scaled float value.
        /// </summary>
        public enum StatType
        {
            Health,
            Radiation,
            RadiationImmunity,
            Oxygen,
            Hydrogen,
            Energy,
            Food,
        }

        /// <summary>
        /// A slider field stays null when its stat or component is missing, and Update skips null
        /// sliders.
        /// </summary>
        private MyGuiControlSlider m_radSlider;
        private MyGuiControlSlider m_healthSlider;
        private MyGuiControlSlider m_oxygenSlider;
        private MyGuiControlSlider m_hydrogenSlider;
        private MyGuiControlSlider m_radImunitySlider;
        private MyGuiControlSlider m_energySlider;
        private MyGuiControlSlider m_foodSlider;

        private const float TWO_BUTTON_XOFFSET = 0.05f;

        /// <summary>
        /// True only while Update writes live values into the sliders; RequestStatChange returns
        /// early during that time, so the refresh is not echoed to the server.
        /// </summary>
        private bool m_screenUpdateInProgress = false;

        public MyGuiScreenDebugCharacterStats()
            : base()
        {
            RecreateControls(true);
        }

        public override void RecreateControls(bool constructor)
        {
            base.RecreateControls(constructor);

            m_scale = 0.7f;
            AddCaption("Character Stats", Color.Yellow.ToVector4(), null, 0.8f);

            AddShareFocusHint();

            // Layout starts half the screen size back from the centre, at the top-left corner,
            // then moves in by 0.02 horizontally and 0.1 vertically.
            m_currentPosition = -m_size.Value / 2f + new Vector2(0.02f, 0.1f);

            AddVerticalSpacing(0.01f * m_scale);

            // Every control depends on a local character; without one, only the notice in the else
            // branch is shown.
            if (MySession.Static?.LocalCharacter != null)
            {
                MyCharacter character = MySession.Static.LocalCharacter;

                AddLabel("Local Character", Color.Yellow, 1f);
                AddVerticalSpacing();

                var stats = character.StatComp;
                if (stats != null)
                {
                    // The Health slider starts at its maximum. The getValue lambdas use the stat
                    // component captured when the controls are built.
                    m_healthSlider = AddSlider("Health", stats.Health.MinValue, stats.Health.MaxValue, stats.Health.MaxValue,
                        getValue: () => stats.Health.Value,
                        changeValue: (value) =>
                        {
                            RequestStatChange(StatType.Health, value);
                        });

                    // Food, radiation and immunity are optional stats, so each gets a slider only
                    // if the character has it.
                    if (stats.Food != null)
                        m_foodSlider = AddSlider("Food", stats.Food.MinValue, stats.Food.MaxValue, stats.Food.MaxValue,
                            getValue: () => stats.Food.Value,
                            changeValue: (value) =>
                            {
                                RequestStatChange(StatType.Food, value);
                            });

                    if (stats.Radiation != null)
                        m_radSlider = AddSlider("Radiation", stats.Radiation.MinValue, stats.Radiation.MaxValue, stats.Radiation.DefaultValue,
                            getValue: () => stats.Radiation.Value,
                            changeValue: (value) =>
                            {
                                RequestStatChange(StatType.Radiation, value);
                            });

                    if (stats.RadiationImmunity != null)
                        m_radImunitySlider = AddSlider("Radiation Immunity", stats.RadiationImmunity.MinValue, stats.RadiationImmunity.MaxValue, stats.RadiationImmunity.DefaultValue,
                            getValue: () => stats.RadiationImmunity.Value,
                            changeValue: (value) =>
                            {
                                RequestStatChange(StatType.RadiationImmunity, value);
                            });
                }

                var oxygen = character.OxygenComponent;
                if (oxygen != null)
                {
                    var oxygenId = MyCharacterOxygenComponent.OxygenId;

                    // Gas sliders show a percentage while the component uses a fill fraction:
                    // reading multiplies by 100 and a change multiplies by 0.01, so 75 on the
                    // slider sends 0.75.
                    m_oxygenSlider = AddSlider("Oxygen", 0f, 100f, 100f,
                    getValue: () => oxygen.GetGasFillLevel(oxygenId) * 100f,
                    changeValue: (value) =>
                    {
                        RequestStatChange(StatType.Oxygen, value * 0.01f);
                    });

                    var hydrogen = MyCharacterOxygenComponent.HydrogenId;

                    m_hydrogenSlider = AddSlider("Hydrogen", 0f, 100f, 100f,
                    getValue: () => oxygen.GetGasFillLevel(hydrogen) * 100f,
                    changeValue: (value) =>
                    {
                        RequestStatChange(StatType.Hydrogen, value * 0.01f);
                    });
                }

                var energy = character.SuitBattery;
                if (energy != null)
                {
                    // The two energy conversions are inverses: slider 50 sends 50 * 0.0000001 =
                    // 0.000005, which reads back as (0.000005 / 0.00001) * 100 = 50.
                    m_energySlider = AddSlider("Energy", 0f, 100f, 100f,
                    getValue: () => (energy.ResourceSource.RemainingCapacity / 0.00001f) * 100f,
                    changeValue: (value) =>
                    {
                        RequestStatChange(StatType.Energy, value * 0.0000001f);
                    });
                }

                // These tools are built only on the server, because Apply and the flags act
                // locally and do not go through ChangeStat.
                if (stats != null && Sync.IsServer)
                {
                    AddButton("Add 1 Radiation", (b) =>
                    {
                        // Looks up the character again at click time, so the click does nothing if
                        // the character is gone by then.
                        var characterStatComponent = MySession.Static?.LocalCharacter?.StatComp;
                        characterStatComponent?.Apply(1f, MyCharacterStatComponent.RADIATION_ID,
                            VRage.Game.MyDamageType.Radioactivity);
                    });

                    // Each checkbox is bound to a static MyFakes field through MemberHelper, so
                    // toggling it writes that field.
                    AddCheckBox("Show hazard sources", null, MemberHelper.GetMember(() => MyFakes.HAZARDS_SHOW_SOURCES_FOR_LOCAL_CHARACTER));
                    AddCheckBox("(EXP) solar query heightmap 15km", null, MemberHelper.GetMember(() => MyFakes.RADIATION_WIP_SOLAR_QUERY_HEIGHT));
                    AddCheckBox("(EXP) solar query storage 3km", null, MemberHelper.GetMember(() => MyFakes.RADIATION_WIP_SOLAR_QUERY_STORAGE));

                    // The component is fetched by its interface and cast to the concrete type; the
                    // strategy combos appear only if that cast succeeds.
                    var exposureComponent = MySession.Static.GetComponentByInterfaceType<Sandbox.ModAPI.IMyHazardExposureComponent>() as MyHazardExposureComponent;
                    if (exposureComponent != null)
                    {
                        AddLabel($"Exposure component update strategy", Color.Yellow, 1f);
                        AddVerticalSpacing();
                        var combo = AddCombo();
                        var j = 0;
                        // Item keys are consecutive positions starting at 0, in enumeration order,
                        // and the strategy name is the visible text.
                        foreach (var s in exposureComponent.GetUpdateStrategies())
                        {
                            combo.AddItem(j++, s.Name);
                        }
                        // The first item is selected before the handler is attached, so this
                        // initial choice does not call SetUpdateStrategy.
                        combo.SelectItemByIndex(0);
                        combo.SelectedItemChanged = delegate (MyGuiControlCombobox ddn)
                        {
                            // GetSelectedValue returns the item key, so the text passed is the
                            // item's position, for example "1" for the second listed strategy.
                            exposureComponent.SetUpdateStrategy(ddn.GetSelectedValue().ToString());
                        };
                        AddLabel("Block source occlusion strategy", Color.Yellow, 1f);
                        AddVerticalSpacing();
                        var combo2 = AddCombo();
                        var k = 0;
                        // Block occlusion strategies use the same key scheme and the same
                        // select-then-attach order as the update strategy combo.
                        foreach (var s in exposureComponent.GetBlockOcclusionStrategies())
                        {
                            combo2.AddItem(k++, s.Name);
                        }
                        combo2.SelectItemByIndex(0);
                        combo2.SelectedItemChanged = delegate (MyGuiControlCombobox ddn)
                        {
                            exposureComponent.SetBlockOcclusionStrategy(ddn.GetSelectedValue().ToString());
                        };
                    }
                }
            }
            else
            {
                AddLabel("No Character present", Color.Orange, 1f);
            }

            AddVerticalSpacing(0.02f);
        }

        /// <summary>
        /// Every slider change funnels through here with the value already scaled for the server.
        /// Nothing is sent while Update is refreshing the sliders.
        /// </summary>
        private void RequestStatChange(StatType type, float value)
        {
            if (m_screenUpdateInProgress)
                return;

            MyMultiplayer.RaiseStaticEvent<StatType, float>(
                    (x) => ChangeStat,
                    type,
                    value);
        }
        /// <summary>
        /// Runs on the server, accepting the event only from admins. It writes to the sender's own
        /// character, found by the sender's id, and does nothing if that player or character is not
        /// found.
        /// </summary>
        [Event, Reliable, Server(ValidationType.Admin)]
        static void ChangeStat(StatType type, float value)
        {
            MyPlayer player;
            if (MySession.Static.Players.TryGetPlayerBySteamId(MyEventContext.Current.Sender.Value, out player) &&
                player.Character != null)
            {
                var stats = player.Character.StatComp;

                // Health, energy and the two gases are written directly; radiation, immunity and
                // food are written only if the character has that stat.
                switch (type)
                {
                    case StatType.Health:
                        stats.Health.Value = value;
                        break;
                    case StatType.Energy:
                        // Sets the suit battery's remaining electricity capacity to the value
                        // exactly as the slider scaled it.
                        player.Character.SuitBattery.ResourceSource.SetRemainingCapacityByType(MyResourceDistributorComponent.ElectricityId, value);
                        break;
                    case StatType.Hydrogen:
                        var hydrogenId = MyCharacterOxygenComponent.HydrogenId;
                        // UpdateStoredGasLevel takes the gas id by ref, hence the local copy of
                        // the static id; the value is a fill fraction.
                        player.Character.OxygenComponent.UpdateStoredGasLevel(ref hydrogenId, value);
                        break;
                    case StatType.Oxygen:
                        var oxygenId = MyCharacterOxygenComponent.OxygenId;
                        player.Character.OxygenComponent.UpdateStoredGasLevel(ref oxygenId, value);
                        break;
                    case StatType.Radiation:
                        if (stats.Radiation != null)
                            stats.Radiation.Value = value;
                        break;
                    case StatType.RadiationImmunity:
                        if (stats.RadiationImmunity != null)
                            stats.RadiationImmunity.Value = value;
                        break;
                    case StatType.Food:
                        if (stats.Food != null)
                            stats.Food.Value = value;
                        break;
                }
            }
        }

        public override string GetFriendlyName()
        {
            return "MyGuiScreenDebugCharacterStats";
        }

        public override bool Update(bool hasFocus)
        {
            // The flag is set before any slider value is assigned and cleared afterwards,
            // bracketing every assignment in this method.
            m_screenUpdateInProgress = true;

            var stats = MySession.Static?.LocalCharacter?.StatComp;
            if (stats != null)
            {
                // A slider the user is currently dragging is skipped so the live value does not
                // overwrite their input; a stat that is missing shows 0.
                if (m_radSlider != null && !m_radSlider.IsCurrentlyHandlingInput)
                    m_radSlider.Value = stats.Radiation != null ? stats.Radiation.Value : 0f;

                // Uses the same scaling as the energy slider's getValue lambda, so the user and
                // the refresh see the same numbers.
                if (m_energySlider != null && !m_energySlider.IsCurrentlyHandlingInput)
                    m_energySlider.Value = (MySession.Static.LocalCharacter.SuitBattery.ResourceSource.RemainingCapacity / 0.00001f) * 100f;

                if (m_healthSlider != null && !m_healthSlider.IsCurrentlyHandlingInput)
                    m_healthSlider.Value = stats.Health.Value;

                if (m_hydrogenSlider != null && !m_hydrogenSlider.IsCurrentlyHandlingInput)
                    m_hydrogenSlider.Value = MySession.Static.LocalCharacter.OxygenComponent.GetGasFillLevel(MyCharacterOxygenComponent.HydrogenId) * 100f;

                if (m_oxygenSlider != null && !m_oxygenSlider.IsCurrentlyHandlingInput)
                    m_oxygenSlider.Value = MySession.Static.LocalCharacter.OxygenComponent.GetGasFillLevel(MyCharacterOxygenComponent.OxygenId) * 100f;

                if (m_radImunitySlider != null && !m_radImunitySlider.IsCurrentlyHandlingInput)
                    m_radImunitySlider.Value = stats.RadiationImmunity != null ? stats.RadiationImmunity.Value : 0f;

                if (m_foodSlider != null && !m_foodSlider.IsCurrentlyHandlingInput)
                    m_foodSlider.Value = stats.Food != null ? stats.Food.Value : 0f;
            }

            // Cleared before base.Update, so slider changes handled during the base update are
            // sent normally.
            m_screenUpdateInProgress = false;

            return base.Update(hasFocus);
        }

        #region listeners
        /// <summary>
        /// These listeners repeat the scaling of the slider lambdas: health, food, radiation and
        /// immunity pass through raw, gases are multiplied by 0.01 and energy by 0.0000001.
        /// </summary>
        private void OnHealthSliderChanged(float value)
        {
            RequestStatChange(StatType.Health, value);
        }

        private void OnFoodSliderChanged(float value)
        {
            RequestStatChange(StatType.Food, value);
        }

        private void OnRadSliderChanged(float value)
        {
            RequestStatChange(StatType.Radiation, value);
        }

        private void OnRadProtectionSliderChanged(float value)
        {
            RequestStatChange(StatType.RadiationImmunity, value);
        }

        private void OnOxygenSliderChanged(float value)
        {
            RequestStatChange(StatType.Oxygen, value * 0.01f);
        }

        private void OnHydrogenSliderChanged(float value)
        {
            RequestStatChange(StatType.Hydrogen, value * 0.01f);
        }

        private void OnEnergySliderChanged(float value)
        {
            RequestStatChange(StatType.Energy, value * 0.0000001f);
        }
        #endregion
    }
}
