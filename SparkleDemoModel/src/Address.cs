/*
 * Holds a postal address as a mutable record. It stores an identifier, three free-text address
 * lines, a town and a region, and keeps the country as a lookup object.
 */
using Sparkle.Lib;
using Sparkle.Demo.Model;

namespace Sparkle.Demo.Model
{
    public class Address
    {
        long addressId;
        /// <summary>
        /// The address lines, town and region stay null until set. The country starts as an object
        /// instead.
        /// </summary>
        string address1;
        string address2;
        string address3;
        string town;
        string region;

        public long AddressId
        {
            get { return addressId; }
            set { addressId = value; }
        }

        public string Address1
        {
            get { return address1; }
            set { address1 = value; }
        }

        public string Address2
        {
            get { return address2; }
            set { address2 = value; }
        }

        public string Address3
        {
            get { return address3; }
            set { address3 = value; }
        }

        public string Town
        {
            get { return town; }
            set { town = value; }
        }

        public string Region
        {
            get { return region; }
            set { region = value; }
        }

        /// <summary>
        /// Starts as a new CountryLookup rather than null, so Country can be read on a fresh
        /// Address without a null check unless the setter assigns null.
        /// </summary>
        private CountryLookup _country = new CountryLookup();
        public CountryLookup Country
        {
            get
            {
                return _country;
            }
            set
            {
                _country = value;
            }
        }
    }
}
