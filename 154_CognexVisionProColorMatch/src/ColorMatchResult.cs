using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro;

namespace Cognex.VisionPro.ColorMatch
{
  /// <summary>
  /// This class holds one result item of the result set for an entire color match. 
  /// </summary>
  [Serializable]
  [CogDocSummary("This class holds one result item of the result set for an entire color match. ")]
  public class CogColorMatchResult : CogSerializableObjectBase, System.ICloneable
  {
    // NOT PUBLIC
    private CogColorMatchResult()
    {

    }

    /// <summary>
    /// Only this assembly creates results. The color is stored by reference, so the result points
    /// at the very reference item it was scored against.
    /// </summary>
    internal CogColorMatchResult(double matchScore, CogSimpleColorItem color)
    {
      colorReference_ = color;
      matchScore_ = matchScore;
    }


    protected CogColorMatchResult (System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext ctxt) : base (info, ctxt)
    {}
   
    /// <summary>
    /// Constructs a copy of the supplied CogColorMatchResult object. Copying of 
    /// member Color is only reference copy, not deep copy.
    /// </summary>
    /// <param name="other">The CogColorMatchResult object to be copied. May not be NULL.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="other"/> is NULL.  </exception>
    [CogDocSummary("Constructs a copy of the supplied CogColorMatchResult object. Copying of " +
        " member Color is only reference copy, not deep copy."),
    CogDocParam("other", "The CogColorMatchResult object to be copied. May not be NULL."),
    CogDocException("T:System.ArgumentNullException",  "If <paramref name=\"other\"/> is NULL.")]
    public CogColorMatchResult(CogColorMatchResult other) 
    {
      if (other == null)
        throw new System.ArgumentNullException("other");

      // Shared on purpose, so copies of a result still refer to the same reference color as the
      // original.
      colorReference_ = other.colorReference_;

      // The score is copied as is and keeps the 0 (worst) to 1 (best) range of the source.
      matchScore_ = other.matchScore_;
    }

    /// <summary>
    /// Gets the reference color corresponding to this match result.
    /// </summary>
    [CogDocValue("the reference color"),
    CogDocSummary("Gets the reference color corresponding to this match result."),
    CogFilterThreshold(CogFilterThresholdConstants.Master)
    ]
    public CogSimpleColorItem Color
    {
      get
      {
        return colorReference_;
      }
    }

    /// <summary>
    /// Gets the match score for the corresponding reference  color, and it is 
    /// in the range from zero (worst) to one (best).
    /// </summary>
    [CogDocValue("The match score"),
    CogFilterThreshold(CogFilterThresholdConstants.Master),
    CogDocSummary("Gets the match score for the corresponding reference" +
      " color, and it is  in the range from zero (worst) to one (best).")]
    public double MatchScore
    {
      get
      {
        return matchScore_;
      }
    }


    protected System.Object Clone()
    {
      return(new CogColorMatchResult(this));
    }

    /// <summary>
    /// The explicit interface member routes to the protected Clone, so outside callers can clone
    /// only through an ICloneable cast.
    /// </summary>
    System.Object System.ICloneable.Clone()
    {
      return(Clone());
    }


    private CogSimpleColorItem colorReference_;
    private double matchScore_;
  }

  /// <summary>
  /// This class holds all of the result information for an entire color match. 
  /// </summary>
  [Serializable]
  [CogDocSummary("This class holds all of the result information for an entire color match. ")]
  public class CogColorMatchResultSet : CogSerializableCollectionBase
  {
    /// <summary>
    /// The confidence score which is in the range from zero (worst) to one (best).
    /// Its value is 1.0 if there is only one reference color.
    /// </summary>
    [CogDocSummary("The confidence score under classification mode. This is based on comparing the " +
    "maximum match score and scores for all the other reference colors."),
    CogDocValue("The confidence score which is in the range from zero (worst) to one (best). " +
    "Its value is 1.0 if there is only one reference color."),
    CogFilterThreshold(CogFilterThresholdConstants.Master)]
    public double ConfidenceScore
    {
      // Stays 0.0 unless the producing code or a copy sets it.
      get
      {
        return confidenceScore_;
      }
    }


