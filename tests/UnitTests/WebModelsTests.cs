/*
 * Checks two static helpers of WebModels. One is ResManager's text lookup by language, which falls
 * back to English and then to the key. The other is TopicsHelper's MQTT topics and login, and the
 * device number read back from a topic.
 */
using System.Collections.Generic;
using WebModels;
using WebModels.Enums;
using WebModels.Helpers;
using Xunit;

namespace UnitTests
{
    public class WebModelsTests
    {
        [Fact]
        public void TextFollowsTheLanguageAndFallsBackToEnglishThenTheKey()
        {
            ResManager.AddItemToDict("UnitTestKey", new Dictionary<string, string> { { ResManager.EN, "Hello" }, { ResManager.CZ, "Ahoj" } });
            // A repeated registration (Init run twice) must not break start-up.
            ResManager.AddItemToDict("UnitTestKey", new Dictionary<string, string> { { ResManager.EN, "Hello" }, { ResManager.CZ, "Ahoj" } });
            var previous = ResManager.CurrentLangShortCut;
            try
            {
                // PossibleLanguages[1] is "cs", whose text was registered under CZ.
                ResManager.CurrentLangShortCut = ResManager.PossibleLanguages[1];
                Assert.Equal("Ahoj", ResManager.GetString("UnitTestKey"));
                // German has no entry for this key, so the English text is returned.
                ResManager.CurrentLangShortCut = ResManager.DE;
                Assert.Equal("Hello", ResManager.GetString("UnitTestKey"));
                // An unknown key comes back as the key itself.
                Assert.Equal("MissingKey", ResManager.GetString("MissingKey"));
                Assert.Equal(new[] { "en", "cs", "pl", "de" }, ResManager.PossibleLanguages);
            }
            finally
            {
                // The current language is static state, so it is restored for the other tests.
                ResManager.CurrentLangShortCut = previous;
            }
        }

        [Fact]
        public void TopicsNameTheDeviceAndGiveItsNumberBack()
        {
            var publish = TopicsHelper.GetPublishTopic("123456", DeviceType.PT32GSM);
            var subscribe = TopicsHelper.GetSubscribeTopic("123456", DeviceType.PT32GSM);
            Assert.NotEqual(publish, subscribe);
            Assert.False(string.IsNullOrEmpty(TopicsHelper.GetMqttLogin("123456", DeviceType.PT32GSM)));
            // The number is read back from either direction's topic; a topic not in this form
            // gives null.
            Assert.Equal(123456, TopicsHelper.GetUniqueNumberFromTopic(subscribe));
            Assert.Equal(123456, TopicsHelper.GetUniqueNumberFromTopic(publish));
            Assert.Null(TopicsHelper.GetUniqueNumberFromTopic("other/topic"));
        }
    }
}
