using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.Helpers
{
    /// <summary>
    /// The device raises its base counter on every change. The app keeps the value it last saved
    /// and sets it to 0 after an offline change, so 0 never counts as the same.
    /// </summary>
    public static class CounterHelper
    {
        public static MessageBase GetBaseCounterMessage()
        {
            return new GetBaseCounterMessage();
        }

        public static bool AreCountersTheSame(uint counterFromDevice, uint counterInApp)
        {
            return counterFromDevice != 0 && counterFromDevice == counterInApp;
        }
    }
}
