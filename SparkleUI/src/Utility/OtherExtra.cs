/*
 * Reads an enum's members by reflection over its public static fields, giving either their names
 * or a map from name to value.
 */
namespace Sparkle.UI.Utility {
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public class OtherExtra {
        public static string[] GetNames(Type enumeration) {
            List<string> items = new List<String>();

            FieldInfo[] fields = enumeration.GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo field in fields) {
                items.Add(field.Name);
            }

            return items.ToArray();
        }

        /// <summary>
        /// Each name is parsed back into its value; enum Shade { Dark, Light } gives Dark to
        /// Shade.Dark and Light to Shade.Light. A non-enum type with public static fields makes
        /// Enum.Parse throw.
        /// </summary>
        public static Dictionary<string, object> GetEnumCollection(Type enumeration) {
            Dictionary<string, object> items = new Dictionary<string, object>();

            FieldInfo[] fields = enumeration.GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo field in fields) {
                items.Add(field.Name, Enum.Parse(enumeration, field.Name, true));
            }

            return items;
        }
    }
}
