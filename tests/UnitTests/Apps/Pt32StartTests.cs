using Xunit;

namespace UnitTests.Apps
{
    public class Pt32StartTests
    {
        [Fact]
        public void FirstStartShowsTheFirstStartScreenAndTheNextStartTheLogin()
        {
            var phone = new PhoneRun();
            var first = phone.Run("pt32", "tap I already use the device");
            Assert.StartsWith("---- MainPage\n[I bought a new device and I want to set it]", first);
            Assert.Contains("(Password)", first);
            Assert.DoesNotContain("! ", first);

            var second = phone.Run("pt32");
            Assert.StartsWith("---- MainPage\nStart managing your device", second);
        }
    }
}
