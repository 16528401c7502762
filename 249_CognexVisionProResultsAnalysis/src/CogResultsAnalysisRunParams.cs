/*
 * Holds a named, ordered set of results-analysis expressions and evaluates them into one decision.
 * Three structures stay in step: keys_ fixes the order, forwardHash_ maps each name to its
 * expression, and reverseHash_ maps each expression back to its name. The constructor and Clear
 * both create a fixed result row under kResult. Add puts ordinary rows just before that row and
 * gathers input expressions in a block at the top, whose end is tracked by inputInsertionPoint_.
 * Each change fires an "ing" event before it and an "ed" event after it, and the "ed" event also
 * raises OnChanged with the SfItem and SfCount bits; Execute evaluates every row and reads the
 * decision from the result row.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ResultsAnalysis {
    /// <summary>
    /// The CogResultsAnalysisRunParams object encapsulates all of the parameters specifying a result to
    /// be computed.
    /// </summary>
    /// <remarks>
    /// You can manipulate the run parameters in your program by using the
    /// RunParams collection's members to add, remove, and modify expressions.
    /// </remarks>
    [
    Serializable()
    ]
    public class CogResultsAnalysisRunParams : CogSerializableChangedEventBase, IDictionary, ICogKeyedCollectionEvents, IDeserializationCallback {
        #region Serialization
        /// <summary>
        /// Holds the deserialized expression array between the serialization constructor and
        /// OnDeserialization, which pairs element i with keys_[i].
        /// </summary>
        [NonSerialized]
        private CogResultsAnalysisExpression[] persistedExpressions_;

        /// <exclude/>
        protected CogResultsAnalysisRunParams(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) {
            // Only the expressions are read here. OnDeserialization expects keys_ to be restored
            // by the time it pairs them up.
            persistedExpressions_ = (CogResultsAnalysisExpression[])info.GetValue("Values",
                typeof(CogResultsAnalysisExpression[]));

            // Both hashes are NonSerialized, so they must exist, empty, before OnDeserialization
            // fills them.
            reverseHash_ = new HybridDictionary();
            forwardHash_ = new HybridDictionary();
        } 

        /// <exclude/>
        protected override void GetObjectData(
            SerializationInfo info,
            StreamingContext context) {
            base.GetObjectData(info, context);

            // Values enumerates in keys_ order, so element i of the saved array belongs to
            // keys_[i], which is the pairing OnDeserialization relies on.
            CogResultsAnalysisExpression[] vals = new CogResultsAnalysisExpression[Count];
            Values.CopyTo(vals, 0);

            info.AddValue("Values", vals);
        }

        /// <exclude/>
        public void OnDeserialization(object sender) {
            // Rebuilds both hashes and the Changed subscriptions, which serialization does not
            // keep. A null array means the "Values" entry never arrived.
            if (persistedExpressions_ == null)
                throw new SerializationException("Missing serialized expression data.");

            int i, count = keys_.Count;
            // A length mismatch means keys and expressions can no longer be paired by position, so
            // loading stops here rather than building skewed hashes.
            if (count != persistedExpressions_.Length)
                throw new SerializationException("Invalid serialized expression data.");

            for (i = 0; i < count; ++i) {
                CogResultsAnalysisExpression expr = persistedExpressions_[i];
                string key = keys_[i];

                forwardHash_[key] = expr;
                reverseHash_[expr] = key;
                // Re-subscribing means edits inside a loaded expression again raise
                // OnChanged(SfItem) on this collection.
                connect(expr);
            }
        }
        #endregion
        #region Ctor

        /// <summary>
        /// Change flags for OnChanged are single bits combined with |, so an insert reports SfItem
        /// | SfCount = 3. SfNextSf is the first bit left free for derived classes.
        /// </summary>
        private const long Sf0 = 1;

        /// <exclude/>
        public const long SfItem = Sf0;
        /// <exclude/>
        public const long SfCount = SfItem + 1; // 2
        /// <exclude/>
        protected const long SfNextSf = SfCount << 1; // 4

        /// <exclude/>
        public CogResultsAnalysisRunParams() {
            // A new collection holds only the result row that addResultRow adds, so Count is 1 and
            // the input block is empty.
            inputInsertionPoint_ = 0;
            keys_ = new StringCollection();
            reverseHash_ = new HybridDictionary();
            forwardHash_ = new HybridDictionary();
            // The result row is appended last, and Add then inserts at Count - 1, which keeps it
            // at the end.
            addResultRow();
        }
        #endregion
        #region Collection Manipulation Methods

        /// <summary>
        /// Given the key, return the index of the expression that it references (by reference, not by value).
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int IndexOf(string key) {
            // Returns -1 for a key that is not present.
            return keys_.IndexOf(key);
        }

        /// <summary>
        /// Given an index, get its key.
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public string GetKey(int idx) {
            // idx follows the display order in keys_, which Move can change. An out-of-range idx
            // throws from StringCollection.
            return keys_[idx];
        }

        /// <summary>
        /// Given an expression, return its key.
        /// </summary>
        /// <param name="expr"></param>
        /// <returns></returns>
        public string GetKey(CogResultsAnalysisExpression expr) {
            if (expr == null) return null;
            // reverseHash_ is keyed on the expression object itself, so an expression not in the
            // collection yields null.
            return (string)reverseHash_[expr];
        }

        /// <summary>
        /// Sets the key of the expression at the given position.
        /// </summary>
        /// <param name="idx">The position, starting at 0.</param>
        /// <param name="newKey">The new key</param>
        public void SetKey(int idx, String newKey) {
            // Any existing entry under newKey is rejected, including the row at idx itself, so
            // renaming a row to its current name also throws.
            if (forwardHash_[newKey] != null)
                throw new ArgumentException(CogLocalizer.GetString(GetType(), "RkDuplicateExpressionName"), "newKey");

            string oldkey = keys_[idx];

            object val = forwardHash_[oldkey];
            // KeyChanging fires while the old key is still in place. KeyChanged fires only after
            // all three structures use newKey, and the tool's rename handler needs that to find
            // the row under the new name.
            FireKeyChanging(idx, oldkey, newKey);

            forwardHash_.Remove(oldkey);
            // The same expression object is kept and only its name changes, so other expressions
            // that hold it as an argument stay valid.
            forwardHash_.Add(newKey, val);

            reverseHash_[val] = newKey;

            keys_[idx] = newKey;

            FireKeyChanged(idx, oldkey, newKey);
        }

        /// <summary>
        /// Insert an expression
        /// </summary>
        /// <param name="key">The name of the expression result</param>
        /// <param name="value">The expression to add.</param>
        public void Add(string key, CogResultsAnalysisExpression value) {
            if (forwardHash_.Contains(key))
                throw new ArgumentException(CogLocalizer.GetString(GetType(), "RkDuplicateExpressionName"), "key");

            // The default position is just before the result row. Example: with keys [In1, Calc,
            // Output] and inputInsertionPoint_ 1, adding a computed row inserts at 2 and gives
            // [In1, Calc, New, Output]. Adding an input instead inserts at 1, moves the point to 2
            // and gives [In1, In2, Calc, Output].
            int insPt = Count - 1;

            if (value is CogResultsAnalysisInputExpression)
                insPt = inputInsertionPoint_++;

            // InsertingItem fires before keys_ changes. InsertedItem fires after, when
            // GetKey(insPt) already returns the new key.
            FireInsertingItem(insPt, value);
            keys_.Insert(insPt, key);
            // A duplicate key was rejected above, before keys_ or the insertion point changed.
            forwardHash_.Add(key, value);
            reverseHash_.Add(value, key);

            // Subscribing to the expression's Changed event makes edits inside it surface as
            // OnChanged(SfItem) on this collection.
            connect(value);

            FireInsertedItem(insPt, value);
        }

        /// <summary>
        /// Remove an expression, as designated by the given key.
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key) {
            // Execute reads the result row, so Remove refuses to drop it. Clear removes it only to
            // add a fresh one.
            if (key == kResult) throw new InvalidOperationException("Cannot remove the result row.");

            object expr = forwardHash_[key];

            // An unknown key is ignored and fires no events.
            if (expr == null)
                return;

            int idx = keys_.IndexOf(key);

            // RemovingItem fires while the key is still in keys_ and in both hashes, so handlers
            // can still read GetKey(idx) and the expression's type.
            FireRemovingItem(idx, expr);

            forwardHash_.Remove(key);
            reverseHash_.Remove(expr);
            keys_.RemoveAt(idx);

            disconnect((CogResultsAnalysisExpression)expr);

            // Removing a row from the input block moves the block end down by one. For example,
            // removing index 0 with the point at 2 leaves the point at 1.
            if (idx < inputInsertionPoint_)
                inputInsertionPoint_--;

            // Recursively clean up
            foreach (CogResultsAnalysisExpression r in Values) {
                // Each remaining expression that holds the removed one as a direct argument gets
                // that argument set to null. ReplaceArgRef inspects only the immediate arguments
                // of each listed expression.
                ReplaceArgRef((CogResultsAnalysisExpression)expr, null, r);
            }

            FireRemovedItem(idx, expr);
        }

        /// <summary>
        /// Set or access an expression by string key.
        /// </summary>
        [
        CogFilterThreshold(CogFilterThresholdConstants.ContentAnalysis)
        ]
        public CogResultsAnalysisExpression this[string key] {
            get {
                // An unknown key returns null rather than throwing, because HybridDictionary's
                // indexer yields null for missing keys.
                return (CogResultsAnalysisExpression)forwardHash_[key];
            }
            set {
                // Refusing null means every stored expression is non-null, so reverseHash_ can key
                // on it.
                if (value == null) throw new ArgumentNullException("value");

                CogResultsAnalysisExpression oldexp =
                    (CogResultsAnalysisExpression)forwardHash_[key];

                if (oldexp != null) {
                    // An input row may only be replaced by another input expression, which keeps
                    // non-inputs out of the input block at the top of keys_.
                    if ((oldexp is CogResultsAnalysisInputExpression) &&
                        !(value is CogResultsAnalysisInputExpression))
                        throw new InvalidOperationException();

                    FireReplacingItem(key, oldexp, value);

                    // The old expression is unhooked before the new one is hooked up, so only the
                    // stored expression reports changes.
                    disconnect(oldexp);

                    // keys_ is untouched, so the new expression takes the old one's name and
                    // position.
                    forwardHash_[key] = value;
                    reverseHash_.Remove(oldexp);
                    reverseHash_.Add(value, key);

                    connect(value);

                    // Recursively update other exprs, INCLUDING this one.
                    foreach (CogResultsAnalysisExpression x in Values) {
                        ReplaceArgRef(oldexp, value, x);
                    }

                    FireReplacedItem(key, oldexp, value);
                }
                else {
                    // An unknown key becomes a normal Add, with its placement rules and insert
                    // events instead of replace events.
                    Add(key, value);
                }
            }
        }

        /// <summary>
        /// Move the expression at fromIndex to the new index at toIndex
        /// </summary>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        public void Move(int fromIndex, int toIndex) {
            // Both indexes must name existing rows. toIndex is the final position of the moved
            // key.
            if (fromIndex < 0 || fromIndex >= Count) throw new ArgumentOutOfRangeException("fromIndex");
            if (toIndex < 0 || toIndex >= Count) throw new ArgumentOutOfRangeException("toIndex");

            if (fromIndex == toIndex) return;

            FireMovingItem(fromIndex, toIndex);

            string oldKey = keys_[fromIndex];
            int i = fromIndex;

            // Only keys_ is rearranged, because the hashes map by name and need no change. Example
            // with [A, B, C, D]: Move(3, 1) shifts B and C up one slot and gives [A, D, B, C],
            // while Move(0, 2) shifts B and C down and gives [B, C, A, D].
            if (fromIndex > toIndex) {
                while (--i >= toIndex)
                    keys_[i + 1] = keys_[i];
            }
            else {
                while (++i <= toIndex)
                    keys_[i - 1] = keys_[i];
            }
            keys_[toIndex] = oldKey;

            FireMovedItem(fromIndex, toIndex);
        }

        #endregion
        #region IDictionary Members

        /// <exclude/>
        public bool IsReadOnly {
            get { return false; }
        }

        /// <exclude/>
        public IDictionaryEnumerator GetEnumerator() {
            // The enumerator reads keys_ and forwardHash_ live, not a snapshot, and yields
            // DictionaryEntry pairs in keys_ order.
            return new OrderedValueDictionaryEnumerator(keys_, forwardHash_);
        }

        /// <summary>
        /// The explicit IDictionary members cast the key to string and the value to
        /// CogResultsAnalysisExpression, so arguments of other types throw InvalidCastException.
        /// </summary>
        object IDictionary.this[object key] {
            get {
                return this[(string)key];
            }
            set {
                this[(string)key] = (CogResultsAnalysisExpression)value;
            }
        }

        void IDictionary.Remove(object key) {
            Remove((string)key);
        }

        /// <exclude/>
        public bool Contains(object key) {
            // Looks up by key only, so passing an expression object here finds nothing.
            return forwardHash_.Contains(key);
        }

        /// <exclude/>
        public void Clear() {
            // Clearing fires while every key is still present, so handlers can walk Keys and tear
            // down per-row state first.
            FireClearing();

            // Handlers are removed before the hashes are emptied, so discarded expressions no
            // longer raise OnChanged here.
            foreach (CogResultsAnalysisExpression expr in forwardHash_.Values) {
                disconnect(expr);
            }

            forwardHash_.Clear();
            reverseHash_.Clear();
            // inputInsertionPoint_ goes back to the top of the emptied list.
            inputInsertionPoint_ = 0;
            keys_.Clear();

            // The collection is never left empty: a fresh default result row replaces whatever
            // result expression was set before.
            addResultRow();

            FireCleared();
        }

        /// <exclude/>
        public ICollection Values {
            get {
                // Each call builds a new enumerator, so every foreach starts at the first row. It
                // holds no copy, so it reflects later changes to keys_.
                return new OrderedValueEnumerator(keys_, forwardHash_);
            }
        }

        void IDictionary.Add(object key, object value) {
            Add((string)key, (CogResultsAnalysisExpression)value);
        }

        /// <exclude/>
        public ICollection Keys {
            // This returns the internal StringCollection itself, so changes made through it bypass
            // forwardHash_, reverseHash_ and the change events.
            get { return keys_; }
        }

        /// <exclude/>
        public bool IsFixedSize {
            get { return false; }
        }
        #endregion
        #region ICollection Members
        /// <exclude/>
        public bool IsSynchronized {
            get { return false; }
        }

        /// <exclude/>
        public int Count {
            // Count comes from forwardHash_, which matches keys_.Count as long as all three
            // structures are updated together.
            get { return forwardHash_.Count; }
        }

        /// <exclude/>
        public void CopyTo(
            System.Array array,
            int index) {
            // Copies expressions, not entries, in keys_ order, starting at array[index].
            OrderedValueEnumerator e =
                new OrderedValueEnumerator(keys_, forwardHash_);

            e.CopyTo(array, index);
        }

        /// <exclude/>
        public object SyncRoot {
            get { return forwardHash_.SyncRoot; }
        }
        #endregion
        #region IEnumerable Members
        /// <exclude/>
        IEnumerator IEnumerable.GetEnumerator() {
            return new OrderedValueEnumerator(keys_, forwardHash_);
        }
        #endregion
        #region Enumerators

        // A separate IEnumerable/IEnumerator, enumerates values instead
        // of key/value pairs, also handles ordering.  
        private class OrderedValueEnumerator : ICollection, IEnumerator {
            /// <summary>
            /// Walks the values in keys_ order. orderedKeys_ and keyToObject_ are the owner's live
            /// collections, not copies. currIdx_ starts at -1 so that the first MoveNext lands on
            /// row 0.
            /// </summary>
            private StringCollection orderedKeys_;
            private IDictionary keyToObject_;
            private int currIdx_ = -1;

            internal OrderedValueEnumerator(StringCollection orderedKeys, IDictionary keyToObj) {
                orderedKeys_ = orderedKeys;
                keyToObject_ = keyToObj;
            }

            public bool IsSynchronized {
                get { return false; }
            }

            public int Count {
                // Count is the map's size, and MoveNext and Current use it as the bound for
                // positions in orderedKeys_.
                get { return keyToObject_.Count; }
            }

            public void CopyTo(
                System.Array array,
                int index) {
                int count = keyToObject_.Count;
                for (int i = 0; i < count; i++) {
                    // The destination needs Count free slots from index onward. Each slot gets the
                    // expression for the key at that position.
                    array.SetValue(keyToObject_[orderedKeys_[i]], index++);
                }
            }

            public object SyncRoot {
                get { return keyToObject_.SyncRoot; }
            }

            public IEnumerator GetEnumerator() {
                // The object is its own enumerator, so a second GetEnumerator on the same instance
                // shares and continues the same position. Values avoids this by building a new
                // instance per call.
                return this;
            }

            public void Reset() {
                currIdx_ = -1;
            }

            public object Current {
                get {
                    // Current throws InvalidOperationException before the first MoveNext and after
                    // the last one.
                    if (currIdx_ >= 0 && currIdx_ < keyToObject_.Count) {
                        return keyToObject_[orderedKeys_[currIdx_]];
                    }
                    throw new InvalidOperationException();
                }
            }

            public bool MoveNext() {
                // No version check is made: the bound is read from the current Count on every
                // call.
                if (++currIdx_ >= keyToObject_.Count) {
                    return false;
                }
                return true;
            }
        } // end class OrderedValueEnumerator

        // A separate IEnumerable/IEnumerator, enumerates values instead
        // of key/value pairs, also handles ordering.  
        private class OrderedValueDictionaryEnumerator : ICollection, IEnumerator, IDictionaryEnumerator {
            /// <summary>
            /// Uses the same live view as OrderedValueEnumerator, but each position yields a
            /// key/value DictionaryEntry. Key, Value and Entry all throw outside 0 to Count - 1.
            /// </summary>
            private StringCollection orderedKeys_;
            private IDictionary keyToObject_;
            private int currIdx_ = -1;

            internal OrderedValueDictionaryEnumerator(StringCollection orderedKeys, IDictionary keyToObj) {
                orderedKeys_ = orderedKeys;
                keyToObject_ = keyToObj;
            }

            public bool IsSynchronized {
                get { return false; }
            }

            public int Count {
                get { return keyToObject_.Count; }
            }

            public void CopyTo(
                System.Array array,
                int index) {
                int count = keyToObject_.Count;
                for (int i = 0; i < count; i++) {
                    // Like the value enumerator, CopyTo writes the expressions, not
                    // DictionaryEntry pairs.
                    array.SetValue(keyToObject_[orderedKeys_[i]], index++);
                }
            }

            public object SyncRoot {
                get { return keyToObject_.SyncRoot; }
            }

            public IEnumerator GetEnumerator() {
                return this;
            }

            public void Reset() {
                currIdx_ = -1;
            }

            public object Current {
                get {
                    // Current returns Entry boxed as an object, so it carries the same range
                    // check.
                    return Entry;
                }
            }

            public bool MoveNext() {
                if (++currIdx_ >= keyToObject_.Count) {
                    return false;
                }
                return true;
            }

            public object Key {
                get {
                    if (currIdx_ >= 0 && currIdx_ < keyToObject_.Count) {
                        return orderedKeys_[currIdx_];
                    }
                    throw new InvalidOperationException();
                }
            }

            public object Value {
                get {
                    if (currIdx_ >= 0 && currIdx_ < keyToObject_.Count) {
                        return keyToObject_[orderedKeys_[currIdx_]];
                    }
                    throw new InvalidOperationException();
                }
            }

            public DictionaryEntry Entry {
                get {
                    if (currIdx_ >= 0 && currIdx_ < keyToObject_.Count) {
                        string key = orderedKeys_[currIdx_];
                        object val = keyToObject_[key];

                        return new DictionaryEntry(key, val);
                    }
                    throw new InvalidOperationException();
                }
            }

        } // end class OrderedValueDictionaryEnumerator

        #endregion
        #region CogKeyedCollectionBase members

        /// <exclude/>
        public event CogCollectionKeyChangeEventHandler KeyChanged;
        /// <exclude/>
        public event CogCollectionKeyChangeEventHandler KeyChanging;
        /// <exclude/>
        public event EventHandler Clearing;
        /// <exclude/>
        public event CogCollectionRemoveEventHandler RemovedItem;
        /// <exclude/>
        public event CogCollectionInsertEventHandler InsertedItem;
        /// <exclude/>
        public event CogCollectionRemoveEventHandler RemovingItem;
        /// <exclude/>
        public event CogCollectionMoveEventHandler MovingItem;
        /// <exclude/>
        public event CogCollectionReplaceEventHandler ReplacedItem;
        /// <exclude/>
        public event CogCollectionMoveEventHandler MovedItem;
        /// <exclude/>
        public event CogCollectionInsertEventHandler InsertingItem;
        /// <exclude/>
        public event EventHandler Cleared;
        /// <exclude/>
        public event CogCollectionReplaceEventHandler ReplacingItem;

        /// <exclude/>
        protected virtual void FireInsertedItem(int index, object value) {
            // The "ed" events also raise OnChanged. Insert, remove and clear pass SfItem | SfCount
            // because the number of rows changes.
            if (InsertedItem != null) {
                CogCollectionInsertEventArgs esrc = new CogCollectionInsertEventArgs(index, value);
                InsertedItem(this, esrc);
            }
            OnChanged(SfItem | SfCount);
        }

        /// <exclude/>
        protected virtual void FireInsertingItem(int index, object value) {
            // The "ing" events only notify handlers and raise no OnChanged.
            if (InsertingItem != null) {
                CogCollectionInsertEventArgs esrc = new CogCollectionInsertEventArgs(index, value);
                InsertingItem(this, esrc);
            }
        }

        /// <exclude/>
        protected virtual void FireRemovedItem(int index, object value) {
            if (RemovedItem != null) {
                CogCollectionRemoveEventArgs esrc = new CogCollectionRemoveEventArgs(index, value);
                RemovedItem(this, esrc);
            }
            OnChanged(SfItem | SfCount);
        }

        /// <exclude/>
        protected virtual void FireRemovingItem(int index, object value) {
            if (RemovingItem != null) {
                CogCollectionRemoveEventArgs esrc = new CogCollectionRemoveEventArgs(index, value);
                RemovingItem(this, esrc);
            }
        }

        /// <exclude/>
        protected virtual void FireKeyChanged(int index, object oldkey, object newkey) {
            if (KeyChanged != null) {
                CogCollectionKeyChangeEventArgs esrc = new CogCollectionKeyChangeEventArgs(index, oldkey, newkey);
                KeyChanged(this, esrc);
            }
            // A rename keeps the row count, so only SfItem is flagged, and moves and replaces do
            // the same.
            OnChanged(SfItem);
        }

        /// <exclude/>
        protected virtual void FireKeyChanging(int index, object oldkey, object newkey) {
            if (KeyChanging != null) {
                CogCollectionKeyChangeEventArgs esrc = new CogCollectionKeyChangeEventArgs(index, oldkey, newkey);
                KeyChanging(this, esrc);
            }
        }

        /// <exclude/>
        protected virtual void FireMovedItem(int fromIndex, int toIndex) {
            if (MovedItem != null) {
                CogCollectionMoveEventArgs esrc = new CogCollectionMoveEventArgs(fromIndex, toIndex);
                MovedItem(this, esrc);
            }
            OnChanged(SfItem);
        }

        /// <exclude/>
        protected virtual void FireMovingItem(int fromIndex, int toIndex) {
            if (MovingItem != null) {
                CogCollectionMoveEventArgs esrc = new CogCollectionMoveEventArgs(fromIndex, toIndex);
                MovingItem(this, esrc);
            }
        }

        /// <exclude/>
        protected virtual void FireReplacedItem(int index, object oldvalue, object newvalue) {
            if (ReplacedItem != null) {
                CogCollectionReplaceEventArgs esrc = new CogCollectionReplaceEventArgs(index, oldvalue, newvalue);
                ReplacedItem(this, esrc);
            }
            OnChanged(SfItem);
        }

        /// <exclude/>
        protected virtual void FireReplacingItem(int index, object oldvalue, object newvalue) {
            if (ReplacingItem != null) {
                CogCollectionReplaceEventArgs esrc = new CogCollectionReplaceEventArgs(index, oldvalue, newvalue);
                ReplacingItem(this, esrc);
            }
        }

        /// <exclude/>
        protected virtual void FireReplacedItem(string key, object oldvalue, object newvalue) {
            if (ReplacedItem != null) {
                // The key overloads turn the name into its current position with IndexOf, so
                // handlers get an index as in the other events.
                CogCollectionReplaceEventArgs esrc = new CogCollectionReplaceEventArgs(IndexOf(key), oldvalue, newvalue);
                ReplacedItem(this, esrc);
            }
            OnChanged(SfItem);
        }

        /// <exclude/>
        protected virtual void FireReplacingItem(string key, object oldvalue, object newvalue) {
            if (ReplacingItem != null) {
                CogCollectionReplaceEventArgs esrc = new CogCollectionReplaceEventArgs(IndexOf(key), oldvalue, newvalue);
                ReplacingItem(this, esrc);
            }
        }

        /// <exclude/>
        protected virtual void FireCleared() {
            if (Cleared != null) {
                Cleared(this, System.EventArgs.Empty);
            }
            OnChanged(SfItem | SfCount);
        }

        /// <exclude/>
        protected virtual void FireClearing() {
            if (Clearing != null) {
                Clearing(this, System.EventArgs.Empty);
            }
        }

        #endregion

        #region Misc functions

        /// <summary>
        /// Evaluates the current expressions.
        /// </summary>
        /// <returns>Returns a <see cref="CogResultsAnalysisResult"/> that provides the results.</returns>
        public CogResultsAnalysisResult Execute() {
            // The evaluation context receives this whole collection and evaluates every row. The
            // result row's outcome then sets the decision.
            CogResultsAnalysisEvaluationContext ctx = new CogResultsAnalysisEvaluationContext(this);

            CogResultsAnalysisEvaluationInfoCollection res = ctx.EvaluateAll();
            // The row is looked up by the fixed result key, which stays present because Remove
            // refuses it and Clear re-adds it.
            CogResultsAnalysisEvaluationInfo info = res[kResult];

            // A failed evaluation of the result row becomes Error. A successful value is cast
            // straight to CogToolResultConstants.
            return new CogResultsAnalysisResult(res,
                (info.Success ?
                (CogToolResultConstants)info.Value :
                CogToolResultConstants.Error));
        }
        #endregion
        #region Private members

        /// <summary>
        /// This is the fixed key of the result row, the one Remove refuses and Execute reads.
        /// </summary>
        private const string kResult = "Output";

        /// <summary>
        /// keys_ sets the row order and is the only one of the three structures not marked
        /// NonSerialized. inputInsertionPoint_ is the index just after the last input row.
        /// </summary>
        private StringCollection keys_;
        private int inputInsertionPoint_;

        [NonSerialized]
        private HybridDictionary reverseHash_;

        [NonSerialized]
        private HybridDictionary forwardHash_;

        /// <summary>
        /// Called by the various modifier methods (Add, Clear, Remove, etc.)
        /// to perform recursive clean up.  Handles expressions, arguments.
        /// </summary>
        /// <param name="oldexp"></param>
        /// <param name="newexp"></param>
        /// <param name="inexp"></param>
        protected void ReplaceArgRef(CogResultsAnalysisExpression oldexp, CogResultsAnalysisExpression newexp, CogResultsAnalysisExpression inexp) {
            // Arguments are compared with ==, so only the very same expression object is swapped,
            // and a null newexp detaches the argument. Expressions that are neither binary nor
            // unary are left unchanged.
            if (inexp is CogResultsAnalysisBinaryExpression) {
                CogResultsAnalysisBinaryExpression binexp =
                    inexp as CogResultsAnalysisBinaryExpression;
                if (binexp.Argument0 == oldexp)
                    binexp.Argument0 = newexp;

                if (binexp.Argument1 == oldexp)
                    binexp.Argument1 = newexp;
            }
            else if (inexp is CogResultsAnalysisUnaryExpression) {
                CogResultsAnalysisUnaryExpression unexp =
                    inexp as CogResultsAnalysisUnaryExpression;

                if (unexp.Argument == oldexp)
                    unexp.Argument = newexp;
            }
        }

        /// <exclude/>
        protected void addResultRow() {
            // The default result is built from a constant true expression and the Accept output
            // constant.
            CogResultsAnalysisResultExpression result = new CogResultsAnalysisResultExpression(
                new CogResultsAnalysisConstantExpression(true),
                CogResultsAnalysisOutputConstants.Accept);

            // The row is appended without insert events and without moving the input point, so
            // listeners get no notification for it.
            keys_.Add(kResult);
            forwardHash_.Add(kResult, result);
            reverseHash_.Add(result, kResult);
        }

        private void connect(CogResultsAnalysisExpression expr) {
            if (expr == null) return;

            // connect and disconnect must stay paired. C# removes a handler by delegate equality,
            // so the new delegate built in disconnect matches the one added here.
            expr.Changed += new CogChangedEventHandler(this.expression_Changed);
        }

        private void disconnect(CogResultsAnalysisExpression expr) {
            if (expr == null) return;

            expr.Changed -= new CogChangedEventHandler(this.expression_Changed);
        }

        private void expression_Changed(object sender, CogChangedEventArgs e) {
            // Any change inside a member expression is reported as an item change of the whole
            // collection.
            OnChanged(SfItem);
        }

        #endregion
         
    } // end class CogResultsAnalysisRunParams
}
