using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace GameKernel
{
    /// <summary>
    /// Turns the text of an XML attribute into a field's value. Numbers are read in the
    /// invariant culture. An empty text gives the type's default. A type of the game's own (the
    /// secure values) is built through its conversion operator from a plain number or text.
    /// </summary>
    public static class TextConverter
    {
        public static object Convert(string text, Type type)
        {
            if (type == typeof(string))
                return text;

            if (string.IsNullOrEmpty(text))
                return DefaultOf(type);

            text = text.Trim();

            if (type.IsEnum)
                return Enum.Parse(type, text, true);

            if (type == typeof(bool))
                return ToBool(text);

            if (type.IsPrimitive || type == typeof(decimal))
                return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

            // The first operator whose source type can read the text wins, so "0.5" goes to
            // SecureFloat through float even when an operator from int comes first.
            foreach (MethodInfo op in FindConversions(type))
            {
                object value;
                try
                {
                    value = Convert(text, op.GetParameters()[0].ParameterType);
                }
                catch (FormatException)
                {
                    continue;
                }
                catch (OverflowException)
                {
                    continue;
                }
                return op.Invoke(null, new object[] { value });
            }

            throw new FormatException("cannot convert \"" + text + "\" to " + type.Name);
        }

        /// <summary>
        /// The value an empty text stands for: the type's default, or for a secure value the one
        /// made from the default of the number it holds (so a SecureInt field gets 0, not null).
        /// </summary>
        private static object DefaultOf(Type type)
        {
            if (type.IsValueType)
                return Activator.CreateInstance(type);

            foreach (MethodInfo op in FindConversions(type))
            {
                Type from = op.GetParameters()[0].ParameterType;
                object value = from == typeof(string) ? string.Empty : Activator.CreateInstance(from);
                return op.Invoke(null, new object[] { value });
            }
            return null;
        }

        /// <summary>
        /// "1" and "0" are read as well as true and false in any case.
        /// </summary>
        private static bool ToBool(string text)
        {
            if (text == "1")
                return true;
            if (text == "0")
                return false;
            return bool.Parse(text);
        }

        /// <summary>
        /// Conversion operators into type from a primitive or a string, implicit ones first.
        /// </summary>
        private static List<MethodInfo> FindConversions(Type type)
        {
            List<MethodInfo> found = new List<MethodInfo>();
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (method.Name != "op_Implicit" && method.Name != "op_Explicit")
                    continue;
                ParameterInfo[] parameters = method.GetParameters();
                if (method.ReturnType != type || parameters.Length != 1)
                    continue;
                Type from = parameters[0].ParameterType;
                if (!from.IsPrimitive && from != typeof(string))
                    continue;

                if (method.Name == "op_Implicit")
                    found.Insert(0, method);
                else
                    found.Add(method);
            }
            return found;
        }
    }
}
