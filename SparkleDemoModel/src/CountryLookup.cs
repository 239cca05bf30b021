/*
 * Represents a country as a key and description pair that overrides the Lookup base members, and
 * supplies the list of valid countries.
 */
using System.Collections.Generic;
using Sparkle.Lib;

namespace Sparkle.Demo.Model
{
    /// <summary>
    /// The country.
    /// </summary>
    public class CountryLookup : Lookup
    {
        /// <summary>
        /// Key and description default to empty strings rather than null.
        /// </summary>
        private string _key = string.Empty;

        /// <summary>
        /// The key.
        /// </summary>
        public override string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        private string _description = string.Empty;

        /// <summary>
        /// The country description.
        /// </summary>
        public override string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Static, so every instance returns the same list object from GetValidList. It starts
        /// empty, and anything one caller adds is seen by all.
        /// </summary>
        private static IList<ILookup> countries = new List<ILookup>();

        public override IList<ILookup> GetValidList()
        {
            return countries;
        }
    }
}
