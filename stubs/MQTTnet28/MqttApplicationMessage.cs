// A stand-in of the outside package MQTTnet 2.8 (client API), written from the callers in
// SharedProjectQuamemex/src/EventDrivenDataSenders/MqttDataSender.cs, SharedProjectQuamemex/src/DataSenders/OneShotMqttSender.cs and
// Pt32WifiMqtt/src/Views/AllDevicesView.xaml.cs: messages, topic filters and their builders.
using System;
using System.Text;
using MQTTnet.Protocol;

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }
}

namespace MQTTnet
{
    /// <summary>
    /// Unlike 2.8's message, this one has no Retain flag, so every message is published without it,
    /// which is also 2.8's default.
    /// </summary>
    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
    }

    public class MqttApplicationMessageBuilder
    {
        private string _topic;
        private byte[] _payload = new byte[0];
        private MqttQualityOfServiceLevel _qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce;

        public MqttApplicationMessageBuilder WithTopic(string topic)
        {
            _topic = topic;
            return this;
        }

        /// <summary>The text is sent as its UTF-8 bytes.</summary>
        public MqttApplicationMessageBuilder WithPayload(string payload)
        {
            _payload = payload == null ? new byte[0] : Encoding.UTF8.GetBytes(payload);
            return this;
        }

        public MqttApplicationMessageBuilder WithAtMostOnceQoS()
        {
            _qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce;
            return this;
        }

        public MqttApplicationMessage Build()
        {
            if (string.IsNullOrEmpty(_topic)) throw new InvalidOperationException("Topic is not set.");
            return new MqttApplicationMessage { Topic = _topic, Payload = _payload, QualityOfServiceLevel = _qualityOfServiceLevel };
        }
    }

    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(MqttApplicationMessage applicationMessage)
        {
            ApplicationMessage = applicationMessage;
        }

        public MqttApplicationMessage ApplicationMessage { get; }
    }

    public class TopicFilter
    {
        public TopicFilter(string topic, MqttQualityOfServiceLevel qualityOfServiceLevel)
        {
            Topic = topic;
            QualityOfServiceLevel = qualityOfServiceLevel;
        }

        public string Topic { get; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; }
    }

    public class TopicFilterBuilder
    {
        private string _topic;
        private MqttQualityOfServiceLevel _qualityOfServiceLevel = MqttQualityOfServiceLevel.AtMostOnce;

        public TopicFilterBuilder WithTopic(string topic)
        {
            _topic = topic;
            return this;
        }

        public TopicFilterBuilder WithAtLeastOnceQoS()
        {
            _qualityOfServiceLevel = MqttQualityOfServiceLevel.AtLeastOnce;
            return this;
        }

        public TopicFilter Build()
        {
            if (string.IsNullOrEmpty(_topic)) throw new InvalidOperationException("Topic is not set.");
            return new TopicFilter(_topic, _qualityOfServiceLevel);
        }
    }
}
