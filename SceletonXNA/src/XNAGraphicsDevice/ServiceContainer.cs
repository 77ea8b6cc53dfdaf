/*
 * Stores service objects keyed by type and returns them through IServiceProvider lookups.
 */
using System;
using System.Collections.Generic;

namespace XNAGraphicsDevice
{
    public sealed class ServiceContainer : IServiceProvider
    {
        private Dictionary<Type, Object> _services = new Dictionary<Type, Object>();

        public ServiceContainer()
            : base()
        {
        }

        public void AddService<T>(T service)
        {
            // The key is the compile-time type T, not the runtime type. Dictionary.Add throws if
            // that type is already registered.
            _services.Add(typeof(T), service);
        }

        public Object GetService(Type serviceType)
        {
            // Returns null for a type that was never added.
            Object service; _services.TryGetValue(serviceType, out service);
            return service;
        }
    }
}
