/*
 * Holds a folder's children in order and keeps their names unique. Add and Insert pick a free
 * name, attach the child to the owning folder (which also moves its TreeNode), then raise
 * ChildAdded on the folder. Remove and Clear detach children and raise ChildRemoved with the path
 * each child had before removal. Lookups by index or by exact name are linear over the list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;

namespace Cognex.InSight.Validation.Assertions
{
    [Serializable()]
    public class AssertionCollection : IEnumerable<Assertion>
    {
        private AssertionFolder mOwner;
        private List<Assertion> mAssertions = new List<Assertion>();

        /// <summary>
        /// Internal, so only this assembly creates it. The owner is the folder that every added
        /// child gets as its Parent.
        /// </summary>
        internal AssertionCollection(AssertionFolder owner)
        {
            mOwner = owner;
        }

        #region IEnumerable<Assertion> Members

        public IEnumerator<Assertion> GetEnumerator()
        {
            return mAssertions.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mAssertions.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Tries baseName, then baseName_1 up to baseName_99, and returns the first name no sibling
        /// uses. Example: with "Width" and "Width_1" present, i=0 and i=1 collide and i=2 returns
        /// "Width_2". If all 100 candidates are taken, it returns null.
        /// </summary>
        private string AdjustName(string baseName)
        {
            string newText = baseName;
            bool nameExists = true;
            for (int i = 0; i < 100 && nameExists != false; i++)
            {
                nameExists = false;
                if (i > 0)
                {
                    newText = string.Format("{0}_{1}", baseName, i);
                }

                foreach (Assertion assertion in mAssertions)
                {
                    if (assertion.Name.Equals(newText))
                    {
                        nameExists = true;
                        break;
                    }
                }

            }
            if (nameExists)
            {
                newText = null;
            }
            return newText;
        }
        /// <summary>
        /// Ignores an item that is already in this collection, and drops it silently when
        /// AdjustName finds no free name. The name is settled before the item is listed, so
        /// ChildAdded reports the final name and the owner's path.
        /// </summary>
        public void Add(Assertion assertion)
        {
            if (!mAssertions.Contains(assertion))
            {
                string newName = AdjustName(assertion.Name);
                if (newName != null)
                {
                    assertion.Name = newName;
                    assertion.Parent = mOwner;
                    mAssertions.Add(assertion);
                    mOwner.FireChildAdded(assertion.Name, mOwner.Path, assertion is AssertionFolder);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as Add but places the item at index in the list. List.Insert
        /// throws if index is greater than Count.
        /// </summary>
        public void Insert(int index, Assertion assertion)
        {
            if (!mAssertions.Contains(assertion))
            {
                string newName = AdjustName(assertion.Name);
                if (newName != null)
                {
                    assertion.Name = newName;
                    assertion.Parent = mOwner;
                    mAssertions.Insert(index, assertion);
                    mOwner.FireChildAdded(assertion.Name, mOwner.Path, assertion is AssertionFolder);
                }
            }
        }

        public int IndexOf(Assertion assertion)
        {
            return mAssertions.IndexOf(assertion);
        }

        /// <summary>
        /// The path is read before Parent is cleared, since afterwards Path would contain only the
        /// item's own name. Returns false when the item is not a child here.
        /// </summary>
        public bool Remove(Assertion assertion)
        {
            bool removed = false;
            if (mAssertions.Contains(assertion))
            {
                string oldPath = assertion.Path;
                removed = mAssertions.Remove(assertion);
                assertion.Parent = null;
                mOwner.FireChildRemoved(assertion.Name, oldPath);
            }
            return removed;
        }

        public void RemoveAt(int index)
        {
            // The List indexer throws for an index outside the list, before any removal happens.
            Assertion assertion = mAssertions[index];
            if (assertion != null)
            {
                Remove(assertion);
            }
        }

        /// <summary>
        /// Walks backwards so each removal does not shift the entries still to be visited. One
        /// ChildRemoved is raised per child.
        /// </summary>
        public void Clear()
        {
            for (int i = mAssertions.Count - 1; i >= 0; i--)
            {
                Remove(mAssertions[i]);
            }
        }

        public int Count
        {
            get { return mAssertions.Count; }
        }

        public Assertion this[int index]
        {
            get { return mAssertions[index]; }
        }

        /// <summary>
        /// Returns the first child whose name matches exactly, case-sensitively, or null when none
        /// does.
        /// </summary>
        public Assertion this[string name]
        {
            get
            {
                Assertion val = null;                                
                foreach (Assertion cltn in mAssertions)
                {
                    if (cltn.Name.Equals(name))
                    {
                        val = cltn;
                        break;
                    }
                }
                return val;
            }
        }
    }
}
