/*
 * Marks messages that may require the program counter to change.
 */
namespace SharedProjectQuamemex.NewComProtocol
{
    public interface IProgramCounterChanger
    {
        bool ShouldChangeProgramCounter { get; }
    }
}
