using System;
using System.Collections.Generic;

namespace GameKernel
{
    /// <summary>
    /// Shared state of the running game: one object per class (managers, the number formatter,
    /// ...) and named values (the screen size). Setting a class or a name again replaces it.
    /// </summary>
    public static class Document
    {
        private static Dictionary<Type, object> s_classes = new Dictionary<Type, object>();
        private static Dictionary<string, object> s_values = new Dictionary<string, object>();

        public static void SetClass<T>(T instance) where T : class
        {
            s_classes[typeof(T)] = instance;
        }

        /// <summary>
        /// The object set for T, or null when none was set.
        /// </summary>
        public static T GetClass<T>() where T : class
        {
            object instance;
            s_classes.TryGetValue(typeof(T), out instance);
            return instance as T;
        }

        public static void Set(string name, object value)
        {
            s_values[name] = value;
        }

        /// <summary>
        /// The named value as a whole number; 0 when it was never set.
        /// </summary>
        public static int GetINT(string name)
        {
            object value;
            if (!s_values.TryGetValue(name, out value) || value == null)
                return 0;
            return Convert.ToInt32(value);
        }
    }
}
