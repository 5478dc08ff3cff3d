/*
 * Runs the PT41 app twice on one PhoneRun: the first start must show the first-start choice before
 * the login, and the second start must go straight to the login screen without that choice.
 */
using Xunit;

namespace UnitTests.Apps
{
    public class Pt41StartTests
    {
        [Fact]
        public void FirstStartShowsTheFirstStartScreenAndTheNextStartTheLogin()
        {
            var phone = new PhoneRun();
            var first = phone.Run("pt41", "wait I bought a new device", "screen", "tap I already use the device", "wait (Password)");
            var firstStart = first.IndexOf("[I bought a new device and I want to set it]");
            Assert.True(firstStart >= 0, first);
            // Searching from firstStart checks the order, so the login's (Password) has to come
            // after the first-start button, not just appear anywhere.
            Assert.True(first.IndexOf("(Password)", firstStart) > firstStart, first);
            Assert.DoesNotContain("! ", first);

            var second = phone.Run("pt41", "wait Start managing your device", "screen");
            Assert.Contains("(Password)", second);
            Assert.Contains("PT41", second);
            Assert.DoesNotContain("I already use the device", second);
        }
    }
}
