using System.Collections.Generic;
using KeyhanControls.Chart;
using Xunit;

namespace KeyhanControls.Tests
{
    public enum WorkTypes
    {
        Buy,
        Sell,
        Receipt,
        Draft
    }

    public class BarLayoutTests
    {
        [Fact]
        public void LaysOutBarsByYearAndWorkTypeWithMissingPlacesKept()
        {
            var items = new[]
            {
                new { Year = 2008, Value = 20.0, WorkType = WorkTypes.Buy },
                new { Year = 2008, Value = 10.0, WorkType = WorkTypes.Sell },
                new { Year = 2006, Value = 40.0, WorkType = WorkTypes.Buy },
                new { Year = 2006, Value = 30.0, WorkType = WorkTypes.Receipt }
            };

            var layout = new BarLayout(items, "Year", "WorkType", "Value", 200, 100);

            Assert.Equal(new object[] { 2006, 2008 }, layout.Groups);
            Assert.Equal(new Dictionary<int, object> { { 0, WorkTypes.Buy }, { 1, WorkTypes.Sell }, { 2, WorkTypes.Receipt } }, layout.Series);
            // Each year is 100 wide: places 0 to 2 of 25 each, with room on both sides.
            Assert.Equal(new[] { 112.5, 137.5, 12.5, 62.5 }, layout.Bars.ConvertAll(bar => bar.Left));
            Assert.Equal(new[] { 50.0, 25.0, 100.0, 75.0 }, layout.Bars.ConvertAll(bar => bar.Height));
            Assert.Equal(new[] { 50.0, 75.0, 0.0, 25.0 }, layout.Bars.ConvertAll(bar => bar.Top));
        }

        [Fact]
        public void LaysOutNothingWithoutItemsOrMemberPaths()
        {
            var items = new[] { new { Year = 2006, Value = 1.0, WorkType = WorkTypes.Buy } };

            Assert.Empty(new BarLayout(null, "Year", "WorkType", "Value", 100, 100).Bars);
            Assert.Empty(new BarLayout(new object[0], "Year", "WorkType", "Value", 100, 100).Bars);
            Assert.Empty(new BarLayout(items, "Year", null, "Value", 100, 100).Bars);
        }
    }
}
