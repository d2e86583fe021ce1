// Engine stand-in: a trigger sphere of an entity; PlayerEntered is called when a player's character comes into it.
using System;
using VRage.Game.Components;
using VRageMath;

namespace Sandbox.Game.EntityComponents
{
    public partial class MyAreaTriggerComponent : MyEntityComponentBase
    {
        public MyAreaTriggerComponent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public double Radius { get; set; }

        public Vector3D Center { get; set; }

        public Action<long> PlayerEntered;
    }

    /// <summary>The triggers of an entity.</summary>
    public partial class MyTriggerAggregate : MyEntityComponentBase
    {
        public readonly System.Collections.Generic.List<MyAreaTriggerComponent> ChildComponents = new System.Collections.Generic.List<MyAreaTriggerComponent>();

        public void AddComponent(MyAreaTriggerComponent component) => ChildComponents.Add(component);
    }
}
