/*
 * Groups items into lists keyed by category and creates each list the first time its category gets
 * an item. Duplicates are kept, so adding the same item twice stores it twice. DeleteItem and
 * GetValues throw KeyNotFoundException for an unknown category.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Core.Internal
{
    public class TwoLevelList<TR, TS>
    {
        private readonly Dictionary<TR, List<TS>> _dictionaryObject;

        public TwoLevelList()
        {
            _dictionaryObject = new Dictionary<TR, List<TS>>();
        }

        public void Add(TR category, TS item)
        {
            List<TS> collection = null;

            if (_dictionaryObject.ContainsKey(category))
            {
                collection = _dictionaryObject[category];
            }
            else
            {
                collection = new List<TS>();
                _dictionaryObject.Add(category, collection);
            }

            collection.Add(item);
        }

        public void Clear()
        {
            _dictionaryObject.Clear();
        }

        public bool Exists(TR category)
        {
            return _dictionaryObject.ContainsKey(category);
        }

        public bool ContainsValue(TR categoryKey, TS item)
        {
            return Exists(categoryKey) && _dictionaryObject[categoryKey].Contains(item);
        }

        public void DeleteCategory(TR category)
        {
            _dictionaryObject.Remove(category);
        }

        /// <summary>
        /// This removes only the first matching item. Removing the last one leaves an empty list,
        /// so Exists still returns true.
        /// </summary>
        public void DeleteItem(TR category, TS item)
        {
            _dictionaryObject[category].Remove(item);
        }

        public TR[] GetCategories()
        {
            return _dictionaryObject.Keys.ToArray();
        }

        /// <summary>
        /// This returns a copy of the list, so changes to the array do not affect the stored items.
        /// </summary>
        public TS[] GetValues(TR category)
        {
            return _dictionaryObject[category].ToArray();
        }
    }
}
