/*
 * Stores values under a two-part key: each category maps to its own dictionary of names. Add
 * creates a category on first use. GetItem, DeleteItem and the per-category getters index straight
 * into the maps and throw KeyNotFoundException for an unknown key. CategoryExists and ItemExists
 * let callers check first.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Core.Internal
{
    public class TwoLevelDictionary<TR, TS, TV>
    {
        private readonly Dictionary<TR, Dictionary<TS, TV>> _dictionaryObject;

        public TwoLevelDictionary()
        {
            _dictionaryObject = new Dictionary<TR, Dictionary<TS, TV>>();
        }

        public void Add(TR category, TS name, TV value)
        {
            Dictionary<TS, TV> collection = null;

            if (_dictionaryObject.ContainsKey(category))
            {
                collection = _dictionaryObject[category];
            }
            else
            {
                collection = new Dictionary<TS, TV>();
                _dictionaryObject.Add(category, collection);
            }

            // A duplicate name replaces the old value instead of throwing; Add("a","x",1) then
            // Add("a","x",2) leaves one entry holding 2.
            if (collection.ContainsKey(name))
            {
                collection[name] = value;
            }
            else
            {
                collection.Add(name, value);
            }
        }

        public void Clear()
        {
            _dictionaryObject.Clear();
        }

        public bool CategoryExists(TR categoryKey)
        {
            return _dictionaryObject.ContainsKey(categoryKey);
        }

        public bool ItemExists(TR categoryKey, TS nameKey)
        {
            // The short-circuit stops the inner lookup from throwing when the category is missing.
            return CategoryExists(categoryKey) && _dictionaryObject[categoryKey].ContainsKey(nameKey);
        }

        public void DeleteCategory(TR category)
        {
            // Removing an unknown category does nothing.
            _dictionaryObject.Remove(category);
        }

        /// <summary>
        /// Removing the last name leaves an empty category behind, so CategoryExists still returns
        /// true for it.
        /// </summary>
        public void DeleteItem(TR category, TS name)
        {
            _dictionaryObject[category].Remove(name);
        }


        /// <summary>
        /// This flattens every category through GetCategoryItems, so the result is empty when
        /// nothing was added.
        /// </summary>
        public TV[] GetAll()

        {
            List<TV> items = new List<TV>();
            foreach (var item in _dictionaryObject)
            {
                items.AddRange(GetCategoryItems(item.Key));
            }
            return items.ToArray();
        }

        public TV GetItem(TR category, TS name)
        {
            return _dictionaryObject[category][name];
        }

        public TR[] GetCategories()
        {
            return _dictionaryObject.Keys.ToArray();
        }

        public TS[] GetCategoryItemNames(TR category)
        {
            return _dictionaryObject[category].Keys.ToArray();
        }

        public TV[] GetCategoryItems(TR category)
        {
            return _dictionaryObject[category].Values.ToArray();
        }



    }
}
