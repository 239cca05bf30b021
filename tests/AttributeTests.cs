/*
 * Checks the CustomAttribute lookup helpers on a class and on a property, and the rules by which
 * VisualizationAttribute links its size and location settings to AutoSize and AutoLocation. The
 * class-level tests pass an object instance, while the property-level tests pass a PropertyInfo
 * fetched by name. Each helper is checked both where the attribute is present and where it is
 * absent. When nothing is found, the Has... forms return false with a null or empty out value.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Sparkle.Demo.Model;
using Sparkle.Lib;
using Sparkle.Lib.Attributes;
using Sparkle.Lib.Utility;
using Xunit;

namespace Sparkle.Tests
{
    /// <summary>
    /// Two LookupAttribute uses on one class compile only if the attribute allows multiple uses,
    /// and the tests expect both to be found.
    /// </summary>
    [Lookup(LookupServiceType.StaticMethod, "CountryService", "GetCountries")]
    [Lookup(LookupServiceType.WebService, "CountryWebService", "GetAll")]
    public class ServicedCountryLookup : CountryLookup
    {
        /// <summary>
        /// Note carries two ValidationAttribute subclasses (Required and StringLength) plus one
        /// VisualizationAttribute with only Height set.
        /// </summary>
        [Required]
        [StringLength(20)]
        [Visualization(Height = 40)]
        public string Note { get; set; }

        /// <summary>
        /// Plain has no attributes and serves as the absent case for every property test.
        /// </summary>
        public string Plain { get; set; }
    }

    /// <summary>
    /// Declares nothing of its own, so it holds only what ServicedCountryLookup passes down through
    /// inheritance.
    /// </summary>
    public class DerivedCountryLookup : ServicedCountryLookup
    {
    }

    public class AttributeTests
    {
        /// <summary>
        /// GetProperty finds a public property by name on ServicedCountryLookup and returns null
        /// for an unknown name.
        /// </summary>
        private static PropertyInfo Property(string name)
        {
            return typeof(ServicedCountryLookup).GetProperty(name);
        }

        [Fact]
        public void CustomAttribute_OnClass_FindsTheLookupServicesDeclared()
        {
            ServicedCountryLookup entity = new ServicedCountryLookup();

            Assert.True(CustomAttribute.HasAttribute<LookupAttribute>(entity, out LookupAttribute first));
            Assert.NotNull(first);
            Assert.NotNull(CustomAttribute.GetAttribute<LookupAttribute>(entity));
            Assert.True(CustomAttribute.HasAttributes<LookupAttribute>(entity, out LookupAttribute[] all));
            // The tests do not rely on the order of returned attributes, so the strings are sorted
            // first; "CountryS..." sorts before "CountryW...".
            Assert.Equal(new[] { "CountryService:GetCountries:StaticMethod", "CountryWebService:GetAll:WebService" },
                all.Select(a => a.ServiceName + ":" + a.MethodName + ":" + a.ServiceType).OrderBy(s => s));
            // The count matches the out array above: two services.
            Assert.Equal(2, CustomAttribute.GetAttributes<LookupAttribute>(entity, true).Length);
        }

        [Fact]
        public void CustomAttribute_OnClass_AbsentOrNotInherited()
        {
            // CountryLookup itself declares no LookupAttribute.
            Assert.False(CustomAttribute.HasAttribute<LookupAttribute>(new CountryLookup(), out LookupAttribute none));
            Assert.Null(none);
            Assert.Null(CustomAttribute.GetAttribute<LookupAttribute>(new CountryLookup()));
            Assert.False(CustomAttribute.HasAttributes<LookupAttribute>(new CountryLookup(), out LookupAttribute[] empty));
            Assert.Empty(empty);
            // LookupAttribute is not inherited, so a subclass declares no service of its own.
            Assert.False(CustomAttribute.HasAttribute<LookupAttribute>(new DerivedCountryLookup(), out none));
        }

        [Fact]
        public void CustomAttribute_OnProperty_FindsOneAndAll()
        {
            Assert.True(CustomAttribute.HasAttribute<VisualizationAttribute>(Property("Note"), out VisualizationAttribute visualization));
            // Height = 40 was set on Note, so AutoSize reads false.
            Assert.False(visualization.AutoSize);
            Assert.True(CustomAttribute.HasAttribute<RequiredAttribute>(Property("Note")));
            Assert.Equal(40, CustomAttribute.GetAttribute<VisualizationAttribute>(Property("Note")).Height);
            // Asking by the base type ValidationAttribute matches Required and StringLength but
            // not VisualizationAttribute, which gives the count of two.
            Assert.True(CustomAttribute.HasAttributes<ValidationAttribute>(Property("Note"), out ValidationAttribute[] rules));
            Assert.Equal(2, rules.Length);
            Assert.Equal(2, CustomAttribute.GetAttributes<ValidationAttribute>(Property("Note"), true).Length);
        }

        [Fact]
        public void CustomAttribute_OnProperty_Absent()
        {
            Assert.False(CustomAttribute.HasAttribute<VisualizationAttribute>(Property("Plain"), out VisualizationAttribute none));
            Assert.Null(none);
            Assert.False(CustomAttribute.HasAttribute<RequiredAttribute>(Property("Plain")));
            Assert.Null(CustomAttribute.GetAttribute<VisualizationAttribute>(Property("Plain")));
            Assert.False(CustomAttribute.HasAttributes<ValidationAttribute>(Property("Plain"), out ValidationAttribute[] empty));
            Assert.Empty(empty);
        }

        [Fact]
        public void Visualization_SizeRules()
        {
            // Any nonzero Height or Width reads AutoSize false.
            Assert.False(new VisualizationAttribute { Height = 30 }.AutoSize);
            Assert.False(new VisualizationAttribute { Width = 30 }.AutoSize);
            // Setting both sizes to zero explicitly reads AutoSize true, while an attribute whose
            // sizes were never set reads false.
            Assert.True(new VisualizationAttribute { Height = 0, Width = 0 }.AutoSize);
            Assert.False(new VisualizationAttribute { FullWidth = false }.AutoSize);

            // The initializer runs in order, so AutoSize = true comes last and clears the Height
            // of 30 and the Width of 60 to zero.
            VisualizationAttribute sized = new VisualizationAttribute { Height = 30, Width = 60, AutoSize = true };
            Assert.True(sized.AutoSize);
            Assert.Equal(0, sized.Height);
            Assert.Equal(0, sized.Width);
        }

        [Fact]
        public void Visualization_LocationRules()
        {
            // Any nonzero Row, Col, X or Y reads AutoLocation false, and setting all four to zero
            // reads true.
            Assert.False(new VisualizationAttribute { Row = 1 }.AutoLocation);
            Assert.False(new VisualizationAttribute { Col = 1 }.AutoLocation);
            Assert.False(new VisualizationAttribute { X = 1 }.AutoLocation);
            Assert.False(new VisualizationAttribute { Y = 1 }.AutoLocation);
            Assert.True(new VisualizationAttribute { Row = 0, Col = 0, X = 0, Y = 0 }.AutoLocation);

            // AutoLocation = true is set last and resets Row 1, Col 2, X 3 and Y 4 to zero.
            VisualizationAttribute placed = new VisualizationAttribute { Row = 1, Col = 2, X = 3, Y = 4, AutoLocation = true };
            Assert.True(placed.AutoLocation);
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { placed.Row, placed.Col, placed.X, placed.Y });
        }
    }
}