    /// <summary>
    /// Gets the color obtained from the run image and region.
    /// </summary>
    [CogDocSummary("Gets the color obtained from the run image and region."),
    CogDocValue("The color from the run image and region."),
    CogFilterThreshold(CogFilterThresholdConstants.NovicePlus)
    ]
    public CogSimpleColor RunColor
    {
      // Holds whatever run color was recorded. A copy holds its own copy of it, not the source's
      // object.
      get
      {
        return runColor;
      }
    }
    /// <summary>
    /// Gets the match result corresponding to the best match composite color item.
    /// </summary>
    [CogDocValue("The best match result"),
    CogDocSummary("Gets the match result corresponding to the best match composite color item."),
    CogFilterThreshold(CogFilterThresholdConstants.Master)]
    public CogColorMatchResult ResultOfBestMatch
    {
      // Null when no best match was recorded. In a copied set it points at the copied entry, not
      // at the source's entry.
      get
      {
        return resultOfBestMatch_;
      }
    }

    //Not Public
    private CogColorMatchResultSet()
    {
    }

    //Not Public
    protected CogColorMatchResultSet (System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext ctxt) : base (info, ctxt)
    {}
    
    /// <summary>
    /// Constructs a deep copy of the supplied CogColorMatchResultSet object.
    /// </summary>
    /// <param name="other">The CogColorMatchResultSet object to be copied. May not be NULL.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="other"/> is NULL.  </exception>
    [CogDocSummary("Constructs a deep copy of the supplied CogColorMatchResultSet object."),
    CogDocParam("other", "The CogColorMatchResultSet object to be copied. May not be NULL."),
    CogDocException("T:System.ArgumentNullException", "If <paramref name=\"other\"/> is NULL.")]
    public CogColorMatchResultSet(CogColorMatchResultSet other)
    {
      // The fields are reset before the null check. A null argument still throws before any state
      // is read.
      confidenceScore_ = 0;
      resultOfBestMatch_ = null;
      runColor = null;
      if (other == null)
        throw new System.ArgumentNullException("other");

      confidenceScore_ = other.confidenceScore_;

      // The run color is copied, so changing one set's RunColor planes does not affect the other.
      runColor = new CogSimpleColor(other.runColor);

      // An empty source leaves the copy empty, with ResultOfBestMatch null.
      if (other.Count > 0)
      {
        int i = 0;
        for (; i < other.Count; i++)
        {
          CogColorMatchResult item;
          // Each result is copied. The new result still shares its Color with the source result.
          item = new CogColorMatchResult(other[i]);
          Add(item);
          // The best match is found by reference, so ResultOfBestMatch ends up as an element of
          // this set. If the source's best match is not in its list, this stays null. If the same
          // object appears twice, the later copy wins.
          if (other.resultOfBestMatch_ == other[i])
          {
            resultOfBestMatch_ = item;
          }
        }
      }
    }

    /// <summary>
    /// Determines the index of a specific CogColorMatchResult in the CogColorMatchResultSet.
    /// </summary>
    /// <param name="value">The CogColorMatchResult to locate in the CogColorMatchResultSet.</param>
    /// <returns>Zero-based index of value if found in the CogColorMatchResultSet; otherwise -1.</returns>
    [CogDocSummary("Determines the index of a specific CogColorMatchResult in the CogColorMatchResultSet."),
    CogDocReturns("Zero-based index of value if found in the CogColorMatchResultSet; otherwise -1."),
    CogDocParam("value", "The CogColorMatchResult to locate in the CogColorMatchResultSet.")]
    public int IndexOf(CogColorMatchResult value)
    {
      return ((System.Collections.IList)this).IndexOf(value);
    }

