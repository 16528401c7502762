/*
 * Gives any object a random Guid that stays the same for as long as that object lives, through the
 * extension method GetRefId. ConditionalWeakTable keys by reference and does not keep keys alive,
 * so an entry disappears when its object is collected.
 */
namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    using System;
    using System.Runtime.CompilerServices;

    internal static class UniqueIdGenerator
    {
        #region Static Fields

        private static readonly ConditionalWeakTable<object, IdHolder> uniqueIds = new ConditionalWeakTable<object, IdHolder>();

        #endregion

        #region Get

        public static Guid GetRefId(this object obj)
        {
            if (obj == null)
            {
                // Null has no identity to track, so it maps to Guid.Empty.
                return default(Guid);
            }

            // On the first lookup for an object, this creates an IdHolder through its
            // parameterless constructor, and that generates a new Guid.
            return uniqueIds.GetOrCreateValue(obj).Id;
        }

        #endregion

        #region Nested Types

        private class IdHolder
        {
            private readonly Guid id;

            public IdHolder()
            {
                this.id = Guid.NewGuid();
            }

            public Guid Id
            {
                get { return this.id; }
            }
        }

        #endregion
    }
}
