/*
 * Gives a functional block its lights. It wraps a MyLightingLogic, forwards its settings to it and
 * answers its events by applying state, intensity, glare and emissivity to the logic's MyLight
 * objects. Initialize runs on the first OnAddedToScene. By then Init has stored the definition and
 * Deserialize, if called, the saved builder, and Initialize clamps each saved value into the
 * logic's bounds. Updates switch between per-frame parallel work and a check every 100th frame.
 * The switch depends on camera distance and on whether the logic needs per-frame updates. Terminal
 * controls and toolbar actions find the component through the block's component container and
 * write through the Sync properties.
 */
using System;
using Sandbox;
using Sandbox.Common.ObjectBuilders;
using Sandbox.Definitions;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.EntityComponents;
using Sandbox.Game.Gui;
using Sandbox.Game.Lights;
using Sandbox.Game.Localization;
using Sandbox.Game.World;
using Sandbox.ModAPI;
using Sandbox.ModAPI.Ingame;
using Sandbox.Graphics.GUI;
using VRage;
using VRage.Collections;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.Game.ModAPI.Ingame;
using VRage.Game.ObjectBuilders.ComponentSystem;
using VRage.Library.Utils;
using VRage.Game.ModAPI;
using VRage.Utils;
using VRageMath;
using VRageRender.Lights;
using VRage.Sync;

