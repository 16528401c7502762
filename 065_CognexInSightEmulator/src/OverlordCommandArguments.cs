using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Emulator
{
    /// <summary>
    /// Collection of arguments in order, with unique keys; key comparison is ordinal and
    /// case-sensitive.
    /// </summary>
    public class OverlordCommandArguments : ICollection<OverlordCommandArgument>
    {
        private readonly List<OverlordCommandArgument> _arguments = new List<OverlordCommandArgument>();

        public IEnumerator<OverlordCommandArgument> GetEnumerator()
        {
            return _arguments.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(OverlordCommandArgument item)
        {
            // Duplicate keys are rejected here, but UpdateArgument adds to the list directly and
            // relies on its own lookup to avoid duplicates.
            if (_arguments.Any(p => p.ArgumentKey == item.ArgumentKey))
            {
                throw new ArgumentException($"The collection already contains the given ArgumentKey: {item.ArgumentKey}");
            }
            _arguments.Add(item);
        }

        public void Clear()
        {
            _arguments.Clear();
        }

        public bool Contains(OverlordCommandArgument item)
        {
            return _arguments.Contains(item);
        }

        public void CopyTo(OverlordCommandArgument[] array, int arrayIndex)
        {
            _arguments.CopyTo(array, arrayIndex);
        }

        public bool Remove(OverlordCommandArgument item)
        {
            return _arguments.Remove(item);
        }

        /// <summary>
        /// Remove all arguments which match a given key
        /// </summary>
        /// <remarks>
        /// This class must NEVER allow duplicate keys so only one key should be deleted.
        /// The reason for the list is the chance, that there is a bug in our code and more 
        /// than one key is available.
        /// </remarks>
        /// <param name="Key">The key which should be delted</param>
        public void RemoveKey(string Key)
        {
            foreach (var k in _arguments.Where(p => p.ArgumentKey == Key).ToList())
            {
                Remove(k);
            }
        }

        public int Count
        {
            get { return _arguments.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public OverlordCommandArgument this[string argumentKey]
        {
            get
            {
                // Returns null when the key is absent.
                return _arguments.FirstOrDefault(p => p.ArgumentKey == argumentKey);
            }
        }

        /// <summary>
        /// Add or update argument the given argument. 
        /// </summary>
        /// <param name="argumentKey">The argument key to update</param>
        /// <param name="argumentValue">The value to set</param>
        /// <param name="separatorCharacter">The separator character</param>
        public void UpdateArgument(string argumentKey, string argumentValue, string separatorCharacter)
        {
            OverlordCommandArgument arg = this[argumentKey];
            if (arg == null)
            {
                arg = new OverlordCommandArgument
                {
                    ArgumentKey = argumentKey
                };
                _arguments.Add(arg);
            }

            arg.Separator = separatorCharacter;
            arg.Value = argumentValue;
        }
    }
}
