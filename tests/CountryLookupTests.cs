/*
 * Shows that separate CountryLookup objects return the same list instance from GetValidList, so an
 * item added through one is visible through another.
 */
using Sparkle.Demo.Model;
using Sparkle.Lib;
using Xunit;

namespace Sparkle.Tests
{
    public class CountryLookupTests
    {
        [Fact]
        public void GetValidList_IsOneListSharedByEveryCountryLookup_WhichACallerFills()
        {
            // Called through ILookup to check the interface method.
            ILookup first = new CountryLookup();
            ILookup second = new CountryLookup();
            CountryLookup france = new CountryLookup { Key = "FR", Description = "France" };

            Assert.NotNull(first.GetValidList());
            Assert.Same(first.GetValidList(), second.GetValidList());

            first.GetValidList().Add(france);
            try
            {
                Assert.Contains(france, second.GetValidList());
            }
            finally
            {
                // Removing in finally leaves the shared list as it was, even if the assertion
                // fails.
                first.GetValidList().Remove(france);
            }
        }
    }
}
