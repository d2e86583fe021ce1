// Engine stand-in: an entity's model events (offline no model loads, so they are raised by nothing but a test) and its subparts.
using System;
using System.Collections.Generic;

namespace VRage.Game.Entity
{
    public partial class MyEntity
    {
        public event Action<MyEntity> OnModelRefresh;

        public Dictionary<string, MyEntitySubpart> Subparts { get; } = new Dictionary<string, MyEntitySubpart>();

        /// <summary>Raised once the model is (re)loaded.</summary>
        public void RefreshModels() => OnModelRefresh?.Invoke(this);
    }

    /// <summary>Engine stand-in: a moving part of an entity's model.</summary>
    public partial class MyEntitySubpart : MyEntity
    {
    }
}
