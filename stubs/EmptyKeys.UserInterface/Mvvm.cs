// UI framework stand-in: the services the views and the game reach by their interface.
using System;
using System.Collections.Generic;

namespace EmptyKeys.UserInterface.Mvvm
{
    public partial class ServiceManager
    {
        public static ServiceManager Instance { get; } = new ServiceManager();

        private readonly Dictionary<Type, object> m_services = new Dictionary<Type, object>();

        public void AddService<T>(T service) where T : class => m_services[typeof(T)] = service;

        public T GetService<T>() where T : class => m_services.TryGetValue(typeof(T), out object service) ? (T)service : null;
    }
}
