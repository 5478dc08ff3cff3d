/*
 * Classifies messages as error, success or info, with fixed numeric values.
 */
namespace SharedProjectQuamemex.CustomTypes
{
    public enum MessageType
    {
        Error = 0, Succes = 1, Info = 2
    }
}
