// Engine stand-in: the light of a lighting block: its settings, held within the ranges of its definition and following the values synced to it; offline there is no scene to light, so its lights are none.
using System;
using System.Collections.Generic;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Entities.Interfaces;
using VRageMath;

namespace Sandbox.Game.Lights
{
    public partial class MyLightingLogic
    {
        public MyLightingLogic(MyFunctionalBlock block, IMyLightingComponentDefinition definition, IMyLightingLogicSync sync)
        {
            RadiusBounds = definition.LightRadius;
            ReflectorRadiusBounds = definition.LightReflectorRadius;
            FalloffBounds = definition.LightFalloff;
            IntensityBounds = definition.LightIntensity;
            OffsetBounds = definition.LightOffset;
            BlinkIntervalSecondsBounds = definition.BlinkIntervalSeconds;
            BlinkLengthBounds = definition.BlinkLength;
            BlinkOffsetBounds = definition.BlinkOffset;
            sync.LightColorSync.ValueChanged += _ => Color = sync.LightColorSync;
            sync.LightRadiusSync.ValueChanged += _ => Radius = sync.LightRadiusSync;
            sync.LightFalloffSync.ValueChanged += _ => Falloff = sync.LightFalloffSync;
            sync.IntensitySync.ValueChanged += _ => Intensity = sync.IntensitySync;
            sync.LightOffsetSync.ValueChanged += _ => Offset = sync.LightOffsetSync;
            sync.BlinkIntervalSecondsSync.ValueChanged += _ => BlinkIntervalSeconds = sync.BlinkIntervalSecondsSync;
            sync.BlinkLengthSync.ValueChanged += _ => BlinkLength = sync.BlinkLengthSync;
            sync.BlinkOffsetSync.ValueChanged += _ => BlinkOffset = sync.BlinkOffsetSync;
        }

        public MyBounds RadiusBounds { get; }
        public MyBounds ReflectorRadiusBounds { get; }
        public MyBounds FalloffBounds { get; }
        public MyBounds IntensityBounds { get; }
        public MyBounds OffsetBounds { get; }
        public MyBounds BlinkIntervalSecondsBounds { get; }
        public MyBounds BlinkLengthBounds { get; }
        public MyBounds BlinkOffsetBounds { get; }

        public Color Color { get; set; }
        public Color BulbColor { get; set; }
        public float Radius { get; set; }
        public float ReflectorRadius { get; set; }
        public float Falloff { get; set; }
        public float Intensity { get; set; }
        public float Offset { get; set; }
        public float BlinkIntervalSeconds { get; set; }
        public float BlinkLength { get; set; }
        public float BlinkOffset { get; set; }
        public float CurrentLightPower { get; set; }
        public bool IsReflector { get; set; }
        public bool IsPreview { get; set; }
        public bool IsPositionDirty { get; set; }
        public bool IsEmissiveMaterialDirty { get; set; }
        public bool NeedPerFrameUpdate { get; set; }
        public List<MyLight> Lights { get; } = new List<MyLight>();

        public event Action OnPropertiesChanged;
        public event Action<bool> OnUpdateEnabled;
        public event Action OnIntensityUpdated;
        public event Action<MyLight, Vector4, float, float> OnInitLight;
        public event Action<bool> OnEmissivityUpdated;
        public event Action<float> OnRadiusUpdated;

        public Color ComputeBulbColor() => Color;
        public void Initialize() { }
        public void OnAddedToScene() { }
        public void OnModelChange() { }
        public void UpdateOnceBeforeFrame() { }
        public void UpdateAfterSimulation() { }
        public void UpdateVisual() { }
        public void UpdateEmissiveMaterial() { }
        public void CloseLights() { }
    }
}
