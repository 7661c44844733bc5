/*
 * Declares two argument-free Prism events that subscribers receive through an event aggregator.
 */
using Prism.Events;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    public class SmartDetailsConfgurationViewCurrentCategoryChangedEvent : PubSubEvent
    {

    }
    public class SmartDetailsConfigurationGroupChangedEvent : PubSubEvent
    {

    }
}
