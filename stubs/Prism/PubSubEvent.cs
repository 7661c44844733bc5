// Stand-in for Prism's PubSubEvent (Prism stub): the base of the suite's payload-less events.
namespace Prism.Events
{
    public class PubSubEvent
    {
    }
}
