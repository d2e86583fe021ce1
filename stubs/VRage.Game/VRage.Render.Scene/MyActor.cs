// Engine stand-in: a render-side actor (its matrices, render components and animator events) and the lookup of actors by render object id; offline the renderer makes none.
using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Render.Scene.Components;
using VRageMath;

namespace VRage.Render.Scene
{
    public class MyActor : IMyActor
    {
        public MyActor Parent { get; set; }

        public MatrixD WorldMatrix { get; set; } = MatrixD.Identity;

        public Matrix RelativeTransform { get; set; } = Matrix.Identity;

        public event Action<float> OnRotationChanged;

        public event Action OnRemovedFromAnimator;

        public List<MyRenderDirectComponent> Components { get; } = new List<MyRenderDirectComponent>();

        public event Action OnRotationReached;

        public T GetComponent<T>() where T : MyRenderDirectComponent => Components.OfType<T>().FirstOrDefault();
    }

    public static class MyIDTracker<T> where T : class
    {
        private static readonly Dictionary<uint, T> m_tracked = new Dictionary<uint, T>();

        public static T FindByID(uint id) => m_tracked.TryGetValue(id, out T tracked) ? tracked : null;
    }
}
