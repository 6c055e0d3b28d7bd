/*
 * Declares two Prism pub/sub events that carry a CustomConnectionBase. Subscribers tell top cover
 * block changes from bottom pad block changes by which event type they get from the aggregator.
 */
using VelnoRex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using Prism.Events;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.ViewModel
{
    public class TopCoverBlockItemsAddedOrRemovedEvent : PubSubEvent<CustomConnectionBase>
    {
        public TopCoverBlockItemsAddedOrRemovedEvent()
        {
        }
    }

    public class BottomPadBlockItemsAddedOrRemovedEvent : PubSubEvent<CustomConnectionBase>
    {
        public BottomPadBlockItemsAddedOrRemovedEvent()
        {
        }
    }
}
