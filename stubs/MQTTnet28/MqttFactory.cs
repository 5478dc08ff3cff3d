// A stand-in of the outside package MQTTnet 2.8 (client API), written from the callers in SharedProjectQuamemex and
// Pt32WifiMqtt: the factory of clients, each one a served MQTTnet 5 client behind the 2.8 surface.
extern alias v5;
using MQTTnet.Client;

namespace MQTTnet
{
    public class MqttFactory
    {
        public IMqttClient CreateMqttClient()
        {
            return new MqttClient(new v5::MQTTnet.MqttClientFactory().CreateMqttClient());
        }
    }
}
