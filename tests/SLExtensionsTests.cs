/*
 * Exercises AlsavoSLClone, which by these tests copies writable properties into a new object and
 * gives nested objects new instances of their own. CreateEmployee builds an Employee with a nested
 * Address and Country, and Badge provides a getter-only property, an indexer and a child declared
 * by its base type. The tests cover values, distinct references, null inputs and mismatched types.
 */
using System;
using DraraLix.Utility;
using Sparkle.Demo.Model;
using Sparkle.Lib;
using Xunit;

namespace Sparkle.Tests
{
    public class SLExtensionsTests
    {
        private static Employee CreateEmployee()
        {
            Employee employee = new Employee
            {
                EmpId = "E001",
                FName = "Ann",
                DOB = new Date(1990, 6, 15),
                JobType = JobType.Contract,
                Salary = 42000,
                Active = true,
                AddressDetails = new Address { Town = "Leeds" }
            };
            // Country is written without being created here, so the test relies on a new Address
            // already holding one.
            employee.AddressDetails.Country.Key = "UK";
            employee.AddressDetails.Country.Description = "United Kingdom";
            return employee;
        }

        public class Badge
        {
            private string _name;
            public string Name { get { return _name; } set { _name = value; } }
            /// <summary>
            /// Getter-only, derived from _name.
            /// </summary>
            public int Length { get { return _name.Length; } }
            /// <summary>
            /// An indexer takes a parameter, so it has no single value to copy.
            /// </summary>
            public char this[int index] { get { return _name[index]; } }
            /// <summary>
            /// Declared as Lookup but given a CountryLookup in the test.
            /// </summary>
            public Lookup Country { get; set; }
        }

        [Fact]
        public void AlsavoSLClone_CopiesEveryPropertyIntoNewNestedInstances()
        {
            Employee source = CreateEmployee();

            Employee copy = source.AlsavoSLClone<Employee>();

            Assert.NotSame(source, copy);
            Assert.Equal("E001", copy.EmpId);
            Assert.Equal("Ann", copy.FName);
            Assert.Equal("15/06/1990", copy.DOB.ToString());
            Assert.Equal(JobType.Contract, copy.JobType);
            Assert.Equal(42000, copy.Salary);
            Assert.True(copy.Active);
            Assert.NotSame(source.AddressDetails, copy.AddressDetails);
            Assert.Equal("Leeds", copy.AddressDetails.Town);
            Assert.NotSame(source.AddressDetails.Country, copy.AddressDetails.Country);
            Assert.Equal("UK", copy.AddressDetails.Country.Key);
            Assert.Equal("United Kingdom", copy.AddressDetails.Country.Description);

            // Editing the copy's nested objects leaves the source's values unchanged, which proves
            // the nested objects were not shared.
            copy.AddressDetails.Town = "York";
            copy.AddressDetails.Country.Key = "FR";
            Assert.Equal("Leeds", source.AddressDetails.Town);
            Assert.Equal("UK", source.AddressDetails.Country.Key);
        }

        [Fact]
        public void AlsavoSLClone_SkipsGetterOnlyAndIndexedProperties_CopiesABaseTypedChildAsItsOwnType()
        {
            Badge source = new Badge { Name = "Ann", Country = new CountryLookup { Key = "UK" } };

            Badge copy = source.AlsavoSLClone<Badge>();

            Assert.Equal("Ann", copy.Name);
            // Length is not copied; it reads 3 because the copied Name is "Ann".
            Assert.Equal(3, copy.Length);
            // The copy keeps the child's runtime type rather than its declared type Lookup.
            Assert.IsType<CountryLookup>(copy.Country);
            Assert.NotSame(source.Country, copy.Country);
            Assert.Equal("UK", copy.Country.Key);
        }

        [Fact]
        public void AlsavoSLClone_NullNestedObjectStaysNull()
        {
            Employee source = new Employee { EmpId = "E002" };

            // A null nested property is copied as null, not as a new empty object.
            Assert.Null(source.AlsavoSLClone<Employee>().AddressDetails);
        }

        [Fact]
        public void AlsavoSLClone_NullGivesDefault_OtherTypeThrows()
        {
            // A null source returns the default of the target type, which is null for a class.
            Assert.Null(((object)null).AlsavoSLClone<Employee>());
            // Both the extension and clone throw ArgumentException when source and target types
            // differ.
            Assert.Throws<ArgumentException>(() => CreateEmployee().AlsavoSLClone<Person>());
            Assert.Throws<ArgumentException>(() => SLExtensions.clone(new Employee(), new Person()));
        }
    }
}
