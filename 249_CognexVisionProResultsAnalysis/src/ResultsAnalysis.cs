using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
	/// <p>
	/// Contains the result of the evaluation of a 
	/// <see cref="CogResultsAnalysisExpression">results analysis expression</see>.
	/// If the expression is successful, <see cref="ErrorInfo"/> will be null and 
	/// <see cref="Value"/> will contain the result of the analysis.
	/// </p>
	/// <p>
	/// If the expression is unsuccessful, <see cref="ErrorInfo"/> will contain the exception
	/// describing the cause of the error, and <see cref="Value"/> will contain undefined data.
	/// </p>
	/// </summary>
	[Serializable]
    public class CogResultsAnalysisEvaluationInfo : CogSerializableObjectBase
    {
		/// <summary>
		/// Creates an empty <see cref="CogResultsAnalysisEvaluationInfo"/> object. Used for persistence. Call
		/// <see cref="setValue"/> or <see cref="setErrorInfo"/> to initialize.
		/// </summary>
		internal CogResultsAnalysisEvaluationInfo() { }

		/// <summary>
		/// Returns result of the evaluation. Valid if <see cref="Success"/> is true; otherwise
		/// call <see cref="ErrorInfo"/> to get the error.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeData)]
		public object Value { get { return _val; } }

		/// <summary>
		/// Returns error info of the evaluation. Valid if <see cref="Success"/> is false; otherwise
		/// call <see cref="Value"/> to get the result.
		/// </summary>
		public Exception ErrorInfo { get { return _ex; } }
	
		/// <summary>
		/// Returns whether the result of the evaluation was successful.
		/// If successful, call <see cref="Value"/> to get the result. Otherwise call
		/// <see cref="ErrorInfo"/> to get the error.
		/// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeData)]
		public bool Success { get { return _ex == null; }}
	
		/// <summary>
		/// Returns the expression that was evaluated.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeDesign)]
		public CogResultsAnalysisExpression Expression { get { return _expr; } }


		/// <summary>
		/// A wrapper around the set function for value.
		/// </summary>
		/// <param name="value"> A reference to the object used to set the value.</param>
		protected internal void setValue(object value)
        {
            _val = value;
        }

		/// <summary>
		/// A wrapper around the set function for the error information.
		/// </summary>
		/// <param name="value"> A reference to the object used to set the error information.</param>
		protected internal void setErrorInfo(Exception value)
        {
            _ex = value;
        }

		/// <summary>
		/// A wrapper around the set function for the expression.
		/// </summary>
		/// <param name="value"> A reference to the object used to set the expression.</param>
		protected internal void setExpression(CogResultsAnalysisExpression value)
        {
            _expr = value;
        }

        object _val;
        Exception _ex;
		CogResultsAnalysisExpression _expr;

		/// <summary> Serialization protected constructor. </summary>
		protected CogResultsAnalysisEvaluationInfo(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

	/// <summary>
	/// A dictionary-like container that gives access to the identifiers and their evaluation results.
	/// This object can also be enumerated, which returns the evaluation results of each identifier in
	/// the order in which they were added to the <see cref="CogResultsAnalysisRunParams"/>.
	/// </summary>
	[Serializable]
    public class CogResultsAnalysisEvaluationInfoCollection : CogSerializableObjectBase, IDictionary
    {
		StringCollection _keys;
		IDictionary _values;

		/// <summary>
		/// The key list and the dictionary are kept by reference, not copied, so this collection
		/// reflects later changes to either; the key order fixes indexing and enumeration order.
		/// </summary>
		internal CogResultsAnalysisEvaluationInfoCollection(StringCollection orderedKeys, IDictionary infos)
		{
			_keys = orderedKeys;
			_values = infos;
		}


		/// <summary>
		/// Returns the evaluation result of the identifier at the specified index.
		/// </summary>
		/// <param name="idx">Index within this dictionary.</param>
		/// <returns>Evaluation result of the identifier at the specified index.</returns>
		public CogResultsAnalysisEvaluationInfo this[int idx] 
        {
            // Index maps through the ordered key list, so position 0 is the first identifier
            // added, not the first hash bucket.
            get { return (CogResultsAnalysisEvaluationInfo)_values[_keys[idx]]; }
        }

		/// <summary>
		/// Returns the evaluation result of the given identifier, or null if no evaluation
		/// result exists for the given identifier name.
		/// </summary>
		/// <param name="key">The identifier name.</param>
		/// <returns>Evaluation result of the identifier with the given key.</returns>
		[CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeData)]
		public CogResultsAnalysisEvaluationInfo this[string key] 
        {
            // A missing key yields null from the underlying IDictionary rather than throwing.
            get { return (CogResultsAnalysisEvaluationInfo)_values[key]; }
        }

		/// <summary>
		/// This object is always read-only.
		/// </summary>
		public bool IsReadOnly { get { return true; } }

		/// <summary>
		/// Enumerates every evaluation result in the same order that the identifiers were 
		/// added to the <see cref="CogResultsAnalysisRunParams"/> object.
		/// </summary>
		/// <returns>An enumerator over identifier names and their evaluation results.</returns>
		public IDictionaryEnumerator GetEnumerator()
		{
			return new OrderedValueDictionaryEnumerator(_keys, _values); 
		}

		#region IDictionary implementation

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="IDictionary"/>.
		/// <p>
		/// For normal use see <see cref="this[string]"/>. Setting a value throws an
		/// <see cref="InvalidOperationException"/> because this object is read-only.
		/// </p>
		/// </summary>
		/// <param name="key">The identifier name.</param>
		public object this[object key] 
		{ 
			get { return _values[key]; }
			// Writes are refused so the recorded evaluation results cannot be altered through the
			// IDictionary interface.
			set { throw new System.InvalidOperationException(); }
		}

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="IDictionary"/>.
		/// <p>
        /// Throws an <see cref="InvalidOperationException"/> 
		/// because this object is read-only.
		/// </p>
		/// </summary>
		/// <param name="key">The identifier name.</param>
		public void Remove(object key) { throw new System.InvalidOperationException(); }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="IDictionary"/>.
		/// <p>
		/// For normal use see <see cref="this[string]"/>.
		/// </p>
		/// </summary>
		/// <param name="key">The identifier name.</param>
		public bool Contains(object key) { return _values.Contains(key); }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="IDictionary"/>.
		/// <p>
        /// Throws an <see cref="InvalidOperationException"/> 
		/// because this object is read-only.
		/// </p>
		/// </summary>
		public void Clear() { throw new System.InvalidOperationException(); }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="IDictionary"/>.
		/// <p>
		/// This collection is as an enumerable Values collection.
		/// </p>
		/// </summary>
		public ICollection Values 
        {
			get { return new OrderedValueEnumerator(_keys, _values); }
		}

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="IDictionary"/>.
		/// <p>
        /// Throws an <see cref="InvalidOperationException"/> 
		/// because this object is read-only.
		/// </p>
		/// </summary>
		/// <param name="key">The identifier name.</param>
		/// <param name="value">The evaluation result.</param>
		public void Add(object key, object value) { throw new System.InvalidOperationException(); }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="IDictionary"/>.
		/// <p>
		/// This collection is as the collection of identifier names.
		/// </p>
		/// </summary>
		public ICollection Keys { get { return _keys; } }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="IDictionary"/>.
		/// <p>
		/// Always returns true because this object is read-only.
		/// </p>
		/// </summary>
		public bool IsFixedSize { get { return true; } }

		#endregion IDictionary implementation

		#region ICollection implementation

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="ICollection"/>.
		/// <p>
		/// Always returns false because this object is not thread-safe.
		/// </p>
		/// </summary>
		public bool IsSynchronized { get { return false; } }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="ICollection"/>.
		/// <p>
		/// Returns the number of items in this collection.
		/// </p>
		/// </summary>
		public int Count { get { return _values.Count; } }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="ICollection"/>.
		/// <p>
        /// Copies the evaluation results, in identifier order, into the array
		/// starting at the given index.
		/// </p>
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The first index to copy to.</param>
		public void CopyTo(Array array, int index) 
        {
            (new OrderedValueEnumerator(_keys, _values)).CopyTo(array, index);
        }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="ICollection"/>.
		/// <p>
		/// Provides the synchronization object of the underlying dictionary.
		/// </p>
		/// </summary>
        public object SyncRoot { get { return _values.SyncRoot; } }

		/// <summary>
		/// This implementation is provided solely to comply with <see cref="ICollection"/>.
		/// <p>
		/// For normal use see <see cref="GetEnumerator"/>.
		/// </p>
		/// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new OrderedValueEnumerator(_keys, _values);
        }

		#endregion ICollection implementation

		/// <summary> Serialization protected constructor. </summary>
		protected CogResultsAnalysisEvaluationInfoCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

		#region Private members

		/// <summary>
		/// Walks the values in key-list order; it is its own enumerable, so each call to
		/// GetEnumerator shares one cursor, and a new instance is needed for each independent pass.
		/// </summary>
		class OrderedValueEnumerator : ICollection, IEnumerable, IEnumerator
		{
			private StringCollection orderedKeys_;
			private IDictionary keyToObject_;
			private int currIdx_ = -1;

			internal OrderedValueEnumerator(StringCollection orderedKeys, IDictionary keyToObj)
			{
				orderedKeys_ = orderedKeys;
				keyToObject_ = keyToObj;
			}

			#region ICollection implementation

			public bool IsSynchronized { get { return false; } }
			public int Count { get { return keyToObject_.Count; } }
			public void CopyTo(Array array, int index) 
			{
				// The count comes from the dictionary while lookups go through the key list, so
				// both must hold the same entries or lookups fail or return null.
				int cnt = keyToObject_.Count;
				for (int i = 0; i < cnt; i++)
					array.SetValue(keyToObject_[orderedKeys_[i]], index + i);
			}

			public Object SyncRoot { get { return keyToObject_.SyncRoot; } }

			#endregion ICollection

			#region IEnumerable implementation

			public IEnumerator GetEnumerator()
			{
				// Returns itself, so enumerating the same instance twice resumes from the current
				// position unless Reset is called.
				return this;
			}

			#endregion IEnumerable

			#region IEnumerator implementation

			public void Reset() { currIdx_ = -1; }
            /// <summary>
            /// Before the first MoveNext (index -1) or after the end, reading throws instead of
            /// returning a stale value.
            /// </summary>
            public object Current { get { if ((currIdx_ >= 0) && (currIdx_ < keyToObject_.Count)) return keyToObject_[orderedKeys_[currIdx_]]; else throw new System.InvalidOperationException(); } }
            /// <summary>
            /// Pre-increments, so the first call moves from -1 to 0; with zero entries the first
            /// call returns false.
            /// </summary>
            public bool MoveNext() { return (++currIdx_ >= keyToObject_.Count) ? false : true; }

			public Object Key { get { if ((currIdx_ >= 0) && (currIdx_ < keyToObject_.Count)) return orderedKeys_[currIdx_]; else throw new System.InvalidOperationException(); } }
			public Object Value { get { if ((currIdx_ >= 0) && (currIdx_ < keyToObject_.Count)) return keyToObject_[orderedKeys_[currIdx_]]; else throw new System.InvalidOperationException(); } }
			public DictionaryEntry Entry { get { return new DictionaryEntry(Key, Value); } }


			#endregion IEnumerator

		}

		/// <summary>
		/// Same ordered walk as OrderedValueEnumerator, but Current yields a DictionaryEntry of
		/// name and result, as IDictionaryEnumerator requires.
		/// </summary>
		class OrderedValueDictionaryEnumerator : ICollection, IEnumerable, IEnumerator, IDictionaryEnumerator
		{
			StringCollection orderedKeys_;
			IDictionary keyToObject_;
			int currIdx_ = -1;

			internal OrderedValueDictionaryEnumerator(StringCollection orderedKeys, IDictionary keyToObj)
			{
				orderedKeys_ = orderedKeys;
				keyToObject_ = keyToObj;
			}

			#region ICollection implementation

			public bool IsSynchronized { get { return false; } }
			public int Count { get { return keyToObject_.Count; } }
			public void CopyTo(Array array, int index) 
			{
				int cnt = keyToObject_.Count;
				for (int i = 0; i < cnt; i++)
					array.SetValue(keyToObject_[orderedKeys_[i]], index + i);
			}

			public Object SyncRoot { get { return keyToObject_.SyncRoot; } }

			#endregion ICollection

			#region IEnumerable implementation

            public IEnumerator GetEnumerator()
            {
                return this;
            }

            #endregion IEnumerable

            #region IEnumerator implementation

            public void Reset() { currIdx_ = -1; }
			/// <summary>
			/// Current goes through Entry, so it throws on the same out-of-range positions as Key
			/// and Value.
			/// </summary>
			public object Current { get { return Entry; } }
			public bool MoveNext() { return (++currIdx_ >= keyToObject_.Count) ? false : true; }

			#endregion IEnumerator

			#region IDictionaryEnumerator implementation

			public object Key { get { if ((currIdx_ >= 0) && (currIdx_ < keyToObject_.Count)) return orderedKeys_[currIdx_]; else throw new System.InvalidOperationException(); } }

			public object Value { get { if ((currIdx_ >= 0) && (currIdx_ < keyToObject_.Count)) return keyToObject_[orderedKeys_[currIdx_]]; else throw new System.InvalidOperationException(); } }

			public DictionaryEntry Entry 
            {
                get 
                {
                    if ((currIdx_ >= 0) && (currIdx_ < keyToObject_.Count))
                    {
                        StringCollection sc = orderedKeys_;
                        String k = sc[currIdx_];
                        Object v = keyToObject_[k];
                        return new DictionaryEntry(k, v);
                    }
                    else throw new System.InvalidOperationException(); 
                }
			}

			#endregion IDictionaryEnumerator
		}

		#endregion Private members

    }

	/// <summary>
	/// Contains the overall result of the evaluation of all the
    /// indicator and identifier expressions.
	/// The <see cref="CogResultsAnalysisEvaluationInfo"/> for each expression 
	/// is available in <see cref="EvaluatedExpressions"/>, and the overall result
	/// is available in <see cref="Decision"/>.
	/// </summary>
	[Serializable]
    public class CogResultsAnalysisResult : CogSerializableObjectBase
	{
		/// <summary>
		/// Constructs a <see cref="CogResultsAnalysisResult"/> with the given
		/// collection of evaluations and <see cref="Decision"/>.
		/// </summary>
		internal CogResultsAnalysisResult(CogResultsAnalysisEvaluationInfoCollection evals, CogToolResultConstants res)
		{
			_evalInfos = evals;
			_result = res;
		}

        /// <summary>
        /// A collection of all expression evaluations, in the order the identifiers appeared in the
        /// <see cref="CogResultsAnalysisRunParams"/> object where they were defined.
		/// To access a specific <see cref="CogResultsAnalysisEvaluationInfo"/>, call
		/// <see cref="CogResultsAnalysisEvaluationInfoCollection.this[string]"/> or
		/// <see cref="CogResultsAnalysisEvaluationInfoCollection.this[int]"/>.
        /// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeDesign)]
        public CogResultsAnalysisEvaluationInfoCollection EvaluatedExpressions { get { return _evalInfos; } }

		/// <summary>
		/// The <see cref="CogToolResultConstants"/> result of an evaluation of a list of indicator expressions.
		/// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeData)]
        public CogToolResultConstants Decision { get { return _result; } }

		/// <summary> Serialization protected constructor. </summary>
		protected CogResultsAnalysisResult(SerializationInfo info, StreamingContext context) : base(info, context) { }

		CogResultsAnalysisEvaluationInfoCollection _evalInfos;
		CogToolResultConstants _result;
	}

	/// <summary>
	/// The abstract base class for any operator for the <see cref="CogResultsAnalysisOperator"/>.  <see cref="CogResultsAnalysisTool"/>.
	/// </summary>
	[Serializable]
	public abstract class CogResultsAnalysisOperator : CogSerializableObjectBase
	{
		/// <summary>
		/// Constructs a <see cref="CogResultsAnalysisOperator"/> with
		/// human-readable name <b>dn</b> and a format for
        /// displaying an expression using this operator.
		/// </summary>
		/// <param name="dn">The human-readable name of this operator.</param>
		/// <param name="sf">The formatting string. It consists of text with a bit of C#
		/// formatting syntax to insert the argument expressions like this:
        /// <example>
        /// "({0} greater than {1})"
        /// </example>
		/// </param>
		protected CogResultsAnalysisOperator(string dn, string sf) { dn_ = dn; sf_ = sf; }

		/// <summary>
		/// The human-readable name of this operator.
		/// </summary>
		public virtual string DisplayName { get { return dn_; }}

		/// <summary>
		/// The format string used when this operator needs to be formatted as
		/// a human-readable string of its name and arguments, 
		/// using a syntax similar to 
		/// <see cref="string.Format(string, Object[])"/>.
		/// </summary>
		public virtual string SymbolFormat { get { return sf_; }}

		/// <summary>
		/// Create a new expression using this operator and the default
		/// arguments (if any). This creates a new expression with zero or more
		/// default arguments.
		/// </summary>
		public abstract CogResultsAnalysisExpression NewDefaultExpression();

		/// <summary> Serialization protected constructor. </summary>
		protected CogResultsAnalysisOperator(SerializationInfo info, StreamingContext context) : base(info, context) { }

		string dn_;
		string sf_;
	}

    /// <summary>
    /// The abstract base class for expressions.
    /// </summary>
    [Serializable]
    public abstract class CogResultsAnalysisExpression 
		: CogSerializableChangedEventBase
	{
        /// <summary> Serialization protected constructor. </summary>
        protected CogResultsAnalysisExpression(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Constructs a <see cref="CogResultsAnalysisExpression"/>.
        /// </summary>
        protected CogResultsAnalysisExpression() { }

        /// <summary>
        /// Evaluates the expression in the specified context.
        /// </summary>
        /// <param name="context">The context to evaluate the expression in. 
        /// It provides the identifiers that can be used in the expression.</param>
        public abstract object Evaluate(CogResultsAnalysisEvaluationContext context);
        
        /// <summary>
        /// The operator used by the expression.
        /// </summary>
        public abstract CogResultsAnalysisOperator Operator { get; }

        /// <summary>
        /// Returns a human-readable string that represents the expression.
        /// </summary>
		/// <param name="recurseLevels">How many nested expressions to show before
        /// using just names. 0 means use just names; 1 means use names and
        /// then one more level of nesting expressions; and so on.</param>
        /// <param name="identifiers">Context for the formatting operation.</param>
        public abstract string Format(int recurseLevels, CogResultsAnalysisRunParams identifiers);

        /// <summary>
        /// Create a deep copy of the expression.
        /// The copy does not share structure with the original.
        /// Changes to the copy do not affect the original,
        /// and vice-versa.
        /// </summary>
		/// <param name="objectGraph">All expressions that have already been copied. The key is the original and the value is the copy. For any dictionary lookup that fails, the expression must be copied and then added to the dictionary (both as a key and as a value). Never modify any object that is a key in this dictionary since it belongs to someone else.</param>
        /// <returns>A deep copy of the expression.</returns>
		public abstract CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph);

		/// <summary>
		/// Returns the human readable string for the specified argument. If
		/// the argument is non-null, it either calls 
		/// <see cref="Format(int, CogResultsAnalysisRunParams)"/>, or returns the name
		/// of the expression from <paramref name="identifiers"/>
		/// </summary>
		/// <param name="expr">The expression to format.</param>
		/// <param name="recurseLevels">How many nested expression to show before
        ///  using just names</param>
		/// <param name="identifiers">Context for the format evaluation.</param>
		protected static string FormatArg(CogResultsAnalysisExpression expr, int recurseLevels, CogResultsAnalysisRunParams identifiers)
        {
            string s = null;
            // With levels left, the nested expression is expanded with one level fewer; at zero it
            // collapses to a name, so depth 0 prints only names.
            if ((expr != null) && recurseLevels > 0)
                s = expr.Format(recurseLevels - 1, identifiers);
            else if (expr != null)
            {
				if (expr is CogResultsAnalysisConstantExpression)
				{
					// Constants have no name in the run params, so their value is shown instead;
					// Evaluate is given no context because a constant ignores it.
					s = expr.Evaluate(null).ToString();
				}else
				{
					// Any other expression is shown by its identifier name; an expression not
					// registered there yields null and is shown as "(unnamed)" below.
					s = identifiers.GetKey(expr);
				}
                if (s == null)
                    s = "(unnamed)";
            }
            else
                s = "(null)";
            return s;
        }

		/// <summary>
		/// Returns a deep copy of the specified argument, reusing the copy already
		/// held in <paramref name="objectGraph"/> if there is one; otherwise it calls 
		/// <see cref="DeepCopy(IDictionary)"/>.
		/// </summary>
		/// <param name="expr">The expression to deep copy.</param>
		/// <param name="objectGraph">All expressions that have already 
		/// been copied. The key is the original and the value is the copy</param>
		protected static CogResultsAnalysisExpression CloneArg(CogResultsAnalysisExpression expr, IDictionary objectGraph)
        {
			CogResultsAnalysisExpression ret = null;
			if (expr != null)
			{
				// Reuses an existing copy so an expression shared by several parents is copied
				// once and the copied graph keeps the same sharing.
				ret = (CogResultsAnalysisExpression) objectGraph[expr];
				if (ret == null)
                    ret = expr.DeepCopy(objectGraph);
			}
			return ret;
        }

		/// <summary>
		/// A helper method to make OnChanged calls (see code).
		/// </summary>
		protected void OnChanged(long stateFlags, Object oldVal, Object newVal)
        {
            OnChanged(new CogExpressionChangedEventArgs(this, stateFlags, oldVal, newVal));
        }

		/// <summary>
		/// A helper method to make OnChanged calls (see code).
		/// </summary>
		protected void OnChanged(long stateFlags, object dependencySender, CogChangedEventArgs dependencyEventArgs)
        {
            // If this expression already appears in the chain of senders, the event has looped
            // back through a cycle of arguments; stopping here prevents endless re-raising.
            if ((dependencyEventArgs is CogExpressionChangedEventArgs) &&
                ((CogExpressionChangedEventArgs)dependencyEventArgs).ContainsSender(this))
                return;
            OnChanged(new CogExpressionChangedEventArgs(this, stateFlags, dependencySender, dependencyEventArgs));
        }
   }


	/// <summary>
	/// Provides a context for evaluating expressions. The context holds information 
	/// about the identifiers in the <see cref="CogResultsAnalysisRunParams"/> 
	/// as well as the name, expression, and results of each identifier when 
	/// <see cref="EvaluateAll"/> is called.
	/// </summary>
	public class CogResultsAnalysisEvaluationContext
    {
		/// <summary>
		/// Constructs the context used to store information about the identifiers in a 
        /// <see cref="CogResultsAnalysisRunParams"/>.
		/// </summary>
		/// <param name="identifiers">A <see cref="CogResultsAnalysisRunParams"/> containing 
        /// the identifiers used for this evaluation context.</param>
		public CogResultsAnalysisEvaluationContext(CogResultsAnalysisRunParams identifiers)
		{
            // ht_ maps each original expression to its IdentifierInfo and status; cl_ maps each
            // original expression to its deep copy.
            ht_ = new Hashtable();
            cl_ = new Hashtable();
			idents_ = identifiers;
		}

        /// <summary>
		/// Evaluates all the identifiers and returns a <see cref="CogResultsAnalysisEvaluationInfoCollection"/> 
		/// containing the evaluation results of each identifier. An identifier that could not be
        /// evaluated (eg. because a required identifier did not evaluate) has its error recorded
        /// in its evaluation result.
        /// </summary>
        public CogResultsAnalysisEvaluationInfoCollection EvaluateAll()
		{
            // this catches us in case its called twice. we want to reset
            // the state for each pass
            ht_ = new Hashtable();
            // Both tables are rebuilt on every pass so statuses and copies from an earlier run
            // never leak into this one.
            cl_ = new Hashtable();

            StringCollection keys = new StringCollection();
			// Results are stored by name while keys preserves the identifiers' order for indexed
			// access and enumeration.
			HybridDictionary values = new HybridDictionary(idents_.Count, false);
			foreach (DictionaryEntry kvpair in idents_)
			{
				CogResultsAnalysisExpression aexpr = (CogResultsAnalysisExpression)kvpair.Value;
				string name = (string)kvpair.Key;
                IdentifierInfo info = null;
                try
                {
                    // An identifier may already have been evaluated as a dependency of an earlier
                    // one; reusing its info avoids a second evaluation.
                    info = CheckAlreadyEvaluated(aexpr);
                }
                catch(System.Exception) // when a circular dependency was thrown on this guy (even tho already evaluated)
                {
                    // CheckAlreadyEvaluated throws for a recorded error or a pending state; the
                    // recorded info is used so the error appears in the result instead of
                    // escaping.
                    info = (IdentifierInfo)ht_[aexpr];
                }
                
                if (info == null)
                {
                    try
                    {
						info = Evaluate(aexpr, name);
                    }
                    catch(System.Exception) // the error has already been recorded in the info
                    {
                        // Evaluate records the failure in the info before rethrowing, so the table
                        // entry already holds the error.
                        info = (IdentifierInfo)ht_[aexpr];
                    }
                }
                keys.Add(name);
                values.Add(name, info);
			}
			return new CogResultsAnalysisEvaluationInfoCollection(keys, values);
		}

		/// <summary>
		/// Evaluates a requested expression. Handles dependency issues with other identifiers.
		/// </summary>
		/// <param name="expr">The expression to evaluate.</param>
		/// <returns>Evaluation result.</returns>
		public object EvaluateExpression(CogResultsAnalysisExpression expr) 
		{
            // Identifiers already evaluated return their cached value; a pending one throws a
            // circular dependency and a failed one throws a dependency exception.
            IdentifierInfo info = CheckAlreadyEvaluated(expr);
            if (info != null)
                return info.Value;
			// An expression not named in the run params gets a null name, which makes Evaluate
			// drop its table entry afterwards so unnamed sub-expressions are not cached.
			return Evaluate(expr, idents_.GetKey(expr)).Value;
		}

		// returns info if non-error, throws if status error, returns null if not already evaluated
		private IdentifierInfo CheckAlreadyEvaluated(CogResultsAnalysisExpression expr)
		{
			IdentifierInfo info;
			info = (IdentifierInfo)ht_[expr];
			// Statuses are Pending while being evaluated, then EvaluatedSuccessfully or
			// EvaluatedError; meeting Pending again means the expression depends on itself.
			if ((info != null) && (info.Status != IdentifierInfo.StatusConstants.NotEvaluated))
			{
				if (info.Status == IdentifierInfo.StatusConstants.Pending)
				    throw new Exceptions.CogResultsAnalysisCircularDependencyException(expr, info.Name);
				else if (info.Status == IdentifierInfo.StatusConstants.EvaluatedError)
				{
			        // An already wrapped dependency error is unwrapped one level so re-throwing
			        // does not nest it once more per lookup.
			        if(info.ErrorInfo is Exceptions.CogResultsAnalysisDependencyEvaluationException)
				        throw new Exceptions.CogResultsAnalysisDependencyEvaluationException(expr, info.Name, (Exceptions.CogResultsAnalysisExpressionException) info.ErrorInfo.InnerException);
			        else 
						throw new Exceptions.CogResultsAnalysisDependencyEvaluationException(expr, info.Name, (Exceptions.CogResultsAnalysisExpressionException) info.ErrorInfo);
				}
				else return info;
			}
			return null;
		}

		// evaluates the expression and adds the info to the context.
		private IdentifierInfo Evaluate(CogResultsAnalysisExpression expr, string name)
		{
			// The info is stored as Pending before evaluation starts, so a reference back to this
			// expression during its own evaluation is detected as circular.
			IdentifierInfo info = new IdentifierInfo(name);
			ht_[expr] = info;
			// The result keeps a deep copy, so later edits to the live expression do not change
			// what a recorded result shows was evaluated.
			CogResultsAnalysisExpression ecopy = expr.DeepCopy(cl_);
			cl_[expr] = ecopy;
			try
			{
				info.EvaluatedAs(ecopy, expr.Evaluate(this));
			}
			catch(Exceptions.CogResultsAnalysisDependencyEvaluationException rcee)
			{
                // if the exceptions inner exception is a circular reference, and its error expression
                // is THIS expression, this (THIS) actually caused it, so we throw the inner exception
                Exceptions.CogResultsAnalysisExpressionException e = null;
                // When the circular exception names this very expression, it is the start of the
                // cycle, so the bare circular error is reported rather than a wrapper around it.
                if (((System.Exception)rcee).InnerException is Exceptions.CogResultsAnalysisCircularDependencyException)
                    if(((Exceptions.CogResultsAnalysisCircularDependencyException) ((System.Exception) rcee).InnerException).ErrorExpression == expr)
                        e = (Exceptions.CogResultsAnalysisCircularDependencyException) ((System.Exception) rcee).InnerException;
                if (e == null)
                    e = new Exceptions.CogResultsAnalysisDependencyEvaluationException(expr, info.Name, (Exceptions.CogResultsAnalysisExpressionException)((System.Exception) rcee).InnerException);
                // Unnamed expressions are removed instead of marked failed, so only named
                // identifiers keep a cached error.
                if(name == null)
					ht_.Remove(expr);
				else
				  info.EvaluatedAs(ecopy, (System.Exception)e);
                throw e;
			}
			catch(Exceptions.CogResultsAnalysisExpressionException race)
			{	
				// Any other expression error from a dependency is wrapped, naming this expression
				// as the one whose dependency failed.
				Exceptions.CogResultsAnalysisDependencyEvaluationException e = new Exceptions.CogResultsAnalysisDependencyEvaluationException(expr, info.Name, race);
				if(name == null)
					ht_.Remove(expr);
				else
				  info.EvaluatedAs(ecopy, (System.Exception)e);
				throw e;
			}
		    catch(System.Exception e)
			{
                // Errors not from this library are wrapped so every failure exposes the expression
                // and name; the original stays as the inner exception.
                Exceptions.CogResultsAnalysisExpressionException ne = new Exceptions.CogResultsAnalysisExpressionException(expr, name, e.Message, e);
			    if(name == null)
					ht_.Remove(expr);
				else
				  info.EvaluatedAs(ecopy, (System.Exception)ne);
				throw ne;
			}
			// On success too, an unnamed expression's entry is dropped so it is re-evaluated
			// wherever it appears.
			if(name == null)
				ht_.Remove(expr);
            return info;
		}

		// info class contains the name, and the status of an identifier,
		// along with its result
		[Serializable]
		class IdentifierInfo : CogResultsAnalysisEvaluationInfo
		{
            public enum StatusConstants { NotEvaluated, Pending, EvaluatedSuccessfully, EvaluatedError}
			/// <summary>
			/// A new info starts Pending, not NotEvaluated; that is what makes reentry detectable.
			/// </summary>
			public IdentifierInfo(string name) { _name = name; _status = StatusConstants.Pending; }
			public StatusConstants Status { get { return _status; } }
			public string Name { get { return _name; } }

			internal void EvaluatedAs(CogResultsAnalysisExpression ecopy, object value) { setValue(value); setErrorInfo(null); setExpression(ecopy); _status = StatusConstants.EvaluatedSuccessfully; }
			/// <summary>
			/// Clears the value so a failed result never keeps a value from before.
			/// </summary>
			internal void EvaluatedAs(CogResultsAnalysisExpression ecopy, System.Exception evalException) { setValue(null); setErrorInfo(evalException); setExpression(ecopy); _status = StatusConstants.EvaluatedError; }

			/// <summary> Serialization protected constructor. </summary>
			protected IdentifierInfo(SerializationInfo info, StreamingContext context) : base(info, context) { }

			StatusConstants _status;
			string _name = null;
		}

        #region Private members
		// key ref - internal
		Hashtable ht_;
        CogResultsAnalysisRunParams idents_;
        // expr ref - copy
		Hashtable cl_; // for maintaining copies of the original expressions
        #endregion Private members
    }	

    /// <summary>
    /// Holds the information for changes in <see cref="CogResultsAnalysisExpression"/>s.
    /// It retains the original sender information and event argument information in 
    /// the case the dependencies create more indirect layers. 
    /// To retrieve the original sender (and event args), iterate through the event 
    /// arguments dependency chain by following the <see cref="DependencyEvent"/>, 
    /// <see cref="DependencyEventSender"/>, and <see cref="DependencyEventArgs"/> information 
    /// until <see cref="DependencyEvent"/> is false. At that point, 
    /// <see cref="DependencyEventSender"/> holds the sender that actually raised the 
    /// result analysis event.
    /// </summary>
    public class CogExpressionChangedEventArgs : CogChangedEventArgs
    {
        /// <summary>
        /// Constructs a <see cref="CogExpressionChangedEventArgs"/> based on an existing event,
        /// adding the new sender to the event chain.
        /// Does not maintain old value or new value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="stateFlags"></param>
        /// <param name="depSender"></param>
        /// <param name="depEventArgs"></param>
        public CogExpressionChangedEventArgs(CogResultsAnalysisExpression sender,
            long stateFlags,
            Object depSender, CogChangedEventArgs depEventArgs)
            : base(stateFlags)
        {
            _val = null;
            _oldVal = null;
            _depSender = depSender;
            _depEventArgs = depEventArgs;
            if (_depEventArgs is CogExpressionChangedEventArgs)
            {
                // The sender table is shared with the dependency event, not copied, so adding this
                // sender also marks it in that earlier event's chain.
                _senders = ((CogExpressionChangedEventArgs)_depEventArgs)._senders;
            }
            else
            {
                _senders = new Hashtable();
                // The first link records the originating sender as well, so a loop back to it is
                // also caught.
                _senders.Add(depSender, depSender);
            }
            // Hashtable.Add throws if this sender is already present; OnChanged checks
            // ContainsSender first to avoid that.
            _senders.Add(sender, sender);
        }

        /// <summary>
        /// Constructs a <see cref="CogExpressionChangedEventArgs"/> which does not maintain any dependency events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="stateFlags"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        public CogExpressionChangedEventArgs(CogResultsAnalysisExpression sender,
            long stateFlags,
            Object oldValue, Object newValue)
            : base(stateFlags)
        {
            _val = newValue;
            _oldVal = oldValue;
            _senders = new Hashtable();
            _depSender = null;
            _depEventArgs = null;
            _senders.Add(sender, sender);
        }

        /// <summary>
        /// Returns true if the event this object describes occurs in response to 
        /// a <see cref="CogResultsAnalysisExpression.Changed"/> event on some other
        /// <see cref="CogResultsAnalysisExpression">expression</see>.
        /// If this value is true, <see cref="DependencyEventArgs"/> returns the event arguments 
        /// associated with the original
        /// <see cref="CogResultsAnalysisExpression.Changed"/> event and
        /// <see cref="DependencyEventSender"/> returns the <see cref="CogResultsAnalysisExpression"/> 
        /// that raised this event.
        /// </summary>
        public bool DependencyEvent { get { return (_depEventArgs != null); } }

        /// <summary>
        /// If <see cref="DependencyEvent"/>, returns the event arguments 
        /// associated with the original
        /// <see cref="CogResultsAnalysisExpression.Changed"/> event.
        /// For example, imagine a dependency chain 
        /// <c>E1.Changed</c> -><c>E2.Changed</c>.
        /// The <c>E2.Changed</c> event will have <see cref="DependencyEvent"/>
        /// true and <see cref="DependencyEventArgs"/>
        /// equal to the <c>E1.Changed</c> event arguments.
        /// <see cref="DependencyEventSender"/> returns the <see cref="CogResultsAnalysisExpression"/> 
        /// that raised the original event.
        /// </summary>
        public CogChangedEventArgs DependencyEventArgs { get { return _depEventArgs; } }

        /// <summary>
        /// If <see cref="DependencyEvent"/>, returns the <see cref="CogResultsAnalysisExpression"/> that
        /// raised the original 
        /// <see cref="CogResultsAnalysisExpression.Changed"/> event.
        /// </summary>
        public object DependencyEventSender { get { return _depSender; } }

		/// <summary>
		/// Wrapper function for the value
		/// </summary>
        public object Value { get { return _val; } }

		/// <summary>
		/// Wrapper function for the old value
		/// </summary>
        public object OldValue { get { return _oldVal; } }

        /// <summary>
        /// Contains an object if it was the sender of the event somewhere 
        /// within the current chain.
        /// </summary>
        public bool ContainsSender(object sender) { return _senders[sender] != null; }

        object _depSender;
        Hashtable _senders;
        CogChangedEventArgs _depEventArgs;
        object _val;
        object _oldVal;
    }
}
