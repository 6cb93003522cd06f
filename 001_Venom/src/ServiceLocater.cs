/*
 * Keeps one shared instance per type in a static dictionary keyed by the generic argument, so
 * Register and Get must use the same T.
 */
using System;
using System.Collections.Generic;

public static class ServiceLocater
{
    private static readonly Dictionary<Type, object> services = new();

    public static void Register<T>(T service)
    {
        var type = typeof(T);
        // A repeat registration for a type is ignored, and the first instance stays until
        // Unregister.
        if (!services.ContainsKey(type))
        {
            services[type] = service;
        }
    }

    public static T Get<T>()
    {
        var type = typeof(T);
        if (services.TryGetValue(type, out var service))
        {
            return (T)service;
        }
        // A missing type yields default(T), which is null for reference types.
        return default;
    }

    public static void Unregister<T>()
    {
        var type = typeof(T);
        if (services.ContainsKey(type))
        {
            services.Remove(type);
        }
    }
}
