using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// The surrogate selector of the library's formatters: delegates and types are written through
    /// CogDelegateSerializationSurrogate and CogTypeSerializationSurrogate (so that they are read
    /// back by name in the loading process); any other type goes to the selector it chains to.
    /// </summary>
    public class CogSerializationSurrogateSelector : ISurrogateSelector
    {
        private ISurrogateSelector mNext;

        public CogSerializationSurrogateSelector()
        {
        }

        public CogSerializationSurrogateSelector(ISurrogateSelector next)
        {
            mNext = next;
        }

        public virtual void ChainSelector(ISurrogateSelector selector)
        {
            mNext = selector;
        }

        public virtual ISurrogateSelector GetNextSelector()
        {
            return mNext;
        }

        public virtual ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                selector = this;
                return new CogDelegateSerializationSurrogate();
            }
            if (typeof(Type).IsAssignableFrom(type))
            {
                selector = this;
                return new CogTypeSerializationSurrogate();
            }
            if (mNext != null)
                return mNext.GetSurrogate(type, context, out selector);
            selector = null;
            return null;
        }
    }
}
