/*
 * Maps names to cached objects; the binder locks the object returned by lockObj around each read
 * and write.
 */
using System.Collections;

namespace Cognex.VisionPro.Implementation
{
    #region CogNameCache class

    internal sealed class CogNameCache
    {
        /// <summary>
        /// Static, so every instance shares this one table and all its entries.
        /// </summary>
        private static Hashtable _ht = new Hashtable();

        public CogNameCache()
        {
        }

        internal object GetCachedValue(string name)
        {
            return _ht[name];
        }

        internal void SetCachedValue(object value, string name)
        {
            _ht[name] = value;
        }

        internal object lockObj()
        {
            return _ht;
        }
    }

    #endregion
}
