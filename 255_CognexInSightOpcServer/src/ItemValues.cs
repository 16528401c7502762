using System;

namespace Cognex.InSight.Opc.Server
{
	/// <summary>
	/// Provides access to tags/values on dedicated client channel
	/// </summary>
	public class OpcChannel
	{
		/// <summary>
		/// The XML element name for a Cycle XML element.
		/// </summary>
		public const string CycleElement = "Cycle";
		/// <summary>
		/// The XML element name for a Response XML element.
		/// </summary>
		public const string ResponseElement = "Response";
		/// <summary>
		/// The XML element name for a Prompt XML element.
		/// </summary>
		public const string PromptElement = "Prompt";
		/// <summary>
		/// The XML element name for a Accept XML element.
		/// </summary>
		public const string AcceptElement = "Accept";
		/// <summary>
		/// The XML element of a data session.
		/// </summary>
		public const string DataSessionElement = "DataSession";
		/// <summary>
		/// The XML element for a VisionDirect OPC session.
		/// </summary>
		public const string SessionElement = "OpcSession";
		/// <summary>
		/// The XML element name for an Image Session XML element.
		/// </summary>
		public const string ImageSessionElement = "ImageSession";
		/// <summary>
		/// The XML element name for a Screen XML element.
		/// </summary>
		public const string ScreenElement = "Screen";
		/// <summary>
		/// The XML element name for a High XML element.
		/// </summary>
		public const string HighElement = "High";
		/// <summary>
		/// The XML element name for a Wide XML element.
		/// </summary>
		public const string WideElement = "Wide";
		/// <summary>
		/// The XML element name for a Color XML element.
		/// </summary>
		public const string ColorElement = "Color";
		/// <summary>
		/// The XML element name for a Version XML element.
		/// </summary>
		public const string VersionElement = "OpcVersion";
		/// <summary>
		/// A string containing "ok".
		/// </summary>
		public const string OkValue = "ok";
		/// <summary>
		/// A String containing "Invalid Password".
		/// </summary>
		public const string InvalidPasswordValue = "Invalid Password";
		/// <summary>
		/// A String containing "Connection Closed".
		/// </summary>
		public const string ConnectionClosedValue = "Connection Closed";
		/// <summary>
		/// The XML element name for a Cell XML element.
		/// </summary>
		public const string CellElement = "Cell";
		/// <summary>
		/// The XML element name for a JobStatus XML element.
		/// </summary>
		public const string JobStatusElement = "JobStatus";
		/// <summary>
		/// The XML element name for an Online XML element.
		/// </summary>
		public const string OnlineElement = "Online";
		/// <summary>
		/// The XML element name for a JobName XML element.
		/// </summary>
		public const string JobNameElement = "JobName";
		/// <summary>
		/// The XML element name for a LiveMode XML element.
		/// </summary>
		public const string LiveModeElement = "LiveMode";
		/// <summary>
		/// The XML elemement for name changed.
		/// </summary>
		public const string NameChangedElement = "NameChanged";
		/// <summary>
		/// The XML attributes name for an AcqSeqNum XML attribute.
		/// </summary>
		public const string AcqSeqNumAttribute = "AcqSeqNum";
		/// <summary>
		/// The XML attributes name for an Error XML attribute.
		/// </summary>
		public const string ErrorAttribute = "Error";
		/// <summary>
		/// The XML attributes name for an Id XML attribute.
		/// </summary>
		public const string IdAttribute = "Id";
		/// <summary>
		/// The XML attributes name for a Name XML attribute.
		/// </summary>
		public const string NameAttribute = "Name";
		/// <summary>
		/// The XML attributes name for an Access XML Element.
		/// </summary>
		public const string AccessAttribute = "Access";
		/// <summary>
		/// The XML attributes name for a Cmd XML attribute.
		/// </summary>
		public const string CmdAttribute = "Cmd";
		/// <summary>
		/// The XML attributes value for a update command.
		/// </summary>
		public const string UpdateValue = "Update";
		/// <summary>
		/// The XML attributes value for a update of job status command.
		/// </summary>
		public const string UpdateJobStatusValue = "UpdateJobStatus";
	}

	/// <summary>
	/// Common OPC helper functions.
	/// </summary>
	public class OpcCommon
	{
		/// <summary>
		/// Used when reading the VDT and creating OPC rights for the gateway object. 
		/// </summary>
		/// <returns>An OPC rights</returns>
		internal static OpcAccessRights AccessRightsFromString( string rights )
		{
			// Matches the enum names exactly and case-sensitively. Anything else, including null
			// or "readwrite", falls back to Read.
			if( rights == OpcAccessRights.ReadWrite.ToString() )
			{
				return OpcAccessRights.ReadWrite;
			}
			else if( rights == OpcAccessRights.Read.ToString() )
			{
				return OpcAccessRights.Read;
			}
			else if( rights == OpcAccessRights.Write.ToString() )
			{
				return OpcAccessRights.Write;
			}
			else return OpcAccessRights.Read;
		}
	}
}
