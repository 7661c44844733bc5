// Stand-in for Prism's IEventAggregator (Prism stub): the hub the suite's view models are handed.
namespace Prism.Events
{
    public interface IEventAggregator
    {
    }
}
