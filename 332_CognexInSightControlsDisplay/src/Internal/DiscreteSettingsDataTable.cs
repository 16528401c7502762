/*
 * Keeps the rows of the discrete I/O table keyed by line index, and creates a row the first time
 * an index is read. BeginInitialize marks a bulk load and refuses to nest. The object it returns
 * wraps a lambda that clears the mark and raises Initialized, which tells listeners that loading
 * has ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Common;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DiscreteSettingsDataTable : IEnumerable<DiscreteSettingsDataRow>
    {
        #region PRIVATE DATA MEMBERS
        //=============================================================================
        //=============================================================================
        private readonly Dictionary<int, DiscreteSettingsDataRow> mItems = new Dictionary<int, DiscreteSettingsDataRow>();
        private bool mInitializing;
        #endregion // PRIVATE DATA MEMBERS
        #region PUBLIC METHODS
        //=============================================================================
        //=============================================================================
        public DiscreteSettingsDataRow this[int index]
        {
            // Reading never gives null for a new index. For example, table[5] on an empty table
            // creates row 5, stores it and returns it.
            get { return GetOrAdd(index); }
            // Stores the row under this key as given. The row's own Index is not compared with the
            // key.
            set { mItems[index] = value; }
        }

        private DiscreteSettingsDataRow GetOrAdd(int index)
        {
            DiscreteSettingsDataRow row;

            if (!mItems.TryGetValue(index, out row))
            {
                row = new DiscreteSettingsDataRow(index);
                mItems[index] = row;
            }

            return row;
        }

        public event EventHandler Initialized;

        private void OnInitialized(EventArgs e)
        {
            if (Initialized != null)
            {
                Initialized(this, e);
            }
        }

        public IDisposable BeginInitialize()
        {
            if (mInitializing)
            {
                // A second call throws until the first scope's lambda has run, so initialization
                // scopes cannot nest.
                throw new InvalidOperationException("Already initializing");
            }

            mInitializing = true;

            return new UsingStatement(() =>
            {
                // The flag is cleared before the event is raised, so an Initialized handler can
                // itself start a new initialization.
                mInitializing = false;
                OnInitialized(EventArgs.Empty);
            });
        }

        IEnumerator<DiscreteSettingsDataRow> IEnumerable<DiscreteSettingsDataRow>.GetEnumerator()
        {
            // Rows come out in dictionary order, not sorted by index. Reading an unknown index
            // through the indexer during enumeration adds a row and invalidates this enumerator.
            return mItems.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return mItems.Values.GetEnumerator();
        }
        #endregion // PUBLIC METHODS
    }
}
