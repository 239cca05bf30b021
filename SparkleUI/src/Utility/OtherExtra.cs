namespace Sparkle.UI.Utility {
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public class OtherExtra {
        /// <summary>
        /// The public static fields of an enum type are exactly its members, so this lists the
        /// member names.
        /// </summary>
        public static string[] GetNames(Type enumeration) {
            List<string> items = new List<String>();

            FieldInfo[] properties = enumeration.GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo properyInfo in properties) {
                items.Add(properyInfo.Name);
            }

            return items.ToArray();
        }

        public static Dictionary<string, object> GetEnumCollection(Type enumeration) {
            Dictionary<string, object> items = new Dictionary<string, object>();

            FieldInfo[] properties = enumeration.GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo properyInfo in properties) {
                // Keys are names, so members sharing a value still get separate entries; Parse
                // returns the boxed enum value.
                items.Add(properyInfo.Name, Enum.Parse(enumeration, properyInfo.Name, true));
            }

            return items;
        }
    }
}
