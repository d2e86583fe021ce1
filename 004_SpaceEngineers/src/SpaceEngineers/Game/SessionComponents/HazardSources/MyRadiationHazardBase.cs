/*
 * Shared base for radiation hazard sources. It fixes the radiation stat and damage type, enables
 * exposure scaling, and routes each exposure query to the subclass's GetCurrentExposureImpl.
 */
using Sandbox.Definitions;
using Sandbox.Engine.Utils;
using Sandbox.Game.Components;
using Sandbox.Game.GUI;
using Sandbox.Game.SessionComponents;
using Sandbox.ModAPI;
using System;
using VRage.Game;
using VRage.Utils;
using VRage.Voxels;
using VRageMath;
using VRageRender;

namespace SpaceEngineers.Game.SessionComponents.HazardSources
{
    public abstract class MyRadiationHazardBase : IMyHazardSource
    {
        public MyStringHash StatId { get; } = MyCharacterStatComponent.RADIATION_ID;
        public MyStringHash DamageType { get; } = MyDamageType.Radioactivity;
        public Action DebugDraw;
        protected abstract float GetCurrentExposureImpl(IMyHazardReceiver receiver);
        public virtual bool IgnoresSheltering => false;
        public float GetCurrentExposure(IMyHazardReceiver receiver)
        {
            // Clearing DebugDraw first means it holds only the draw actions a subclass appends
            // during the current query.
            DebugDraw = null;
            return GetCurrentExposureImpl(receiver);
        }
        public bool IsExposureScalingNeeded => true;
        public virtual void Unload()
        {
        }
    }
}
