namespace Pt32WifiMqtt.ViewModels
{
}
