using System;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
	///  This tool allows you to (fairly) easily plug in a CogImage as 
	///  an input image to a top-level tool, allowing a pseudo-image to 
	///  be used within VisionPro. Examples include when an image is streamed
	///  from another application, or an image is not acquired from an acquisition 
	///  device.
	/// </summary>
	[Serializable()]
	[Cognex.VisionPro.Implementation.CogToolNode("Cognex.VisionPro.QuickBuild.Implementation.Internal.CogInputImageToolNode, Cognex.VisionPro.QuickBuild.Controls, Version=87.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505")]
	public class CogInputImageTool : Cognex.VisionPro.Implementation.CogToolBase
	{
		#region Constructor
		/// <summary>required by the framework</summary>
		public CogInputImageTool() {}// required by the framework
		public CogInputImageTool(CogInputImageTool other): base(other) {}
		protected CogInputImageTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
			// The cache is not serialized, so a deserialized tool has no output image until it
			// runs again.
			_InputImageCache = null;
		}

		protected override object Clone()
		{
			return new CogInputImageTool(this);
		}
		#endregion
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Drops the UI callback so the disposed tool no longer holds a reference to the
			// control.
			this.SelectionNotification = null;
		}
		#endregion // Dispose
		#region public properties
		
		/// <summary>
		///  Choose an ICogImage to plug into the QB.
		/// </summary>
		public Cognex.VisionPro.ICogImage InputImage 
		{ 
			get {return _InputImage;}
			set
			{
				if (value != _InputImage)
				{
					_InputImage = value;
					// Raises the InputImage subject with bit 0 also set; an assignment of the same
					// reference raises nothing.
					OnChanged(SfInputImage | 0x1);
				}
			}
		}
		
		
		// callback to let the control(s) know a tool was selected
		public delegate void NotifySelection();

		/// <summary>
		///  Allows us to call back to the UI inorder to select a particular tool from the UI.
		/// </summary>
		public NotifySelection SelectionNotification
		{
			get {return _sendNotification;}
			set {_sendNotification = value;}
		}

		#region constants for subject mask

		/// <summary>
		/// Subject flags for the BubblingChanged behavior
		/// </summary>
	
		public const long SfInputImage = 0x1<<5;
		/// <summary>
		/// First free subject bit for derived tools; flags below it are taken by this class.
		/// </summary>
		protected const long SfNextSf = 0x1<<6;
		/// <summary>
		/// Same bit as SfInputImage.
		/// </summary>
		private const long Sf0 = 0x1<<5;		
		#endregion // constants for subject mask
		#endregion
		#region Tool Base overrides

		protected override Cognex.VisionPro.CogToolResultConstants InternalRun(ref string message)
		{
			// Snapshot taken at run time; the last-run record reports this copy, so setting
			// InputImage afterwards does not change the output until the next run.
			_InputImageCache = InputImage;
			// Bit 1 flags a change in run results so listeners refresh after each run.
			OnChanged(0x1<<1);
			return Cognex.VisionPro.CogToolResultConstants.Accept;
		}

		protected override void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
		{
		}

		protected override void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			// Exposes the cached image as "OutputImage", marked both as a result and a run
			// parameter so a job can use it as its output image.
			newRecord.SubRecords.Add(
				new Cognex.VisionPro.CogRecord(
				"OutputImage", typeof(Cognex.VisionPro.ICogImage), 
				Cognex.VisionPro.CogRecordUsageConstants.Result | Cognex.VisionPro.CogRecordUsageConstants.RunParameter, 
				false, 
				_InputImageCache, 
				"OutputImage"));
		}

		#endregion // Tool Base overrides

		#region private members
		/// <summary>For the results delegate mechanism</summary>
		private NotifySelection _sendNotification;

		#region asynchronous image delivery support
		[Cognex.VisionPro.CogSerializationOptionsAttribute(Cognex.VisionPro.CogSerializationOptionsConstants.Memberwise
			| Cognex.VisionPro.CogSerializationOptionsConstants.ReferenceAlways)]
			private Cognex.VisionPro.ICogImage _InputImage;

		/// <summary>
		/// Only the input image is persisted; the run-time snapshot is left out.
		/// </summary>
		[NonSerialized]
		private Cognex.VisionPro.ICogImage _InputImageCache;
		#endregion // asynchronous image delivery support
		#endregion
	}
}
