/*
 * Maps each type to one lazily built instance. Register stores the factory and replaces any
 * earlier one for that type; the first Resolve runs it, and later calls return that same object.
 */
using System;
using System.Collections.Generic;

namespace PorterTracking.Core
{
    public static class ServiceContainer
    {
        static readonly Dictionary<Type, Lazy<object>> services = new Dictionary<Type, Lazy<object>>();

        public static void Register<T>(Func<T> function)
        {
            services[typeof(T)] = new Lazy<object>(() => function());
        }

        public static T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public static object Resolve(Type type)
        {
            Lazy<object> creator;
            if (services.TryGetValue(type, out creator))
            {
                return creator.Value;
            }
            throw new Exception("Service not found!");
        }
    }
}
