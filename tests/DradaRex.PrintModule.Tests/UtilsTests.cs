/*
 * Checks that LogLevel display names come from the resources, and that ExceptionThrower's chained
 * checks throw the chosen exception with a message built from the object name, the bounds and the
 * value.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using DradaRex.Utils.Logging.Loggers;
using DradaRex.Utils.MyAttributes;
using DradaRex.Utils.Trivial;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void LogLevelDisplayNamesComeFromCommonResource()
        {
            var display = typeof(LogLevel).GetField(nameof(LogLevel.Error)).GetCustomAttribute<DisplayAttribute>();
            Assert.Equal("Errors", display.GetName());
        }

        [Fact]
        public void GuardPassesWithinRuleAndThrowsItsExceptionWithFormattedMessage()
        {
            // 5 lies inside 1..10, so nothing is thrown, even with a null object name.
            ExceptionThrower.Comparable(5).Within(1, 10).Abracadabra<InvalidNumberException>(null, "{1}<x<{2}");

            // 12 is outside, and the format fills {0} with the name, {1} and {2} with the bounds
            // and {3} with the value.
            var ex = Assert.Throws<InvalidNumberException>(() =>
                ExceptionThrower.Comparable(12).Within(1, 10).Abracadabra<InvalidNumberException>("qty", "{0}: {3} not in {1}..{2}"));
            Assert.Equal("qty: 12 not in 1..10", ex.Message);
            Assert.Equal("qty", ex.MyObject);

            // Absence throws for a sequence that has items and passes for an empty one.
            Assert.Throws<MissingValueException>(() =>
                ExceptionThrower.Absence(new[] { 1 }).Abracadabra<MissingValueException>(null, "must be empty"));
            ExceptionThrower.Absence(new int[0]).Abracadabra<MissingValueException>(null, "must be empty");
        }
    }
}
