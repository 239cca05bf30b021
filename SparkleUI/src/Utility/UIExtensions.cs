/*
 * Adds UpdateLookup to ILookup, checking for a non-null lookup that is forced or has an empty
 * valid list.
 */
namespace Sparkle.UI.Utility {
    using Sparkle.Lib;

    public static class UIExtensions {
        public static void UpdateLookup(this ILookup lookup, bool forceToUpdate) {
            if (lookup != null && (forceToUpdate || lookup.GetValidList().Count == 0)) {
            }
        }
    }
}
