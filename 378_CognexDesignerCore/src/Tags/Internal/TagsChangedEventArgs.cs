/*
 * Carries one tag change to event handlers: the tag, its address and the kind of change, each set
 * once in the constructor and then only readable.
 */
using System;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Core.Tags.Internal
{
    public class TagsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Arguments are stored as given, with no null checks, so Tag or TagAddress may be null.
        /// </summary>
        public TagsChangedEventArgs(ITag tag, string tagAddress, ItemChangedMode mode)
        {
            Mode_ = mode;
            Tag_ = tag;
            TagAddress_ = tagAddress;
        }

        public ItemChangedMode Mode
        {
            get
            {
                return Mode_;
            }

        }

        public ITag Tag
        {
            get
            {
                return Tag_;
            }

        }

        public string TagAddress
        {
            get
            {
                return TagAddress_;
            }

        }
        private readonly ItemChangedMode Mode_;


        private readonly ITag Tag_;


        private readonly string TagAddress_;
    }
}
