// Engine stand-in: an entity's model events (offline no model loads, so they are raised by nothing but a test) and its subparts.
using System;
using System.Collections.Generic;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public event Action<MyEntity> OnModelRefresh;

        public event Action<MyEntity> OnDebugDraw;

        /// <summary>Makes the subpart of a model dummy in place of the engine's default one (null keeps the default).</summary>
        public Func<MyModelDummy, MyEntitySubpart.Data, MyEntitySubpart> InstantiateSubpartOverrideFunc;

        public bool NeedsWorldMatrix { get; set; } = true;

        public bool InvalidateOnMove { get; set; } = true;

        public Dictionary<string, MyEntitySubpart> Subparts { get; } = new Dictionary<string, MyEntitySubpart>();

        /// <summary>Raised once the model is (re)loaded.</summary>
        public void RefreshModels() => OnModelRefresh?.Invoke(this);

        public virtual void InitComponents() { }
    }

    /// <summary>Engine stand-in: a moving part of an entity's model.</summary>
    public class MyEntitySubpart : MyEntity
    {
        /// <summary>What a subpart is made from.</summary>
        public struct Data
        {
        }
    }
}