    /// <summary>
    /// Determines whether the CogColorMatchResultSet contains a specific CogColorMatchResult.
    /// </summary>
    /// <param name="value">The CogColorMatchResult to locate in the CogColorMatchResultSet.</param>
    /// <returns>True if the CogColorMatchResultSet contains value; otherwise, false.</returns>
    [CogDocReturns("True if the CogColorMatchResultSet contains value; otherwise, false."),
    CogDocSummary("Determines whether the CogColorMatchResultSet contains a specific CogColorMatchResult."),
    CogDocParam("value", "The CogColorMatchResult to locate in the CogColorMatchResultSet.")]
    [return:MarshalAs(UnmanagedType.U1)]
    public bool Contains(CogColorMatchResult value)
    {
      return ((System.Collections.IList)this).Contains(value);
    }

    /// <summary>
    /// Gets the result item at the specific index from the result set.
    /// </summary>
    /// <param name="index">The zero-based index to specify a location in the CogColorMatchResultSet.</param>
    /// <returns>The result item at the specific index</returns>
    /// <exception cref="System.IndexOutOfRangeException">If <paramref name="index"/> is not a valid index in 
    /// the CogSimpleColorCollection.</exception>
    [CogDocParam("index", "The zero-based index to specify a location in the CogColorMatchResultSet."),
    CogFilterThreshold(CogFilterThresholdConstants.NovicePlus),
    CogDocSummary("Gets the result item at the specific index from the result set."),
    CogDocException("T:System.IndexOutOfRangeException", "If <paramref name=\"index\"/> is not a valid index in " +
    "the CogSimpleColorCollection."),
    CogDocValue( "The result item at the specific index")]
    public new CogColorMatchResult this[int index]
    {
      get
      {
        // The 'as' cast yields null instead of throwing if a stored object is not a
        // CogColorMatchResult.
        return ((System.Collections.IList)this)[index] as CogColorMatchResult;
      }
    }


    /// <summary>
    /// Adds an item to the CogColorMatchResultSet.
    /// </summary>
    /// <param name="value">The CogColorMatchResult to add to the CogColorMatchResultSet.</param>
    internal void Add(CogColorMatchResult value)
    {
      ((System.Collections.IList)this).Add(value);
    }

    /// <summary>
    /// Inserts an item to the CogColorMatchResultSet at the specified position.
    /// </summary>
    /// <param name="index">The zero-based index at which value should be inserted. </param>
    /// <param name="value">The CogColorMatchResult to insert into the CogColorMatchResultSet.</param>

    internal void Insert(int index, CogColorMatchResult value)
    {
      ((System.Collections.IList)this).Insert(index, value);
    }

    /// <summary>
    /// Sort the items in the CogColorMatchResultSet by match score in descending order.
    /// </summary>
    internal void Sort()
    {
      bool done;
      // Count is read once. Each pass compares every adjacent pair, and a set of 0 or 1 items
      // finishes after one empty pass.
      int lastIndex = ((System.Collections.ICollection)this).Count;
      do
      {
        int i;
        // Passes repeat until one finds no pair out of order. For example, 0.2, 0.9, 0.5 becomes
        // 0.9, 0.5, 0.2 after the first pass, and the second pass swaps nothing.
        done = true;
        for (i = 0; i < lastIndex - 1; i++)
        {
          // Strict less-than keeps equal scores in their existing order. With less-or-equal, tied
          // neighbours would swap on every pass and the loop would never end. A NaN score never
          // compares less, so it is never moved by its own comparison.
          if (this[i].MatchScore < this[i + 1].MatchScore)
          {
            done = false;
            Move(i, i + 1);
          }
        }
      }
      while (done == false);
    }

    protected override System.Object Clone ()
	{
		return(new CogColorMatchResultSet(this));
	}

    /// <summary>
    /// Defaults for a set built by the private constructor, before any score or best match is
    /// assigned.
    /// </summary>
    private double confidenceScore_ = 0.0;
    private CogColorMatchResult resultOfBestMatch_ = null;

    /// <summary>
    /// Obtains the color from run image and  region
    /// </summary>
    private CogSimpleColor runColor = null;


  }
}
