using System.ComponentModel;
using System.Collections;

using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild.Implementation
{
	/// <summary>
	/// A tool's reported result is an object encapsulating a single datum produced
	/// by the tool, one of many such datums.  Each object encapsulates both a name and
	/// a value for that datum.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CogJobResult
	{
		string _name;
		object _value;

		/// <summary>
		/// The constructor for CogJobResult; creates a new object with the specified name and value.
		/// </summary>
		/// <param name="name">The natural name of the tool result.</param>
		/// <param name="value">The value of the tool result.</param>
		public CogJobResult(string name, object value)
		{
			_name = name;
			_value = value;
		}

		/// <summary>
		/// The _value field contains the actual value of the result.
		/// </summary>
		[ReadOnly(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public object Value { get { return _value; } set { _value = value; } }

		/// <summary>
		/// When displayed as a string, the result uses its name as the representation.
		/// E.g. if MyTool reports a result named "CenterX", then its JobResult would print as "CenterX".
		/// </summary>
		public override string ToString()
		{
			return _name;
		}
	}

	/// <summary>
	/// A CogJobResult holds an array of information collected from a single Tool or a CogJob.
	/// for each tool execution in a given run.
	/// </summary>
	public class CogJobResults
	{
        CogJobResult[] _systemProvidedResults;
        CogJobResult[] _userSpecifiedResults;


		[Category("Results")]
		public CogJobResult[] SystemProvided
		{
			get { return _systemProvidedResults; }
		}


		internal void SystemContentsSetter(CogJobResult[] systemContents)
		{
			_systemProvidedResults = systemContents;
		}

		[Category("Results")]
		public CogJobResult[] UserSpecified
		{
			get { return _userSpecifiedResults; }
		}

		internal void UserContentsSetter(CogJobResult[] userContents)
		{
			_userSpecifiedResults = userContents;
		}
	}

	public sealed class CogJobResultsHelper
	{
		private CogJobResultsHelper()
		{
		}

		public static CogJobResults ConvertToResults(ICogRecord inputRecord)
		{
			// A null record yields null rather than an empty results object, so callers must check
			// for null.
			if (inputRecord==null) return null;

			ArrayList systemProvided = new ArrayList();
			ArrayList userProvided = new ArrayList();

			ICogRecords collection = inputRecord.SubRecords;
			// Sub-records are visited in order, so each output array keeps the relative order of
			// its records; an empty collection gives two empty arrays, never null.
			for(int i=0; i<collection.Count; i++)
			{
				ICogRecord iRecord = collection[i];
				CogJobResult tmpJobResult = new CogJobResult(iRecord.RecordKey, iRecord.Content);

				// Only the exact usage values matched below are kept; a record whose usage
				// combines other flags, or carries just Input or just Result, lands in neither
				// list.
				switch (iRecord.RecordUsage)
				{
					// Available to Application
					case CogRecordUsageConstants.Input | CogRecordUsageConstants.Result:
						userProvided.Add(tmpJobResult);
						break;
					// Not Available to Application
					case CogRecordUsageConstants.Diagnostic:
						systemProvided.Add(tmpJobResult);
						break;
				}
			}

			CogJobResults returnResults = new CogJobResults();

			CogJobResult[] tmpCogJobResultArray;

			// ToArray with the element type gives a typed CogJobResult[] that the cast accepts.
			tmpCogJobResultArray = (CogJobResult[])systemProvided.ToArray(typeof(CogJobResult));
			returnResults.SystemContentsSetter(tmpCogJobResultArray);

			tmpCogJobResultArray = (CogJobResult[])userProvided.ToArray(typeof(CogJobResult));
			returnResults.UserContentsSetter(tmpCogJobResultArray);

			return returnResults;
		}
	}
}