namespace SpaceEngineers.Game.EntityComponents.Blocks
{
    [MyComponentType(typeof(MyLightingComponent), typeof(Sandbox.ModAPI.IMyLightingComponent), typeof(Sandbox.ModAPI.Ingame.IMyLightingComponent))]
    [MyEntityDependencyType(typeof(Sandbox.ModAPI.Ingame.IMyFunctionalBlock))]
    [MyComponentBuilder(typeof(MyObjectBuilder_LightingComponent), true)]
    public class MyLightingComponent : Sandbox.Game.EntityComponents.MyUpdatingEntityComponent, Sandbox.Game.Entities.Interfaces.IMyLightingLogicSync, Sandbox.ModAPI.IMyLightingComponent, Sandbox.ModAPI.Ingame.IMyLightingComponent, Sandbox.Game.Screens.Terminal.Controls.IMyTerminalControlsProviderComponent
    {
        /// <summary>
        /// Squared distance, compared against LengthSquared, so lights farther than 5000 units from
        /// the camera (5000 × 5000 = 25,000,000) stop per-frame updates. A camera 6000 units away
        /// gives 36,000,000, which is over the limit.
        /// </summary>
        private const int MAX_LIGHT_UPDATE_DISTANCE_SQ = 25000000;
        /// <summary>
        /// Decimal places in the slider's value text: a value of 2.34 is written with one decimal,
        /// as 2.3.
        /// </summary>
        private const int NUM_DECIMALS = 1;
        /// <summary>
        /// Set by Init. An as-cast leaves it null for any other definition type, and OnAddedToScene
        /// then marks the component as failed instead of initializing.
        /// </summary>
        private MyLightingComponentDefinition m_componentDefinition;
        /// <summary>
        /// Kept from Deserialize until Initialize reads it. When null, Initialize uses a freshly
        /// created builder instead.
        /// </summary>
        private MyObjectBuilder_LightingComponent m_deserializedBuilder;
        /// <summary>
        /// Direct cast of Entity, so any property or method using it throws InvalidCastException if
        /// the owning entity is not a MyFunctionalBlock.
        /// </summary>
        private Sandbox.Game.Entities.Cube.MyFunctionalBlock FunctionalBlock { get { return (Sandbox.Game.Entities.Cube.MyFunctionalBlock)Entity; } }
        /// <summary>
        /// Filled by UpdateGlare before it calls UpdateIntensity, which multiplies by the flare's
        /// intensity.
        /// </summary>
        private MyFlareDefinition m_flare;
        /// <summary>
        /// Null until Initialize. OnAddedToScene tests it to create the logic only once, and every
        /// forwarding property below dereferences it.
        /// </summary>
        private MyLightingLogic m_lightingLogic;
        /// <summary>
        /// Stays false until UpdateEmissivity finds lights and an assigned render object. Each
        /// update method retries through EnsureInitialEmissivityIsUpdated until then.
        /// </summary>
        private bool m_isEmissiveMaterialUpdated;
        public override string ComponentTypeDebugString
        {
            get { return "MyLightingComponent"; }
        }
        public float CurrentLightPower
        {
            get { return m_lightingLogic.CurrentLightPower; }
        }
        public VRageMath.MyBounds ReflectorRadiusBounds
        {
            get { return m_lightingLogic.ReflectorRadiusBounds; }
        }
        public float Offset
        {
            get
            {
                return m_lightingLogic.Offset;
            }
            set
            {
                m_lightingLogic.Offset = value;
            }
        }
        /// <summary>
        /// Colour used when the saved builder has no colour (alpha -1): warm white (255, 255, 222)
        /// on large grids and pale blue (206, 235, 255) on small ones. It depends on IsLargeLight,
        /// which Initialize sets before reading this.
        /// </summary>
        private Vector4 LightColorDef
        {
            get
            {
                return IsLargeLight ? new Color(255, 255, 222).ToVector4() : new Color(206, 235, 255).ToVector4();
            }
        }
        /// <summary>
        /// The Falloff slider passes this as its extra visibility test, so a subclass returning
        /// false hides that slider.
        /// </summary>
        protected virtual bool SupportsFalloff
        {
            get { return true; }
        }
        /// <summary>
        /// Decided once in Initialize from the grid size of the grid the block is on at that time.
        /// </summary>
        public bool IsLargeLight
        {
            get;
            private set;
        }
        public Color Color
        {
            get
            {
                return m_lightingLogic.Color;
            }
            set
            {
                m_lightingLogic.Color = value;
            }
        }
        /// <summary>
        /// Terminal controls and actions write these Sync values rather than the plain properties.
        /// Initialize gives each numeric one its definition range with ValidateRange.
        /// </summary>
        public Sync<Color, SyncDirection.BothWays> LightColorSync
        {
            get;
        }
        public float Radius
        {
            get
            {
                return m_lightingLogic.Radius;
            }
            set
            {
                m_lightingLogic.Radius = value;
            }
        }
        public float ReflectorRadius
        {
            get
            {
                return m_lightingLogic.ReflectorRadius;
            }
            set
            {
                m_lightingLogic.ReflectorRadius = value;
            }
        }
        public Sync<float, SyncDirection.BothWays> LightRadiusSync
        {
            get;
        }
        public float BlinkLength
        {
            get
            {
                return m_lightingLogic.BlinkLength;
            }
            set
            {
                m_lightingLogic.BlinkLength = value;
            }
        }
        public float BlinkOffset
        {
            get
            {
                return m_lightingLogic.BlinkOffset;
            }
            set
            {
                m_lightingLogic.BlinkOffset = value;
            }
        }
        public float BlinkIntervalSeconds
        {
            get
            {
                return m_lightingLogic.BlinkIntervalSeconds;
            }
            set
            {
                m_lightingLogic.BlinkIntervalSeconds = value;
            }
        }
        public Sync<float, SyncDirection.BothWays> BlinkIntervalSecondsSync
        {
            get;
        }
        public Sync<float, SyncDirection.BothWays> BlinkLengthSync
        {
            get;
        }
        public Sync<float, SyncDirection.BothWays> BlinkOffsetSync
        {
            get;
        }
        public virtual float Falloff
        {
            get
            {
                return m_lightingLogic.Falloff;
            }

            set
            {
                m_lightingLogic.Falloff = value;
            }
        }
        public float Intensity
        {
            get
            {
                return m_lightingLogic.Intensity;
            }

            set
            {
                m_lightingLogic.Intensity = value;
            }
        }
        public Sync<float, SyncDirection.BothWays> IntensitySync
        {
            get;
        }
        public Sync<float, SyncDirection.BothWays> LightFalloffSync
        {
            get;
        }
        public Sync<float, SyncDirection.BothWays> LightOffsetSync
        {
            get;
        }
        /// <summary>
        /// Passed back as the priority for creating this provider's terminal controls.
        /// </summary>
        public int TerminalControlCreationPriority
        {
            get { return 0; }
        }
        /// <summary>
        /// The controls of the settings the light syncs, within its definition's ranges, with their actions, and the actions that set the
        /// colour, radius and blink interval to their parameters; they show and act on the block type's blocks that have a light.
        /// </summary>
        public void CreateTerminalControls<T>() where T : Sandbox.Game.Entities.Cube.MyTerminalBlock
        {
            // The getter reads the logic's colour, while the setter goes through LightColorSync.
            var color = new MyTerminalControlColor<T>("Color", MySpaceTexts.BlockPropertyTitle_LightColor);
            color.Getter = b => GetLightingComponent(b).Color;
            color.Setter = (b, v) => GetLightingComponent(b).LightColorSync.Value = v;
            color.Visible = HasLight;
            MyTerminalControlFactory.AddControl(color);
            // A reflector's radius has the reflector's range, as its sync does.
            AddSlider<T>("Radius", MySpaceTexts.BlockPropertyTitle_LightRadius, c => c.m_lightingLogic.IsReflector ? c.m_componentDefinition.LightReflectorRadius : c.m_componentDefinition.LightRadius, c => c.Radius, c => c.LightRadiusSync);
            AddSlider<T>("Intensity", MySpaceTexts.BlockPropertyTitle_LightIntensity, c => c.m_componentDefinition.LightIntensity, c => c.Intensity, c => c.IntensitySync);
            AddSlider<T>("Falloff", MySpaceTexts.BlockPropertyTitle_LightFalloff, c => c.m_componentDefinition.LightFalloff, c => c.Falloff, c => c.LightFalloffSync, c => c.SupportsFalloff);
            AddSlider<T>("Offset", MySpaceTexts.BlockPropertyTitle_LightOffset, c => c.m_componentDefinition.LightOffset, c => c.Offset, c => c.LightOffsetSync);
            AddSlider<T>("BlinkInterval", MySpaceTexts.BlockPropertyTitle_LightBlinkInterval, c => c.m_componentDefinition.BlinkIntervalSeconds, c => c.BlinkIntervalSeconds, c => c.BlinkIntervalSecondsSync);
            AddSlider<T>("BlinkLength", MySpaceTexts.BlockPropertyTitle_LightBlinkLength, c => c.m_componentDefinition.BlinkLength, c => c.BlinkLength, c => c.BlinkLengthSync);
            AddSlider<T>("BlinkOffset", MySpaceTexts.BlockPropertyTitle_LightBlinkOffset, c => c.m_componentDefinition.BlinkOffset, c => c.BlinkOffset, c => c.BlinkOffsetSync);
            // Red, green and blue, then a single value: the slots a toolbar fills with the chosen values.
            MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetColor", MyTexts.Get(MySpaceTexts.BlockActionTitle_SetLightColor), OnSetColorApplied, HasLight, MyTerminalActionIcons.SET_VALUE)
            {
                ParameterDefinitions = { TerminalActionParameter.Get(string.Empty), TerminalActionParameter.Get(string.Empty), TerminalActionParameter.Get(string.Empty) }
            });
            MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetRadius", MyTexts.Get(MySpaceTexts.BlockActionTitle_SetLightRadius), OnSetRadiusApplied, HasLight, MyTerminalActionIcons.SET_VALUE)
            {
                ParameterDefinitions = { TerminalActionParameter.Get(string.Empty) }
            });
            MyTerminalControlFactory.AddAction(new MyTerminalAction<T>("SetBlinkInterval", MyTexts.Get(MySpaceTexts.BlockActionTitle_SetLightBlinkInterval), OnSetBlinkIntervalApplied, HasLight, MyTerminalActionIcons.SET_VALUE)
            {
                ParameterDefinitions = { TerminalActionParameter.Get(string.Empty) }
            });
        }

        /// <summary>A slider of a synced setting: it reads the light's value and writes through the sync (which holds it within its range), with its step actions.</summary>
        private static void AddSlider<T>(string id, VRage.Utils.MyStringId title, Func<MyLightingComponent, MyBounds> bounds, Func<MyLightingComponent, float> getter,
            Func<MyLightingComponent, Sync<float, SyncDirection.BothWays>> sync, Func<MyLightingComponent, bool> visible = null) where T : Sandbox.Game.Entities.Cube.MyTerminalBlock
        {
            // Sliders get a blank tooltip. The range, default and value are all read per block
            // when the control is shown.
            var slider = new MyTerminalControlSlider<T>(id, title, MySpaceTexts.Blank);
            // Limits come from the block's own definition each time, so blocks with different
            // definitions, or a reflector versus a plain light, get different ranges.
            slider.SetLimits(b => bounds(GetLightingComponent(b)).Min, b => bounds(GetLightingComponent(b)).Max);
            slider.DefaultValueGetter = b => bounds(GetLightingComponent(b)).Default;
            slider.Getter = b => getter(GetLightingComponent(b));
            // The value is written to the Sync, not to the property.
            slider.Setter = (b, v) => sync(GetLightingComponent(b)).Value = v;
            // Shows the value through MyValueFormatter with NUM_DECIMALS places.
            slider.Writer = (b, result) => result.Append(MyValueFormatter.GetFormatedFloat(getter(GetLightingComponent(b)), NUM_DECIMALS));
            // Hidden on blocks without the component. A null extra predicate counts as true, so
            // only Falloff uses one.
            slider.Visible = b => HasLight(b) && (visible?.Invoke(GetLightingComponent(b)) ?? true);
            // Creates the slider's step actions with step 0.05, visible under the same test as the
            // slider.
            slider.EnableActions<T>(0.05f, slider.Visible);
            MyTerminalControlFactory.AddControl(slider);
        }

        /// <summary>
        /// True when the block's component container holds a MyLightingComponent.
        /// </summary>
        private static bool HasLight<T>(T block) where T : Sandbox.Game.Entities.Cube.MyTerminalBlock => GetLightingComponent(block) != null;
        public MyLightingComponent()
        {
            // Marks the component for parallel updating, which UpdateAfterSimulationParallel
            // relies on.
            this.UpdateParallel = true;
        }
        /// <summary>
        /// Only stores the definition. The logic is built later in Initialize.
        /// </summary>
        public override void Init(VRage.Game.MyComponentDefinitionBase definition)
        {
            base.Init(definition);
            m_componentDefinition = definition as MyLightingComponentDefinition;
        }
        private void Initialize()
        {
            // The logic gets the block, the definition and this component as its sync source.
            m_lightingLogic = new MyLightingLogic(FunctionalBlock, (Sandbox.Game.Lights.IMyLightingComponentDefinition)m_componentDefinition, this);
            // Each handler added here has a matching removal in
            // UnsubscribeFromGridAndLightingLogic. Delegates built with new over the same target
            // and method compare equal, which is why those removals work.
            m_lightingLogic.OnPropertiesChanged += new Action(FunctionalBlock.RaisePropertiesChanged);
            m_lightingLogic.OnUpdateEnabled += new Action<bool>(UpdateEnabled);
            m_lightingLogic.OnIntensityUpdated += new Action(UpdateIntensity);
            m_lightingLogic.OnInitLight += new Action<MyLight, Vector4, float, float>(InitLight);
            m_lightingLogic.OnEmissivityUpdated += new Action<bool>(UpdateEmissivity);
            m_lightingLogic.OnRadiusUpdated += new Action<float>(UpdateRadius);
            // Must come before the colour line, because LightColorDef reads IsLargeLight.
            this.IsLargeLight = FunctionalBlock.CubeGrid.GridSizeEnum == MyCubeSize.Large;
            // With no saved builder, the values of a newly constructed builder decide each setting
            // below.
            var builder = m_deserializedBuilder ?? new MyObjectBuilder_LightingComponent();
            // A saved alpha of -1 means no colour was stored, so the size-based default is used.
            m_lightingLogic.Color = builder.ColorAlpha == -1 ? LightColorDef : new Vector4(builder.ColorRed, builder.ColorGreen, builder.ColorBlue, builder.ColorAlpha);
            // Reflectors get the reflector radius range, matching the Radius slider's limits.
            LightRadiusSync.ValidateRange(m_lightingLogic.IsReflector ? m_componentDefinition.LightReflectorRadius : m_componentDefinition.LightRadius);
            LightFalloffSync.ValidateRange(m_componentDefinition.LightFalloff);
            // A value of -1, NaN or infinity falls back to the bound's default, and anything else
            // is clamped. With bounds 1 to 20, a saved 50 becomes 20 and a saved 5 stays 5.
            m_lightingLogic.Radius = m_lightingLogic.RadiusBounds.Clamp(builder.Radius == -1 || !builder.Radius.IsValid() ? m_lightingLogic.RadiusBounds.Default : builder.Radius);
            m_lightingLogic.ReflectorRadius = m_lightingLogic.ReflectorRadiusBounds.Clamp(builder.ReflectorRadius == -1 || !builder.ReflectorRadius.IsValid() ? m_lightingLogic.ReflectorRadiusBounds.Default : builder.ReflectorRadius);
            m_lightingLogic.Falloff = m_lightingLogic.FalloffBounds.Clamp(builder.Falloff == -1 || !builder.Falloff.IsValid() ? m_lightingLogic.FalloffBounds.Default : builder.Falloff);
            BlinkIntervalSecondsSync.ValidateRange(m_componentDefinition.BlinkIntervalSeconds);
            // Blink, intensity and offset are set through SetLocalValue on their Sync, after
            // ValidateRange. Radius, reflector radius and falloff go straight to the logic.
            BlinkIntervalSecondsSync.SetLocalValue(m_lightingLogic.BlinkIntervalSecondsBounds.Clamp(builder.BlinkIntervalSeconds == -1 || !builder.BlinkIntervalSeconds.IsValid() ? m_lightingLogic.BlinkIntervalSecondsBounds.Default : builder.BlinkIntervalSeconds));
            BlinkLengthSync.ValidateRange(m_componentDefinition.BlinkLength);
            BlinkLengthSync.SetLocalValue(m_lightingLogic.BlinkLengthBounds.Clamp(builder.BlinkLength == -1 || !builder.BlinkLength.IsValid() ? m_lightingLogic.BlinkLengthBounds.Default : builder.BlinkLength));
            BlinkOffsetSync.ValidateRange(m_componentDefinition.BlinkOffset);
            BlinkOffsetSync.SetLocalValue(m_lightingLogic.BlinkOffsetBounds.Clamp(builder.BlinkOffset == -1 || !builder.BlinkOffset.IsValid() ? m_lightingLogic.BlinkOffsetBounds.Default : builder.BlinkOffset));
            IntensitySync.ValidateRange(m_componentDefinition.LightIntensity);
            IntensitySync.SetLocalValue(m_lightingLogic.IntensityBounds.Clamp(builder.Intensity == -1 || !builder.Intensity.IsValid() ? m_lightingLogic.IntensityBounds.Default : builder.Intensity));
            LightOffsetSync.ValidateRange(m_componentDefinition.LightOffset);
            LightOffsetSync.SetLocalValue(m_lightingLogic.OffsetBounds.Clamp(builder.Offset == -1 || !builder.Offset.IsValid() ? m_lightingLogic.OffsetBounds.Default : builder.Offset));
            // Runs after every value above is in place, so the logic starts from the restored
            // settings.
            m_lightingLogic.Initialize();
            // Only non-dedicated instances schedule UpdateOnceBeforeFrame here, so a dedicated
            // server never starts the update cycle from this point.
            if (!Sandbox.Engine.Platform.Game.IsDedicated)
                NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
            // Every block handler added here is removed again in OnBeforeRemovedFromContainer.
            FunctionalBlock.IsWorkingChanged += CubeBlock_OnIsWorkingChanged;
            FunctionalBlock.CubeGridChanged += CubeBlock_OnCubeGridChanged;
            FunctionalBlock.OnBlockModelChange += CubeBlock_OnBlockModelChange;
            FunctionalBlock.OnBlockDisableUpdates += CubeBlock_OnBlockDisableUpdates;
            FunctionalBlock.OnBlockUpdateVisual += CubeBlock_OnBlockUpdateVisual;
            FunctionalBlock.OnBlockRegisteredToGridSystems += CubeBlock_OnBlockRegisteredToGridSystems;
            // Bound to the grid current at this moment. UnsubscribeFromGridAndLightingLogic
            // removes it from whatever grid the block is on then.
            FunctionalBlock.CubeGrid.IsPreviewChanged += CubeGrid_OnIsPreviewChanged;
        }
        /// <summary>
        /// Called through OnInitLight for each light. UpdateGlare at the end also looks up the
        /// flare and sets the intensity.
        /// </summary>
        protected virtual void InitLight(MyLight light, Vector4 color, float radius, float falloff)
        {
            light.Start(color, radius, FunctionalBlock.DisplayNameText);
            light.Falloff = falloff;
            UpdateGlare(light);
        }
        /// <summary>
        /// Creates the logic only on the first add, since m_lightingLogic is never cleared again in
        /// this class.
        /// </summary>
        public override void OnAddedToScene()
        {
            base.OnAddedToScene();
            if (m_lightingLogic != null)
                return;
            // Sets FailedOnSceneAdd instead of initializing when Init got no lighting definition.
            if (m_componentDefinition == null)
            {
                this.FailedOnSceneAdd = true;
                return;
            }
            Initialize();
            m_lightingLogic?.OnAddedToScene();
        }
        /// <summary>
        /// Adds or removes only the EACH_FRAME flag and leaves the 100th-frame flag to the callers.
        /// </summary>
        private void SetParallelUpdate(bool enabled)
        {
            if (enabled)
                NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.EACH_FRAME;
            else NeedsUpdate &= ~VRage.ModAPI.MyEntityUpdateEnum.EACH_FRAME;
        }
        /// <summary>
        /// Preview grids get a single logic update and no recurring updates. Other grids go
        /// per-frame if the logic needs it, otherwise every 100th frame on non-dedicated instances.
        /// </summary>
        public override void UpdateOnceBeforeFrame()
        {
            EnsureInitialEmissivityIsUpdated();
            m_lightingLogic.UpdateOnceBeforeFrame();
            var grid = FunctionalBlock.CubeGrid;
            if (grid != null && grid.IsPreview)
            {
                m_lightingLogic.IsPreview = true;
                m_lightingLogic.UpdateAfterSimulation();
            }
            else
            {
                if (m_lightingLogic.NeedPerFrameUpdate)
                {
                    SetParallelUpdate(true);
                }
                else
                {
                    if (!Sandbox.Engine.Platform.Game.IsDedicated)
                        NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.EACH_100TH_FRAME;
                }
            }
        }
        /// <summary>
        /// A far camera or a logic that no longer needs per-frame work both end per-frame updates
        /// and fall back to the 100th-frame check. Otherwise the logic is updated once this frame.
        /// </summary>
        public override void UpdateAfterSimulationParallel()
        {
            EnsureInitialEmissivityIsUpdated();
            // Squared distance from the main camera to the block, so the comparison needs no
            // square root.
            var distance = (MySector.MainCamera.Position - Entity.PositionComp.GetPosition()).LengthSquared();
            if (distance > MAX_LIGHT_UPDATE_DISTANCE_SQ)
            {
                SetParallelUpdate(false);
                NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.EACH_100TH_FRAME;
            }
            else
            {
                m_lightingLogic.UpdateAfterSimulation();
                if (!m_lightingLogic.NeedPerFrameUpdate)
                {
                    SetParallelUpdate(false);
                    NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.EACH_100TH_FRAME;
                }
            }
        }
        /// <summary>
        /// Keeps running every 100th frame while far. Once near and the logic needs per-frame work,
        /// it turns per-frame on and its own 100th-frame flag off, handing control back to
        /// UpdateAfterSimulationParallel.
        /// </summary>
        public override void UpdateAfterSimulation100()
        {
            EnsureInitialEmissivityIsUpdated();
            var distance = (MySector.MainCamera.Position - Entity.PositionComp.GetPosition()).LengthSquared();
            if (distance > MAX_LIGHT_UPDATE_DISTANCE_SQ)
            {
                SetParallelUpdate(false);
                return;
            }
            var needPerFrameUpdate = m_lightingLogic.NeedPerFrameUpdate;
            SetParallelUpdate(needPerFrameUpdate);
            if (needPerFrameUpdate)
            {
                //Disable 100th frame updating since we are running on every frame instead
                this.NeedsUpdate &= ~VRage.ModAPI.MyEntityUpdateEnum.EACH_100TH_FRAME;
            }
        }
        /// <summary>
        /// Cheap after the first success, since it only tests the flag.
        /// </summary>
        private void EnsureInitialEmissivityIsUpdated()
        {
            if (m_isEmissiveMaterialUpdated == false)
            {
                UpdateEmissivity(true);
            }
        }
        /// <summary>
        /// Answers OnUpdateEnabled by switching light and glare together for every light.
        /// </summary>
        protected virtual void UpdateEnabled(bool state)
        {
            foreach (var light in m_lightingLogic.Lights)
            {
                light.LightOn = state;
                light.GlareOn = state;
            }
        }
        /// <summary>
        /// Answers OnIntensityUpdated. Light intensity is twice the power, and the glare never
        /// drops below the flare's own intensity. With a flare intensity of 1 and power 0.5 the
        /// glare is raised to 1, while power 3 gives glare 3. The bulb colour is then recomputed.
        /// </summary>
        protected virtual void UpdateIntensity()
        {
            // Power is the logic's current power scaled by the Intensity setting.
            float power = m_lightingLogic.CurrentLightPower * this.Intensity;
            foreach (var light in m_lightingLogic.Lights)
            {
                light.Intensity = power * 2;
                float glareIntensity = m_flare.Intensity * power;
                if (glareIntensity < m_flare.Intensity)
                    glareIntensity = m_flare.Intensity;
                light.GlareIntensity = glareIntensity;
            }
            m_lightingLogic.BulbColor = m_lightingLogic.ComputeBulbColor();
        }
        /// <summary>
        /// Glare shows only when the light is on and neither the block nor its grid is a preview.
        /// </summary>
        private void UpdateGlare(MyLight light)
        {
            light.GlareOn = light.LightOn && !FunctionalBlock.IsPreview && !FunctionalBlock.CubeGrid.IsPreview;
            // This value is provisional: UpdateIntensity at the end replaces it.
            light.GlareIntensity = 0.4f;
            light.GlareQuerySize = 0.2f;
            light.GlareType = MyGlareTypeEnum.Normal;
            var id = new MyDefinitionId(typeof(MyObjectBuilder_FlareDefinition), m_componentDefinition.Flare);
            // The flare comes from the definition's Flare subtype. An unknown id yields a new
            // MyFlareDefinition instead of null.
            m_flare = MyDefinitionManager.Static.GetDefinition(id) as MyFlareDefinition ?? new MyFlareDefinition();
            light.GlareSize = m_flare.Size;
            light.SubGlares = m_flare.SubGlares;
            UpdateIntensity();
        }
        /// <summary>
        /// Returns without setting m_isEmissiveMaterialUpdated when there are no lights or the
        /// first render object id is unassigned, so the next update tries again.
        /// </summary>
        protected virtual void UpdateEmissivity(bool force = false)
        {
            bool hasRenderObjectId = Entity.Render.RenderObjectIDs.Length > 0 &&
                                     Entity.Render.RenderObjectIDs[0] != VRageRender.MyRenderProxy.RENDER_ID_UNASSIGNED;

            if (m_lightingLogic.Lights == null || !hasRenderObjectId)
            {
                return;
            }

            m_lightingLogic.IsEmissiveMaterialDirty = true;
            m_lightingLogic.UpdateEmissiveMaterial();

            m_isEmissiveMaterialUpdated = true;
        }
        /// <summary>
        /// Refreshes the logic's visuals, then re-applies glare to each light and updates it, and
        /// finally the emissive material.
        /// </summary>
        private void CubeBlock_OnBlockUpdateVisual(MyCubeBlock block)
        {
            m_lightingLogic.UpdateVisual();

            foreach (var light in m_lightingLogic.Lights)
            {
                UpdateGlare(light);
                light.UpdateLight();
            }

            UpdateEmissivity(true);
        }
        /// <summary>
        /// Empty here. It answers OnRadiusUpdated so subclasses can react to radius changes.
        /// </summary>
        protected virtual void UpdateRadius(float value)
        {
        }
        /// <summary>
        /// On clients, schedules one UpdateOnceBeforeFrame to re-decide update frequency after the
        /// block joins grid systems.
        /// </summary>
        private void CubeBlock_OnBlockRegisteredToGridSystems(MyCubeBlock block)
        {
            if (Sandbox.Engine.Platform.Game.IsDedicated)
                return;
            NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
        }
        /// <summary>
        /// On clients, tells the logic the model changed and schedules UpdateOnceBeforeFrame to
        /// re-evaluate updates.
        /// </summary>
        private void CubeBlock_OnBlockModelChange(MyCubeBlock block)
        {
            if (Sandbox.Engine.Platform.Game.IsDedicated)
                return;
            m_lightingLogic.OnModelChange();
            NeedsUpdate |= VRage.ModAPI.MyEntityUpdateEnum.BEFORE_NEXT_FRAME;
        }
        /// <summary>
        /// Stops only per-frame updates. Any 100th-frame flag is left as it is.
        /// </summary>
        private void CubeBlock_OnBlockDisableUpdates(MyCubeBlock block)
        {
            SetParallelUpdate(false);
        }
        /// <summary>
        /// Closes the lights and detaches from the grid and logic, but leaves the block handlers
        /// and m_lightingLogic in place.
        /// </summary>
        public override void OnRemovedFromScene()
        {
            UnsubscribeFromGridAndLightingLogic();
            base.OnRemovedFromScene();
        }
        /// <summary>
        /// Detaches from the grid and logic as on scene removal, then also removes every block
        /// handler that Initialize added.
        /// </summary>
        public override void OnBeforeRemovedFromContainer()
        {
            UnsubscribeFromGridAndLightingLogic();

            FunctionalBlock.IsWorkingChanged -= CubeBlock_OnIsWorkingChanged;
            FunctionalBlock.CubeGridChanged -= CubeBlock_OnCubeGridChanged;
            FunctionalBlock.OnBlockModelChange -= CubeBlock_OnBlockModelChange;
            FunctionalBlock.OnBlockDisableUpdates -= CubeBlock_OnBlockDisableUpdates;
            FunctionalBlock.OnBlockUpdateVisual -= CubeBlock_OnBlockUpdateVisual;
            FunctionalBlock.OnBlockRegisteredToGridSystems -= CubeBlock_OnBlockRegisteredToGridSystems;

            base.OnBeforeRemovedFromContainer();
        }
        /// <summary>
        /// The grid may already be gone, hence the null check. The logic part is skipped when
        /// Initialize never ran.
        /// </summary>
        private void UnsubscribeFromGridAndLightingLogic()
        {
            if (FunctionalBlock.CubeGrid != null)
            {
                FunctionalBlock.CubeGrid.IsPreviewChanged -= CubeGrid_OnIsPreviewChanged;
            }
            if (m_lightingLogic != null)
            {
                m_lightingLogic.CloseLights();
                m_lightingLogic.OnPropertiesChanged -= new System.Action(FunctionalBlock.RaisePropertiesChanged);
                m_lightingLogic.OnUpdateEnabled -= new System.Action<bool>(UpdateEnabled);
                m_lightingLogic.OnIntensityUpdated -= new System.Action(UpdateIntensity);
                m_lightingLogic.OnInitLight -= new System.Action<MyLight, VRageMath.Vector4, float, float>(InitLight);
                m_lightingLogic.OnEmissivityUpdated -= new System.Action<bool>(UpdateEmissivity);
                m_lightingLogic.OnRadiusUpdated -= new System.Action<float>(UpdateRadius);
            }
        }
        /// <summary>
        /// Assumes Initialize has run, since it reads m_lightingLogic. The colour is stored as its
        /// vector components, so alpha is its own field. The four Sync values convert to float on
        /// assignment.
        /// </summary>
        public override MyObjectBuilder_ComponentBase Serialize(bool copy = false)
        {
            var builder = base.Serialize(copy) as MyObjectBuilder_LightingComponent;
            Vector4 color = m_lightingLogic.Color.ToVector4();
            builder.ColorRed = color.X;
            builder.ColorGreen = color.Y;
            builder.ColorBlue = color.Z;
            builder.ColorAlpha = color.W;
            builder.Radius = m_lightingLogic.Radius;
            builder.ReflectorRadius = m_lightingLogic.ReflectorRadius;
            builder.Falloff = Falloff;
            builder.Intensity = IntensitySync;
            builder.BlinkIntervalSeconds = BlinkIntervalSecondsSync;
            builder.BlinkLength = BlinkLengthSync;
            builder.BlinkOffset = BlinkOffsetSync;
            builder.Offset = LightOffsetSync;
            return builder;
        }
        /// <summary>
        /// Only stores the builder for Initialize. A builder of another type is stored as null,
        /// giving default settings.
        /// </summary>
        public override void Deserialize(MyObjectBuilder_ComponentBase builder)
        {
            base.Deserialize(builder);
            m_deserializedBuilder = builder as MyObjectBuilder_LightingComponent;
        }
        /// <summary>
        /// Always saved with the entity.
        /// </summary>
        public override bool IsSerialized()
        {
            return true;
        }
        /// <summary>
        /// Marks position and emissive material dirty. On clients it also turns on per-frame
        /// updates so the logic applies the change.
        /// </summary>
        private void CubeBlock_OnIsWorkingChanged(MyCubeBlock block)
        {
            m_lightingLogic.IsPositionDirty = true;
            m_lightingLogic.IsEmissiveMaterialDirty = true;
            if (!Sandbox.Engine.Platform.Game.IsDedicated)
                SetParallelUpdate(true);
        }
        /// <summary>
        /// A grid change only marks the position for the logic to recompute.
        /// </summary>
        private void CubeBlock_OnCubeGridChanged(VRage.Game.ModAPI.Ingame.IMyCubeGrid grid)
        {
            m_lightingLogic.IsPositionDirty = true;
        }
        /// <summary>
        /// Defers the visual refresh through MySandboxGame.Static.Invoke instead of running it
        /// inside the event.
        /// </summary>
        private void CubeGrid_OnIsPreviewChanged(bool isPreview)
        {
            MySandboxGame.Static.Invoke(() =>
            {
                if (!FunctionalBlock.MarkedForClose && FunctionalBlock.CubeGrid?.MarkedForClose == false) //check grid mark, as this can de called before the functional block is marked
                {
                    CubeBlock_OnBlockUpdateVisual(FunctionalBlock);
                }
            }, "LightPreviewUpdate");
        }
        /// <summary>
        /// Needs at least three parameters, each non-empty and of type Int32 or Int64, or the
        /// action does nothing. Values are converted with Convert.ToInt32, so an Int64 beyond the
        /// int range throws OverflowException. For example, parameters (255, 128, 0) set
        /// LightColorSync to Color(255, 128, 0).
        /// </summary>
        private static void OnSetColorApplied<T>(T block, ListReader<Sandbox.ModAPI.Ingame.TerminalActionParameter> parameters) where T : Sandbox.ModAPI.Ingame.IMyTerminalBlock
        {
            if (parameters.Count < 3)
                return;
            // Intentionally wait for throw if not convertible
            var r = parameters[0];
            var g = parameters[1];
            var b = parameters[2];
            if (r.IsEmpty || (r.TypeCode != TypeCode.Int32 && r.TypeCode != TypeCode.Int64))
                return;
            if (g.IsEmpty || (g.TypeCode != TypeCode.Int32 && g.TypeCode != TypeCode.Int64))
                return;
            if (b.IsEmpty || (b.TypeCode != TypeCode.Int32 && b.TypeCode != TypeCode.Int64))
                return;
            GetLightingComponent(block).LightColorSync.Value = new Color(Convert.ToInt32(r.Value), Convert.ToInt32(g.Value), Convert.ToInt32(b.Value));
        }

        /// <summary>
        /// Writes the blink interval Sync, whose range Initialize set from the definition.
        /// </summary>
        private static void OnSetBlinkIntervalApplied<T>(T block, ListReader<Sandbox.ModAPI.Ingame.TerminalActionParameter> parameters) where T : Sandbox.ModAPI.Ingame.IMyTerminalBlock
        {
            float val;
            if (TryGetFloatFromCapturedParam(parameters, out val))
            {
                GetLightingComponent(block).BlinkIntervalSecondsSync.Value = val;
            }
        }
        /// <summary>
        /// Writes LightRadiusSync, whose range is the reflector range for reflectors.
        /// </summary>
        private static void OnSetRadiusApplied<T>(T block, ListReader<Sandbox.ModAPI.Ingame.TerminalActionParameter> parameters) where T : Sandbox.ModAPI.Ingame.IMyTerminalBlock
        {
            float val;
            if (TryGetFloatFromCapturedParam(parameters, out val))
            {
                GetLightingComponent(block).LightRadiusSync.Value = val;
            }
        }
        /// <summary>
        /// Reads only the first parameter and accepts only Single or Double. An integer 2 is
        /// rejected while 2.0 is accepted. A missing or rejected parameter returns false with val
        /// set to -1.
        /// </summary>
        private static bool TryGetFloatFromCapturedParam(ListReader<Sandbox.ModAPI.Ingame.TerminalActionParameter> parameters, out float val)
        {
            var p0 = parameters.Count > 0 ? parameters[0] : default(Sandbox.ModAPI.Ingame.TerminalActionParameter);
            if (!p0.IsEmpty)
            {
                if (p0.TypeCode == TypeCode.Single || p0.TypeCode == TypeCode.Double)
                {
                    val = Convert.ToSingle(p0.Value);
                    return true;
                }
            }
            val = -1f;
            return false;
        }
        /// <summary>
        /// Dereferences the component directly, so it expects the block to carry one.
        /// </summary>
        private static MyLightingLogic GetLightingLogic<T>(T block) where T : Sandbox.ModAPI.Ingame.IMyTerminalBlock
        {
            return GetLightingComponent(block).m_lightingLogic;
        }
        /// <summary>
        /// Returns null rather than throwing when the block has no lighting component, which
        /// HasLight relies on.
        /// </summary>
        private static MyLightingComponent GetLightingComponent<T>(T block) where T : Sandbox.ModAPI.Ingame.IMyTerminalBlock
        {
            MyLightingComponent lightingComponent;
            if (!block.Components.TryGet<MyLightingComponent>(out lightingComponent))
                return null;

            return lightingComponent;
        }
    }
}
