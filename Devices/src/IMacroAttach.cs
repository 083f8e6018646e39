/*
 * Lets an object attach to a register number given as an int, and detach again.
 */
namespace Devices
{
    public interface IMacroAttach
    {
        void Attach(int reg);
        void Detach();
    }
}
