/*
 * Checks that Key flags a braced control name such as {ENTER} as control, and a digit as digit.
 */
using ValleRel.Core.Services;
using Xunit;

namespace ValleRel.Tests
{
    public class KeyTests
    {
        [Fact]
        public void ControlNamesAndDigitsAreTold()
        {
            Assert.True(new Key("{ENTER}").IsControl);
            Assert.False(new Key("a").IsControl);
            Assert.True(new Key("7").IsDigit);
            Assert.False(new Key("a").IsDigit);
        }
    }
}
