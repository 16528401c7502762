using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.QuickBuild.Implementation
{
	/// <summary>
	/// The individual VisionTool link objects store information about the link 
	///		such as the name, types, and the source and target tools on the links.
	/// </summary>
	[Serializable]
	public class CogVTLink : Cognex.VisionPro.Implementation.CogSerializableObjectBase, 
		System.Runtime.Serialization.IDeserializationCallback
	{
		/// <summary>
		///  Internal variable to store the link name.
		/// </summary>
		private string _linkName;
		/// <summary>
		///  Public Property for the link name.  Link names are case insensitive.
		/// </summary>
		public string LinkName 
		{ 
			// The name is stored as given; nothing here applies the case-insensitive rule in the
			// doc comment, so callers comparing names must do it themselves.
			get { return _linkName; } 
			set { _linkName = value; } 
		}

		/// <summary>
		///  Internal variable to store the source tool.
		/// </summary>
		private object _sourceTool;
		/// <summary>
		///  Public Property for the source tool.  This the link will get its data from.
		/// </summary>
		public object SourceTool 
		{ 
			get { return _sourceTool; } 
			set { _sourceTool = value; } 
		}

		/// <summary>
		///  Internal variable to store the link Destination tool.
		/// </summary>
		private object _destinationTool;
		/// <summary>
		///  Public Property for the Destination tool.  This the link will send data to.
		/// </summary>
		public object DestinationTool 
		{ 
			get { return _destinationTool; } 
			set { _destinationTool = value; } 
		}

		/// <summary>
		///  Internal variable to store the Job that the source tool is in.
		/// </summary>
		private CogJob _sourceJob;
		/// <summary>
		///  Public Property for the Job the source tool is in.
		/// </summary>
		public CogJob SourceJob 
		{ 
			get { return _sourceJob; } 
			set { _sourceJob = value; } 
		}

		/// <summary>
		///  Internal variable to store the link source path.
		/// </summary>
		private string _sourcePath;
		/// <summary>
		///  Public Property for the link source path.
		/// </summary>
		public string SourcePath 
		{ 
			get { return _sourcePath; } 
			set { _sourcePath = value; } 
		}

		/// <summary>
		///  Internal variable to store the link Destination path.
		/// </summary>
		private string _destinationPath;
		/// <summary>
		///  Public Property for the link Destination path.
		/// </summary>
		public string DestinationPath 
		{ 
			get { return _destinationPath; } 
			set { _destinationPath = value; } 
		}

		/// <summary>
		///  Internal variable for the Destination queue.
		/// </summary>
		private CogDestinationQueueConstants _destinationQueue = CogDestinationQueueConstants.RealTime;
		/// <summary>
		///  Public Property for the Destination queue.  Constants for RealTime, PostRun, and PostStop.
		/// </summary>
		public CogDestinationQueueConstants DestinationQueue 
		{ 
			get { return _destinationQueue; } 
			set { _destinationQueue = value; } 
		}


		/// <summary>
		/// OutputResult is only the field's starting value; the public constructor always
		/// overwrites it, and no setter exists, so the type is fixed once a link is built.
		/// </summary>
		private CogLinkTypeConstants _type = CogLinkTypeConstants.OutputResult;
		/// <summary>
		/// Read-only, so the OutputResult check during deserialization sees the type that was set
		/// at construction.
		/// </summary>
		public CogLinkTypeConstants Type { get { return _type; } }

		#region Constructors
		/// <summary>
		/// Base constructor for a new instance of the CogVTLink class.
		/// </summary>
		/// <param name="type"> Link Type. OutputResult, TransferImage </param>
		/// <param name="linkName"> Name for the link. </param>
		/// <param name="sourceTool"> Tool the link gets the data from. </param>
		/// <param name="destinationTool"> Tool the link will send data to. </param>
		/// <param name="sourceJob"> Job that the Source tool is in. </param>
		/// <param name="sourcePath"> Source path. </param>
		/// <param name="destinationPath"> Destination path. </param>
		/// <param name="destinationQueue"> Name of the queue for this link to put data into. </param>
		public CogVTLink(
			CogLinkTypeConstants type, 
			string linkName, 
			object sourceTool, 
			object destinationTool, 
			CogJob sourceJob, 
			string sourcePath, 
			string destinationPath, 
			CogDestinationQueueConstants destinationQueue)
		{
			// Every field is stored as passed; no argument is checked here, so null tools, a null
			// job or null paths are accepted.
			_linkName = linkName;
			_type = type;
			_sourceTool = sourceTool;
			_destinationTool = destinationTool;
			_sourceJob = sourceJob;
			_sourcePath = sourcePath;
			_destinationPath = destinationPath;
			_destinationQueue = destinationQueue;
		}

		/// <summary>
		/// Protected constructor for deserialization.
		/// </summary>
		/// <param name="info"> Serialization information. </param>
		/// <param name="context"> Serialization context. </param>
		protected CogVTLink( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>
		/// Private constructor for building placeholder instances for serialization.
		/// This is not used.
		/// </summary>
		private CogVTLink()
		{
		}
		#endregion Constructors

		#region ISerializable overrides
		/// <summary>
		/// 2.0.0 Versioning Fix: After the deserialization of the object has taken place, 
		/// look to see if the _sourceTool field exists and if the _sourcePath field exists. 
		/// If both are valid, do further checks and fixes to the _sourcePath.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// All three conditions must hold: a link with no source tool, an empty path, or a type
			// other than OutputResult keeps its stored path exactly as loaded.
			if( ( _sourceTool != null ) && ( false == String.IsNullOrEmpty( _sourcePath ) ) && ( CogLinkTypeConstants.OutputResult == _type ) )
			{
				// The path is rewritten in place after loading; the other fields are left
				// unchanged.
				_sourcePath = Cognex.VisionPro.Implementation.Internal.CogToolTerminals.RemoveExtraAssemblyInfoFromPath( _sourcePath );
			}
		}
		#endregion ISerializable overrides
	}
}
