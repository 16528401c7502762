/*
 * Named event whose equality and hash use the event name, ignoring case with ordinal comparison,
 * and only between objects of the same runtime type.
 */
namespace Cognex.Designer.Core.Internal
{
    using System;

    public class GeneralEvent : IEvent
    {
        private string displayName;
        
        public GeneralEvent(string eventName)
        {
            // Goes through the virtual setter, so a derived override of DisplayName runs during
            // base construction.
            DisplayName = eventName;
        }

        /// <summary>
        /// Returns the same field as DisplayName, so changing DisplayName changes equality and the
        /// hash; change it only before the event is placed in a hash-based collection.
        /// </summary>
        public virtual string EventName => this.displayName;

        public virtual string DisplayName 
        { 
            get => this.displayName;
            set => this.displayName = value;
        }

        public override int GetHashCode()
        {
            // Uses the same case-insensitive comparer as Equals, so "Start" and "START" produce
            // equal hashes; a null name hashes to 0.
            return EventName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(EventName) * 397 : 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;

            return Equals((GeneralEvent)obj);
        }

        protected bool Equals(GeneralEvent other)
        {
            return string.Equals(this.EventName, other.EventName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
