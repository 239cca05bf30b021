/*
 * Describes a person as a mutable record with an identifier, first and last names, an active flag,
 * a birth date and an address. Employee extends it.
 */
using Sparkle.Lib;


namespace Sparkle.Demo.Model
{
    public class Person
    {
        long id;
        string fName;
        string lName;
        bool active;
        Date dOB;
        /// <summary>
        /// Starts as null, unlike the Country inside an Address, so AddressDetails must be assigned
        /// before its members are read.
        /// </summary>
        Address address;

        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public string FName
        {
            get { return fName; }
            set { fName = value; }
        }

        public string LName
        {
            get { return lName; }
            set { lName = value; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public Date DOB
        {
            get { return dOB; }
            set { dOB = value; }
        }

        public Address AddressDetails
        {
            get { return address; }
            set { address = value; }
        }

    }
}
