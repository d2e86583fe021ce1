// Engine stand-in: services registered by the interface they are reached through.
using System;
using System.Collections.Generic;

namespace VRage
{
    public partial class MyServiceManager
    {
        public static MyServiceManager Instance { get; } = new MyServiceManager();

        private readonly Dictionary<Type, object> m_services = new Dictionary<Type, object>();

        public void AddService<T>(T service) where T : class => m_services[typeof(T)] = service;

        public void RemoveService<T>() => m_services.Remove(typeof(T));

        public T GetService<T>() where T : class => m_services.TryGetValue(typeof(T), out object service) ? (T)service : null;
    }
}
