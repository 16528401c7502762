/*
 * Holds an ordered list of class-name/score pairs and exposes it read-only: scores can be looked
 * up by position or by name, enumerated as pairs, or copied out as separate name and score lists.
 * Every name lookup goes through IndexOf, a linear scan that stops at the first exact,
 * case-sensitive match. If the list held the same name twice, only the earlier entry could be
 * found by name. The internal constructors build the list empty or from a read-only dictionary,
 * and the public copy constructor copies the pairs into a new list.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using System.Collections;
using System.Collections.Generic;
using ViDi2;
using ViDi2.VisionPro;
using System.Collections.ObjectModel;

namespace Cognex.VisionPro.DLRuntime
{
	[Serializable()]
	public class CogDLRuntimeClassScores : CogSerializableObjectBase, IEnumerable<KeyValuePair<string, double>>
	{
		private List<KeyValuePair<string, double>> mList;

		/// <summary>
		/// Copy constructor
		/// </summary>		
		public CogDLRuntimeClassScores(CogDLRuntimeClassScores other)
		{
			if (other == null) throw new ArgumentNullException("other");

			// KeyValuePair is a value type, so the new list holds its own pairs, and adding or
			// removing entries in one list does not affect the other.
			mList = new List<KeyValuePair<string, double>>(other.mList);
		}

		public int Count { get { return mList.Count; } }

		/// <summary>
		/// Null or empty names raise ArgumentException, and names with no entry raise
		/// ArgumentOutOfRangeException; TryGetScore gives the same lookup without throwing.
		/// </summary>
		public double this[string className]
		{
			get
			{
				if (string.IsNullOrEmpty(className))
					throw new System.ArgumentException("className");

				var index = IndexOf(className);

				if (index < 0)
					throw new System.ArgumentOutOfRangeException(className);

				return mList[index].Value;
			}
		}

		public double this[int index]
		{
			get
			{
				if (index < 0 || index >= mList.Count)
					throw new ArgumentOutOfRangeException("index");

				return mList[index].Value;
			}
		}

		/// <summary>
		/// Each call builds a fresh list in stored order, so ClassNames[i] names the score returned
		/// by this[i] and Scores[i].
		/// </summary>
		public List<string> ClassNames
		{
			get
			{
				var names = new List<string>();
				foreach (var item in mList)
					names.Add(item.Key);
				return names;
			}
		}

		public List<double> Scores
		{
			get
			{
				var scores = new List<double>();
				foreach (var item in mList)
					scores.Add(item.Value);
				return scores;
			}
		}



		private int IndexOf(string className)
		{
			if (string.IsNullOrEmpty(className))
				return -1;

			// -1 stays the result when no key matches; the break keeps the first match when there
			// are duplicates.
			var key = -1;
			var count = mList.Count;
			for (var i = 0; i < count; i++)
			{
				if (className == mList[i].Key)
				{
					key = i;
					break;
				}
			}

			return key;
		}

		public bool ContainsClassName(string className)
		{
			return IndexOf(className) >= 0;
		}

		public bool TryGetScore(string className, out double score)
		{
			// score is set before the lookup, so it is 0 on every false return, including null or
			// empty names.
			score = 0;
			var index = IndexOf(className);

			if (index < 0)
				return false;

			score = mList[index].Value;
			return true;
		}

		public IEnumerator<KeyValuePair<string, double>> GetEnumerator()
		{
			return mList.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>
		/// Constructor for serialization
		/// </summary>
		protected CogDLRuntimeClassScores(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

        internal CogDLRuntimeClassScores()
            : base()
        {
            mList = new List<KeyValuePair<string, double>>();
        }

        internal CogDLRuntimeClassScores(ReadOnlyDictionary<string, double> vscores)
        {
            if (vscores == null)
                throw new ArgumentNullException("vscores");

            mList = new List<KeyValuePair<string, double>>();
            // Entries keep the order in which the dictionary enumerates them, and that order then
            // defines the integer indexer.
            foreach (var item in vscores)
            {
                mList.Add(new KeyValuePair<string, double>(item.Key, item.Value));
            }
        }
    }
}
