using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Resources;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Attribute class to indicate that all the intellisense for this Class/Enum/Interface
	/// does not require any additional provided tag comments.
	/// </summary>
	public class CogDocNoneAttribute : Attribute
	{
		/// <summary>
		/// default constructor
		/// </summary>
		public CogDocNoneAttribute()
		{}
	}

	/// <summary>
	/// Attribute class to include a comment that documents an example for general documentation.
	/// 
	/// </summary>
	public class CogDocExampleAttribute : Attribute
	{
		/// <summary>
		/// Set once by the constructor and exposed read-only, so the attribute text cannot change
		/// after it is applied.
		/// </summary>
		private string _mDescription;

		/// <summary>
		/// Constructor - a description text with the obligatory example is required.
		/// </summary>
		/// <param name="Description">mandatory example</param>
		public CogDocExampleAttribute(string Description)
		{
			// The value is stored as given, with no null or empty check.
			_mDescription = Description;
		}

		/// <summary>
		/// Description property 
		/// </summary>
		public string Description
		{
			get {return _mDescription;}
		}

	}

	/// <summary>
	/// Attribute class to include a comment that documents a remark for general documentation.
	/// 
	/// </summary>
	public class CogDocRemarksAttribute : Attribute
	{
		/// <summary>
		/// Same read-only pattern as the example attribute; only the meaning of the text differs.
		/// </summary>
		private string _mDescription;

		/// <summary>
		/// condtructor
		/// </summary>
		/// <param name="Description">decription text for this remark</param>
		public CogDocRemarksAttribute(string Description)
		{
			_mDescription = Description;
		}

		/// <summary>
		/// description property
		/// </summary>
		public string Description
		{
			get {return _mDescription;}
		}
	}

	/// <summary>
	/// Attribute class to include a comment that documents the return value of a function
	/// 
	/// </summary>
	public class CogDocReturnsAttribute : Attribute
	{
		/// <summary>
		/// Holds the return-value text; nothing in this class restricts it to methods that return a
		/// value.
		/// </summary>
		private string _mDescription;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="Description">decription text for this return</param>
		public CogDocReturnsAttribute(string Description)
		{
			_mDescription = Description;
		}

		/// <summary>
		/// description property
		/// </summary>
		public string Description
		{
			get {return _mDescription;}
		}

	}

	/// <summary>
	/// Attribute class to include a comment that documents summary of function purpose
	/// 
	/// </summary>
	public class CogDocSummaryAttribute : Attribute
	{
		/// <summary>
		/// Holds the summary text applied to the annotated member.
		/// </summary>
		private string _mDescription;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="Description">summary text</param>
		public CogDocSummaryAttribute(string Description)
		{
			_mDescription = Description;
		}

		/// <summary>
		/// constructor for the named form, [CogDocSummary(Summary = "...")]
		/// </summary>
		public CogDocSummaryAttribute()
		{}

		/// <summary>
		/// summary text, as the named form gives it
		/// </summary>
		public string Summary
		{
			get {return _mDescription;}
			set {_mDescription = value;}
		}

		/// <summary>
		/// description property
		/// </summary>
		public string Description
		{
			get {return _mDescription;}
		}

	}

	/// <summary>
	/// Attribute class to include a comment that documents the value of a property
	/// 
	/// </summary>
	public class CogDocValueAttribute : Attribute
	{
		/// <summary>
		/// The property is named PropertyDescription rather than Description, so code reading these
		/// attributes by reflection must use that name.
		/// </summary>
		private string _mPropertyDescription;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="PropertyDescription">properties text</param>

		public CogDocValueAttribute(string PropertyDescription)
		{
			// Stored unchanged; a null argument makes the property return null.
			_mPropertyDescription = PropertyDescription;
		}

		/// <summary>
		/// PropertyDescription property
		/// </summary>
		public string PropertyDescription
		{
			get {return _mPropertyDescription;}
		}

	}
	/// <summary>
	/// Attribute class to include a comment that documents a summary and remarks
	/// 
	/// </summary>
	public class CogDocCommentAttribute : Attribute
	{
		/// <summary>
		/// Summary and remarks are both required by the only constructor, so a caller with no
		/// remarks has to pass something for them.
		/// </summary>
		private string _mSummary;
		private string _mRemarks;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="Summary">summary text</param>
		/// <param name="Remarks">remarks text</param>
		public CogDocCommentAttribute(string Summary, string Remarks)
		{
			_mSummary = Summary;
			_mRemarks = Remarks;
		}

		/// <summary>
		/// summary property
		/// </summary>
		public string Summary
		{
			get {return _mSummary;}
		}
		/// <summary>
		/// remarks property
		/// </summary>
		public string Remarks
		{
			get {return _mRemarks;}
		}
	}

	/// <summary>
	/// Attribute class to include a comment that documents a related item to see also
	/// 
	/// </summary>
	public class CogDocSeeAlsoAttribute : Attribute
	{
		/// <summary>
		/// Item holds either a qualified member name or an external reference, and HRef tells
		/// which; the string is not validated against either form.
		/// </summary>
		private string _mItem;
		/// <summary>
		/// False means the item is treated as an internal member name.
		/// </summary>
		private bool _mHRef;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="Item">fully qualified Accel/VisionPro item</param>
		/// <param name="HRef">whether the item is a web item - external hypertext reference</param>
		public CogDocSeeAlsoAttribute(string Item, bool HRef)
		{
			_mItem = Item;
			_mHRef = HRef;
		}

		/// <summary>
		/// The referenced item
		/// </summary>
		public string Item
		{
			get {return _mItem;}
		}

		/// <summary>
		/// Whether the item is an external hypertext reference
		/// </summary>
		public bool HRef
		{
			get {return _mHRef;}
		}	
	}
}
