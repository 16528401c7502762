/*
 * General event that also holds one object reference, settable at any time after construction,
 * while name and equality come from the base event.
 */
namespace Cognex.Designer.Core.Internal
{
    public class AttachedObjectEvent : GeneralEvent, IAttachedObjectEvent
    {
        private object attachedObject;

        public AttachedObjectEvent(string eventName)
            : base(eventName)
        {
        }

        public object AttachedObject
        {
            get => attachedObject;
            set => attachedObject = value;
        }
    }
}
