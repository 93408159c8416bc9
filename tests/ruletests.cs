/*
 * Checks Helper's rules: e-mail validation on fixed addresses, half-hour time dictionaries keyed
 * by hours as doubles, and search-field lists whose field ids must name properties of visit and
 * host. xUnit builds a new instance for each test, so the constructor runs mono.prepare before
 * every one.
 */
using System.Linq;
using nornelio.common;
using nornelio.data;
using Xunit;

namespace nornelio.tests
{
    /// <summary>
    /// The rules the screens rest on: the e-mail check, the half-hour time lists and the fields
    /// the list screens search.
    /// </summary>
    public class ruletests
    {
        public ruletests()
        {
            mono.prepare();
        }

        [Theory]
        [InlineData("ann@acme.example", true)]
        [InlineData("ann.lee@mail.acme.example", true)]
        [InlineData("ann@acme", false)]
        [InlineData("ann acme.example", false)]
        [InlineData("ann@@acme.example", false)]
        [InlineData("@acme.example", false)]
        public void emailrule(string email, bool valid)
        {
            Assert.Equal(valid, Helper.IsValidEmail(email));
        }

        [Fact]
        public void timelistsgoinhalfhoursandshowtheclocktime()
        {
            var day = Helper.TimeList();
            Assert.Equal(48, day.Count);
            Assert.Equal("00:00", day[0]);
            // Keys are hours as doubles, so 14.5 maps to 14:30.
            Assert.Equal("14:30", day[14.5]);
            Assert.Equal("23:30", day[23.5]);

            var evening = Helper.TimeListWithHour(22.5);
            Assert.Equal(22.5, evening.Keys.First());
            // Keys keep rising past 24 instead of wrapping, so 24.5 shows as 00:30.
            Assert.Equal("00:30", evening[24.5]);
            Assert.True(evening.Keys.Zip(evening.Keys.Skip(1), (a, b) => b - a).All(step => step == .5));
        }

        [Fact]
        public void searchfieldsnamepropertiesofwhattheyfilter()
        {
            Assert.All(Helper.VisitSearchFields(), f => Assert.NotNull(typeof(visit).GetProperty(f.fieldid)));
            Assert.All(Helper.HostSearchFields(), f => Assert.NotNull(typeof(host).GetProperty(f.fieldid)));
            // Distinct counts catch duplicated field ids that the property check alone would let
            // through.
            Assert.Equal(21, Helper.VisitSearchFields().Select(f => f.fieldid).Distinct().Count());
            Assert.Equal(14, Helper.HostSearchFields().Select(f => f.fieldid).Distinct().Count());
        }
    }
}
