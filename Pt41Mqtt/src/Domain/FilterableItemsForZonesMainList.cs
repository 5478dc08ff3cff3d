/*
 * Enums for a zone's shown color and output state; Off and On alias the output values.
 */
namespace Pt41Mqtt.Domain
{

    public enum ShowedColor
    {
        Green,
        Red,
        Gray
    }

    public enum ZoneState
    {
        OutputOff,
        OtuputOn,
        StateNotSpecified,
        Off = OutputOff,
        On = OtuputOn
    }
}
