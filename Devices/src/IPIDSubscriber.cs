/*
 * Pairs calls that subscribe and unsubscribe an object's PIDs, with no arguments or results.
 */
namespace Devices
{
    public interface IPIDSubscriber
    {
        void UnsubscribePIDs();

        void SubscribePIDs();
    }
}
