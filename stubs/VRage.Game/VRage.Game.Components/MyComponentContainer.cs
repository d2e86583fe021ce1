// Engine stand-in: a container of components, one a type (the type named by the component's MyComponentType attribute).
using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Game.Components.Interfaces;

namespace VRage.Game.Components
{
    public class MyComponentContainer : IMyComponentContainer
    {
        protected readonly Dictionary<Type, MyComponentBase> m_components = new Dictionary<Type, MyComponentBase>();

        public void Add<T>(T component) where T : MyComponentBase => Add(typeof(T), component);

        public virtual void Add(Type type, MyComponentBase component)
        {
            if (m_components.TryGetValue(type, out MyComponentBase old))
                Remove(type);
            m_components[type] = component;
            component?.SetContainer(this);
        }

        public void Remove<T>() where T : MyComponentBase => Remove(typeof(T));

        public virtual void Remove(Type type)
        {
            if (m_components.Remove(type, out MyComponentBase component))
                component?.SetContainer(null);
        }

        public bool Has<T>() where T : class => Get<T>() != null;

        public bool Contains(Type type) => m_components.ContainsKey(type);

        /// <summary>The component stored under T, else the first one that is a T (T may be an interface).</summary>
        public T Get<T>() where T : class
        {
            if (m_components.TryGetValue(typeof(T), out MyComponentBase component) && component is T exact)
                return exact;
            return m_components.Values.OfType<T>().FirstOrDefault();
        }

        public bool TryGet<T>(out T component) where T : class
        {
            component = Get<T>();
            return component != null;
        }

        public bool TryGet(Type type, out MyComponentBase component)
        {
            if (!m_components.TryGetValue(type, out component))
                component = m_components.Values.FirstOrDefault(type.IsInstanceOfType);
            return component != null;
        }

        public IEnumerable<MyComponentBase> GetComponents() => m_components.Values.ToList();

        public IEnumerator<MyComponentBase> GetEnumerator() => GetComponents().GetEnumerator();

        public void Clear()
        {
            foreach (Type type in m_components.Keys.ToList())
                Remove(type);
        }

        public void Remove<T>(T component) where T : MyComponentBase
        {
            foreach (var pair in m_components.Where(pair => pair.Value == component).ToList())
                Remove(pair.Key);
        }
    }
}
