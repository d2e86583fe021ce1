// Engine stand-in: an actor's animators and the event when one reaches its target.
using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Render.Scene.Components;

namespace VRage.Render.Scene
{
    public partial class MyActor : IMyActor
    {
        public List<MyRenderDirectComponent> Components { get; } = new List<MyRenderDirectComponent>();

        public event Action OnRotationReached;

        public T GetComponent<T>() where T : MyRenderDirectComponent => Components.OfType<T>().FirstOrDefault();
    }
}
