using System;
using System.Collections.Generic;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// A descriptor identifies a result by the pair of job and key. ResultType is not part of that
    /// identity.
    /// </summary>
    public class CogUserResultDescriptor
    {
        private readonly CogJob _job;
        private readonly string _key;
        private readonly Type _resultType;

        public CogUserResultDescriptor(CogJob job, string key, Type resultType)
        {
            _job = job;
            _key = key;
            _resultType = resultType;
        }

        public CogJob ResultJob
        {
            get { return _job; }
        }

        public string ResultName
        {
            get { return _key; }
        }

        public Type ResultType
        {
            get { return _resultType; }
        }
    }

	public class CogUserResultDescriptorCollection : Cognex.VisionPro.Implementation.CogCollectionBase
    {
        /// <summary>
        /// Initializes a new instance of <see cref="CogUserResultDescriptorCollection"/>, empty.
        /// </summary>
        public CogUserResultDescriptorCollection()
        {}

        /// <summary>
        /// Initializes a new instance of <see cref="CogUserResultDescriptorCollection"/> as a copy of an existing collection.
        /// </summary>
        /// <param name="other">The collection from which to copy.</param>
        public CogUserResultDescriptorCollection(CogUserResultDescriptorCollection other)
            : base(other)
        {}

        /// <summary>
        /// Creates a copy of this <see cref="CogUserResultDescriptorCollection"/>.
        /// </summary>
        /// <returns>A new instance of <see cref="CogUserResultDescriptorCollection"/> as a copy of this instance.</returns>
        protected override object Clone()
        {
            return new CogUserResultDescriptorCollection(this);
        }

        /// <summary>
        /// Provides access to an item in the collection using a zero-based index.
        /// </summary>
        /// <param name="index">The index into the collection.</param>
        /// <returns>The CogUserResultDescriptor instance at position <i>index</i>.</returns>
        public CogUserResultDescriptor this[int index]
        {
            get { return (CogUserResultDescriptor)List[index]; }
            set { List[index] = value; }
        }

        ///<summary>
        /// Attempts to add a <see cref="CogUserResultDescriptor"/> to the end of the collection. 
        ///</summary>
        ///<param name="value">The <see cref="CogUserResultDescriptor"/> to be added to the end of the collection.</param>
        ///<returns>The position of the newly added member.</returns>
        public int Add(CogUserResultDescriptor value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Determines the index of a specific item in the collection.
        /// </summary>
        /// <param name="value">The item to locate in the collection.</param>
        /// <returns>The index of <i>value</i> if found in the collection; otherwise, -1.</returns>
        public int IndexOf(CogUserResultDescriptor value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Items are matched by job reference and by ordinal key equality, and the first match is
        /// returned. Duplicate pairs are not prevented by Add or Insert.
        /// </summary>
        public int IndexOf(CogJob job, string key)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (this[i].ResultJob == job && this[i].ResultName == key)
                {
                    return i;
                }
            }

            return -1;
        }

        public CogUserResultDescriptor Find(CogJob job, string key)
        {
            int index = IndexOf(job, key);
            // Returns null instead of throwing when no item has that job and key.
            return index == -1 ? null : this[index];
        }

        /// <summary>
        /// Inserts an item to the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <i>value</i> should be inserted.</param>
        /// <param name="value">The <see cref="CogUserResultDescriptor"/> to insert into the collection.</param>
        public void Insert(int index, CogUserResultDescriptor value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the first occurrence of <i>value</i> from the collection.
        /// </summary>
        /// <param name="value">The <see cref="CogUserResultDescriptor"/> to remove from the collection.</param>
        public void Remove(CogUserResultDescriptor value)
        {
            // Removal matches on job and key, not on reference. A different descriptor instance
            // with the same pair removes the first stored match.
            int index = IndexOf(value.ResultJob, value.ResultName);
            if (index == -1)
            {
                // Removing a pair that is not present throws rather than doing nothing.
                throw new CogUserResultDescriptorNotFoundException();
            }

            List.RemoveAt(index);
        }

        public void Remove(CogJob job, string key)
        {
            int index = IndexOf(job, key);
            if (index == -1)
            {
                throw new CogUserResultDescriptorNotFoundException();
            }

            List.RemoveAt(index);
        }

        /// <summary>
        /// Determines whether the collection contains the specified value.
        /// </summary>
        /// <param name="value">The <see cref="CogUserResultDescriptor"/> instance to locate.</param>
        /// <returns><b>true</b> if <i>value</i> is found in the collection; otherwise, <b>false</b>.</returns>
        public bool Contains(CogUserResultDescriptor value)
        {
            // Unlike Remove, Contains uses List.Contains and so matches on the object itself, not
            // on the job and key pair.
            return List.Contains(value);
        }

        public bool Contains(CogJob job, string key)
        {
            return IndexOf(job, key) != -1;
        }

        /// <exclude/>
        protected override void OnInsertingItem(int index, object value)
        {
            // Calls value.GetType(), so a null item throws here before the type check runs. The
            // same applies in OnReplacingItem.
            if (!(value.GetType() == typeof(CogUserResultDescriptor))
                && !value.GetType().IsSubclassOf(typeof(CogUserResultDescriptor)))
            {
                throw new ArgumentException(
                    Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkMustBeCogUserResultDescriptor"),
                    "value");
            }

            base.OnInsertingItem(index, value);
        }
        
        /// <exclude/>
        protected override void OnReplacingItem(int index, object oldValue, object newValue)
        {
            // Replacement through the indexer is checked with the same type rule as insertion.
            if (!(newValue.GetType() == typeof(CogUserResultDescriptor))
                && !newValue.GetType().IsSubclassOf(typeof(CogUserResultDescriptor)))
            {
                throw new ArgumentException(
                    Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkNewValueMustBeCogUserResultDescriptor"),
                    "newValue");
            }

            base.OnReplacingItem(index, oldValue, newValue);
        }
    }
}
