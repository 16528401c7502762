/*
 * Holds the managed result and trained-parameter objects of a symbol reader. One type stores a
 * single decoded symbol's center, angle, bounds and decoded data, and another gathers such results
 * into a read-only collection with a timeout status. A settings object for composite-code reading
 * raises change notifications, and trained Data Matrix and QR parameters are grouped under one
 * container. Copy constructors rebuild nested results, polygons and trained data instead of
 * sharing them. Disposing any of these types only drops references and sets a flag, after which
 * its guarded property getters throw ObjectDisposedException. Results become interactive graphics:
 * the collection asks each result for a composite shape and gathers them.
 */
namespace Cognex.VisionPro.ID
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Drawing;
	using System.Reflection;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Drawing.Design;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Exceptions;
	using Cognex.VisionPro.Implementation;

	[Serializable()]
	public partial class CogIDResult : CogSerializableObjectBase, IDisposable
	{
		// Fields
		private double mAngle;
		/// <summary>
		/// Set by DisposeResourcesAndObjects and never cleared; being non-serialized, a
		/// deserialized object starts with it false.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;
		private double mCenterY;
		/// <summary>
		/// May be null (the default constructor leaves it null), so CreateResultGraphics checks it
		/// before reading the symbology or decoded string.
		/// </summary>
		private CogIDResultDecoded mDecodedData;
		/// <summary>
		/// Starts at -1 in the default constructor and is copied onto the composite shape's ID and
		/// into both tip texts.
		/// </summary>
		private int mID;
		/// <summary>
		/// Becomes the composite shape's space name, while the child marker and polygon always use
		/// "$".
		/// </summary>
		private string mSelectedSpaceName;
		/// <summary>
		/// CreateResultGraphics reads vertices 0 to 3 of this polygon when tip text is requested,
		/// so it must have at least four vertices then.
		/// </summary>
		private CogPolygon mBoundsPolygon;
		/// <summary>
		/// Starts at -1 in the default constructor; the center tip text shows it rounded to two
		/// decimals.
		/// </summary>
		private double mPixelPerModule;
		private double mCenterX;
		/// <summary>
		/// Keys under which the center marker and bounds polygon are added as children of the
		/// composite shape.
		/// </summary>
		private static string strCenterKey = "Center";
		private static string strBoundsKey = "Bounds";

		// Methods
		private CogIDResult(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
			// Do nothing
		}

		/// <summary>
		/// Clones the polygon and the decoded data, so later edits to the copy's bounds do not
		/// reach the source. The disposed flag is not copied and starts false.
		/// </summary>
		public CogIDResult(CogIDResult other)
		{
			if(other == null)
			{
				throw new ArgumentNullException("other");
			}
			mAngle = other.mAngle;
			mID = other.mID;
			mCenterX = other.mCenterX;
			mCenterY = other.mCenterY;
			mPixelPerModule = other.mPixelPerModule;
			mBoundsPolygon = new CogPolygon(other.mBoundsPolygon);
			mDecodedData = new CogIDResultDecoded(other.mDecodedData);
		}

		/// <summary>
		/// Bounds and decoded data start null, so drawing bounds with tip text needs a polygon set
		/// through the internal BoundsPolygon setter first.
		/// </summary>
		public CogIDResult()
		{
			mAngle = 0.0;
			mCenterX = 0.0;
			mCenterY = 0.0;
			mID = -1;
			mBoundsPolygon = null;
			mDecodedData = null;
			mPixelPerModule = -1;
		}

		private void ReleaseResources()
		{
			this.DisposeResourcesAndObjects();
		}

		/// <summary>
		/// Only the first call drops the references; the flag is set on every call, so repeated
		/// calls change nothing more. The dropped objects are not disposed here.
		/// </summary>
		private void DisposeResourcesAndObjects()
		{
			if(!this.mIsDisposed)
			{
				this.mDecodedData = null;
				this.mBoundsPolygon = null;
			}
			this.mIsDisposed = true;
		}

		// Properties
		public double Angle
		{
			// Each getter in this class checks the disposed flag first, so reading after Dispose
			// throws instead of returning stale or null data.
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Angle");
				}
				return this.mAngle;
			}
		}

		public int ID
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("ID");
				}
				return this.mID;
			}
		}

		public double CenterX
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("CenterX");
				}
				return this.mCenterX;
			}
		}

		public double CenterY
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("CenterY");
				}
				return this.mCenterY;
			}
		}

		public CogPolygon BoundsPolygon
		{
			// The only way to replace the bounds after construction; it raises no change
			// notification.
			internal set
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("BoundsPolygon");
				}
				this.mBoundsPolygon = value;
			}
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("BoundsPolygon");
				}
				return this.mBoundsPolygon;
			}
		}

		public double PixelPerModule
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("PixelPerModule");
				}
				return this.mPixelPerModule;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.RealTime)]
		public CogIDResultDecoded DecodedData
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("DecodedData");
				}
				return this.mDecodedData;
			}
		}

		/// <summary>
		/// Looks the key up in the ID resource table, so the text follows the current UI culture.
		/// </summary>
		private string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.ID.Resources.CogIDResourceKeys), key);
		}

		/// <summary>
		/// Any value not matched by a case falls through to the localized unknown-symbology text
		/// rather than throwing.
		/// </summary>
		private string SymbologyToString(CogIDSymbologyConstants symbology)
		{
		 	switch (symbology)
		 	{
		 		case CogIDSymbologyConstants.I2Of5:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDI2Of5);

		 		case CogIDSymbologyConstants.Code39:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDCode39);

		 		case CogIDSymbologyConstants.Code128:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDCode128);

		 		case CogIDSymbologyConstants.UpcEan:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDUpcEan);

		 		case CogIDSymbologyConstants.FourState:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDFourState);

		 		case CogIDSymbologyConstants.Postnet:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDPostnet);

		 		case CogIDSymbologyConstants.Planet:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDPlanet);

		 		case CogIDSymbologyConstants.DataBar:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDDataBar);

		 		case CogIDSymbologyConstants.Code93:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDCode93);

		 		case CogIDSymbologyConstants.Codabar:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDCodabar);

		 		case CogIDSymbologyConstants.Pharmacode:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDPharmacode);

		 		case CogIDSymbologyConstants.PDF417:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDPDF417);

		 		case CogIDSymbologyConstants.DataMatrix:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDDataMatrix);

		 		case CogIDSymbologyConstants.QRCode:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDQRCode);

		 		case CogIDSymbologyConstants.EANUCCComposite:
		 		return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCogIDEANUCCComposite);
		 	}
		 	return this.LocalizeString(Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkUnknownSymbology);
		}

		/// <summary>
		/// Values in [1000, 1E+06) print with no decimals and everything else uses three
		/// significant digits, e.g. 2500.4 gives "2500", 12.345 gives "12.3" and 1234567 gives
		/// "1.23E+06". Formatting uses the current culture's separators.
		/// </summary>
		internal string ValueToString(double val)
		{
			string s;
			if ((val >= 1000) && (val < 1E+06))
			{
				s = string.Format("{0:f0}", val);
			}
		     else
		     {
		     	s = string.Format("{0:g3}", val);
		     }
			return s;
		}

		/// <summary>
		/// The fixed form needs val1 in [1000, 1E+06) and val2 in [1000, 1E+06]; if either misses,
		/// both use three significant digits, e.g. (1500, 2000) gives "(1500,2000)" but (1500,
		/// 20.5) gives "(1.5E+03,20.5)".
		/// </summary>
		internal string ValuePairToStringComma(double val1, double val2)
		{
			string s;
			if ((((val1 >= 1000) && (val1 < 1E+06)) && (val2 >= 1000)) && (val2 <= 1E+06))
			{
				s = string.Format("({0:f0},{1:f0})", val1, val2);
			}
			else
			{
				s = string.Format("({0:g3},{1:g3})", val1, val2);
			}
			return s;
		}

		/// <summary>
		/// Same range rule as ValuePairToStringComma, with "x" between the two values instead of a
		/// comma.
		/// </summary>
		internal string ValuePairToStringX(double val1, double val2)
		{
			string s;
			if ((((val1 >= 1000) && (val1 < 1E+06)) && (val2 >= 1000)) && (val2 <= 1E+06))
			{
				s = string.Format("({0:f0}x{1:f0})", val1, val2);
			}
			else
			{
				s = string.Format("({0:g3}x{1:g3})", val1, val2);
			}
			return s;
		}

		/// <summary>
		/// Each option bit is tested on its own: Center adds a point marker, Bounds adds a polygon
		/// copy, and TipText only fills tips on those children. With neither Center nor Bounds set,
		/// the result is an empty composite that still carries this result's ID.
		/// </summary>
		public CogCompositeShape CreateResultGraphics(CogIDResultGraphicConstants GraphicOptions)
		{
			CogPointMarker marker;
			CogCompositeShape shape = new CogCompositeShape();
			shape.SelectedSpaceName = this.mSelectedSpaceName;
			shape.Interactive = true;
			shape.CompositionMode = CogCompositeShapeCompositionModeConstants.AttachedGraphics;
			shape.ID = this.mID;
			if ((GraphicOptions & CogIDResultGraphicConstants.Center) != 0)
			{
				marker = new CogPointMarker();
				marker.X = this.mCenterX;
				marker.Y = this.mCenterY;
				marker.SelectedSpaceName = "$";
				marker.Interactive = true;
				marker.Color = CogColorConstants.Green;
				if ((GraphicOptions & CogIDResultGraphicConstants.TipText) != 0)
				{
					// The center format receives {0} the ID, {1} the symbology name, {2} the
					// decoded string, {3} the center pair and {4} pixels per module rounded to two
					// decimals, e.g. 3.14159 becomes "3.14". Without decoded data, {1} and {2}
					// stay empty.
					string tipFormat = CogLocalizer.GetString(typeof(Cognex.VisionPro.ID.Resources.CogIDResourceKeys), Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkCenterTipText);
					string centerText = this.ValuePairToStringComma(this.mCenterX, this.mCenterY);
					object[] tipArgs = new object[5];
					tipArgs[0] = this.mID;
					tipArgs[1] = "";
					tipArgs[2] = "";
					CogIDResultDecoded decoded = this.mDecodedData;
					if (decoded != null)
					{
						tipArgs[1] = this.SymbologyToString(decoded.Symbology);
						tipArgs[2] = this.mDecodedData.DecodedString;
					}
					tipArgs[3] = centerText;
					tipArgs[4] = Convert.ToString(Math.Round(this.mPixelPerModule, 2));
					marker.TipText = string.Format(tipFormat, tipArgs);
				}
				// Adding under a fixed key gives the marker a stable name inside the composite.
				this.AddChildToComposite(shape, marker, CogIDResult.strCenterKey);
			}
			if ((GraphicOptions & CogIDResultGraphicConstants.Bounds) != 0)
			{
				// Draws a clone, so moving the interactive polygon does not alter the stored
				// bounds.
				CogPolygon thePolygon = new CogPolygon(this.mBoundsPolygon);
				thePolygon.Interactive = true;
				thePolygon.SelectedSpaceName = "$";
				thePolygon.Color = CogColorConstants.Green;
				if ((GraphicOptions & CogIDResultGraphicConstants.TipText) != 0)
				{
					string s = CogLocalizer.GetString(typeof(Cognex.VisionPro.ID.Resources.CogIDResourceKeys), Cognex.VisionPro.ID.Resources.CogIDResourceKeys.RkBoundsTipText);
					// Vertices 0 to 3 are read by index, so a polygon with fewer than four
					// vertices fails here.
					string p1 = this.ValuePairToStringComma(this.mBoundsPolygon.GetVertexX(0), this.mBoundsPolygon.GetVertexY(0));
					string p2 = this.ValuePairToStringComma(this.mBoundsPolygon.GetVertexX(1), this.mBoundsPolygon.GetVertexY(1));
					string p4 = this.ValuePairToStringComma(this.mBoundsPolygon.GetVertexX(3), this.mBoundsPolygon.GetVertexY(3));
					string p3 = this.ValuePairToStringComma(this.mBoundsPolygon.GetVertexX(2), this.mBoundsPolygon.GetVertexY(2));
					object[] args = new object[7];
					args[0] = this.mID;
					args[1] = "";
					args[2] = "";
					CogIDResultDecoded decoded = this.mDecodedData;
					if (decoded != null)
					{
						args[1] = this.SymbologyToString(decoded.Symbology);
						args[2] = this.mDecodedData.DecodedString;
					}
					// Placeholders {5} and {6} receive vertex 3 and then vertex 2, in that order,
					// because p4 is stored before p3.
					args[3] = p1;
					args[4] = p2;
					args[5] = p4;
					args[6] = p3;
					thePolygon.TipText = string.Format(s, args);
				}
				this.AddChildToComposite(shape, thePolygon, CogIDResult.strBoundsKey);
			}
			return shape;
		}

		/// <summary>
		/// Both branches end in DisposeResourcesAndObjects, so explicit disposal and the disposing
		/// false path release the same references.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
			else
			{
				this.DisposeResourcesAndObjects();
			}
		}

		/// <summary>
		/// Suppresses finalization after disposal; a second call only sets the flag again.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	[Serializable()]
	 [DefaultMember("Item")]
	public partial class CogIDResults : CogReadOnlyCollection<CogIDResult> , System.IDisposable
	{
		// Fields
		private string mSelectedSpaceName;
		/// <summary>
		/// Set on disposal and never cleared; not serialized, so a deserialized collection starts
		/// undisposed.
		/// </summary>
		[NonSerialized()]
		private bool mIsDisposed;
		[NonSerialized()]
		private List<CogIDResult> mList;
		/// <summary>
		/// The reader's timeout outcome; unlike the other getters, Status has no disposed check and
		/// stays readable after Dispose.
		/// </summary>
		private CogIDTimeoutConstants mStatus;

		// Methods
		protected CogIDResults(SerializationInfo Info, StreamingContext Ctxt) :
		base(Info, Ctxt)
		{
			// This body runs after the base constructor, so the status reads Okay once
			// deserialization finishes.
			mStatus = CogIDTimeoutConstants.Okay;
		}

		/// <summary>
		/// Copies each result through the result copy constructor, so the two collections share no
		/// result objects.
		/// </summary>
		public CogIDResults(CogIDResults other)
		{
			if(other == null)
			{
				throw new ArgumentNullException("other");
			}
			mStatus = other.mStatus;
			List<CogIDResult> list = new List<CogIDResult>();
			foreach(CogIDResult res in other.mInnerList)
			{
				list.Add(new CogIDResult(res));
			}
			// Wrapping in ReadOnlyCollection keeps callers from adding or removing results through
			// the collection.
			mInnerList = new ReadOnlyCollection<CogIDResult>(list);
		}

		/// <summary>
		/// Starts empty with Okay status.
		/// </summary>
		public CogIDResults()
		{
			mStatus = CogIDTimeoutConstants.Okay;
			List<CogIDResult> list = new List<CogIDResult>();
			mInnerList = new ReadOnlyCollection<CogIDResult>(list);
		}

		private void ReleaseResources()
		{
			this.DisposeResourcesAndObjects();
		}

		/// <summary>
		/// Drops the result list only once; the results themselves are not disposed here.
		/// </summary>
		private void DisposeResourcesAndObjects()
		{
			if(!this.mIsDisposed)
			{
				this.mInnerList = null;
			}
			this.mIsDisposed = true;
		}

		// Properties
		public CogIDTimeoutConstants Status
		{
			get
			{
				return this.mStatus;
			}
		}

		/// <summary>
		/// Returns 0 when the list is empty, otherwise the last entry's ID plus one, e.g. last ID 4
		/// gives 5. Only the last entry is consulted, so IDs stay unique only while entries are
		/// appended in ascending ID order.
		/// </summary>
		private int GetNextID()
		{
			int count = mList.Count;
			if (count < 1)
			{
				return 0;
			}
			return this.mList[count - 1].ID + 1;
		}

		/// <summary>
		/// Forwards every argument unchanged to AppendFromCidResultSet; the native pointer must
		/// stay valid for the length of that call.
		/// </summary>
		private unsafe void PopulateFromCidResultSet(cid_resultSet* aCidResultSet, int idUpperBound, CogIDCodePageConstants eCodePage, CogIDDataMatrixProcessControlMetricsConstants requestedDataMatrixMetrics)
		{
			this.AppendFromCidResultSet(aCidResultSet, idUpperBound, eCodePage, requestedDataMatrixMetrics);
		}

		/// <summary>
		/// Builds one composite shape per result, in collection order, with the flags cast to
		/// graphic options; an empty collection yields an empty graphic collection.
		/// </summary>
		internal CogGraphicCollection ConstructRecordContent(int Flags)
		{
			CogGraphicCollection collection = new CogGraphicCollection();
			for (int i = 0; i < this.mInnerList.Count; i++)
			{
				CogCompositeShape shape = this.mInnerList[i].CreateResultGraphics((CogIDResultGraphicConstants) Flags);
				collection.Add(shape);
			}
			return collection;
		}

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
			else
			{
				this.DisposeResourcesAndObjects();
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Holds the two composite-code settings, reporting each change through OnChanged with the
	/// matching state flag.
	/// </summary>
	[Serializable()]
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDEANUCCCompositeEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class CogIDEANUCCComposite : CogSerializableChangedEventBase, IDisposable
	{
		// Fields
		private CogIDDataTransmissionConstants mDataTransmissionType;
		/// <summary>
		/// Defaults to false; changing it raises OnChanged with SfEnabled.
		/// </summary>
		private bool mEnabled;
		[NonSerialized()]
		private bool mIsDisposed;
		/// <summary>
		/// Sf0 and SfEnabled share the value 1; SfEnabled and SfDataTransmissionType are the bits
		/// passed to OnChanged, and SfNextSf, 4, is the next free bit for derived classes.
		/// </summary>
		private const long Sf0 = 1L;
		public const long SfEnabled = 1L;
		public const long SfDataTransmissionType = 2L;
		protected const long SfNextSf = 4L;

		// Methods
		private CogIDEANUCCComposite(SerializationInfo Info, StreamingContext Ctxt) :
		base(Info, Ctxt)
		{
			// Do nothing
		}

		/// <summary>
		/// Rejects a null source and a disposed one, then copies both settings without raising any
		/// change notification.
		/// </summary>
		public CogIDEANUCCComposite(CogIDEANUCCComposite Other)
		{
			if (Other == null)
			{
				throw new ArgumentNullException("Other");
			}
			if (Other.mIsDisposed)
			{
				throw new ArgumentException("Other");
			}
			this.mIsDisposed = false;
			this.mEnabled = Other.mEnabled;
			this.mDataTransmissionType = Other.mDataTransmissionType;
		}

		/// <summary>
		/// Starts disabled, with linear and 2D data sent together.
		/// </summary>
		public CogIDEANUCCComposite()
		{
			this.mIsDisposed = false;
			this.mEnabled = false;
			this.mDataTransmissionType = CogIDDataTransmissionConstants.LinearAnd2D;
		}

		private void ReleaseResources()
		{
			this.DisposeResourcesAndObjects();
		}

		/// <summary>
		/// Holds no references, so disposal only sets the flag, on every call.
		/// </summary>
		private void DisposeResourcesAndObjects()
		{
			this.mIsDisposed = true;
		}

		// Properties
		[CogFilterThreshold(CogFilterThresholdConstants.RealTime)]
		public bool Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Enabled");
				}
				return this.mEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Enabled");
				}
				// Raises OnChanged only on an actual change, so assigning the current value is
				// silent.
				if (value != this.mEnabled)
				{
					this.mEnabled = value;
					this.OnChanged(1L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.RealTime)]
		public CogIDDataTransmissionConstants DataTransmissionType
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("DataTransmissionType");
				}
				return this.mDataTransmissionType;
			}
			set
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("DataTransmissionType");
				}
				// Only the two listed transmission values are accepted; any other throws
				// ArgumentException with a localized message naming the property, and the stored
				// value is left unchanged.
				switch (value)
				{
					case CogIDDataTransmissionConstants.SeparateLinearAnd2D:
					case CogIDDataTransmissionConstants.LinearAnd2D:
						if (value != this.mDataTransmissionType)
						{
							this.mDataTransmissionType = value;
							this.OnChanged(2L);
						}
						return;
					default:
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "DataTransmissionType"), "DataTransmissionType");
				}
			}
		}

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
			else
			{
				this.DisposeResourcesAndObjects();
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Read-only trained Data Matrix parameters together with an optional copy of the result they
	/// go with.
	/// </summary>
	[Serializable()]
	public class CogIDDataMatrixTrainedData : CogSerializableObjectBase, IDisposable
	{
		// Fields
		private CogIDPolarityConstants mPolarity;
		private CogIDMirroredConstants mMirrored;
		private bool mAIMCompliant;
		private CogIDDataMatrixECCLevelConstants mECCLevel;
		[NonSerialized]
		private bool mIsDisposed;
		private int mColumns;
		private int mRows;
		/// <summary>
		/// May be null; the copy constructor clones it only when present.
		/// </summary>
		private CogIDResult mResult;

		// Methods
		private CogIDDataMatrixTrainedData(SerializationInfo Info, StreamingContext Ctxt) :
		base(Info, Ctxt)
		{
			// Do nothing
		}

		/// <summary>
		/// The result is cleared before the null check and cloned only if the source has one.
		/// </summary>
		public CogIDDataMatrixTrainedData(CogIDDataMatrixTrainedData other)
		{
			mResult = null;
			if(other == null)
			{
				throw new ArgumentNullException("other");
			}
			this.mMirrored = other.mMirrored;
			this.mPolarity = other.mPolarity;
			this.mECCLevel = other.mECCLevel;
			this.mRows = other.mRows;
			this.mColumns = other.mColumns;
			this.mAIMCompliant = other.mAIMCompliant;
			CogIDResult r = other.mResult;
			if(r != null)
			{
				this.mResult = new CogIDResult(r);
			}
		}

		/// <summary>
		/// Defaults: unknown mirroring, either polarity, ECC level 200, zero rows and columns, not
		/// AIM compliant and no result.
		/// </summary>
		public CogIDDataMatrixTrainedData()
		{
			mMirrored = CogIDMirroredConstants.Unknown;
			mPolarity = CogIDPolarityConstants.Either;
			mECCLevel = CogIDDataMatrixECCLevelConstants.Level200;
			mRows = 0;
			mColumns = 0;
			mAIMCompliant = false;
			mResult = null;
		}

		private void ReleaseResources()
		{
			this.DisposeResourcesAndObjects();
		}

		/// <summary>
		/// Drops the result reference only on the first call; the flag is set every time.
		/// </summary>
		private void DisposeResourcesAndObjects()
		{
			if(!this.mIsDisposed)
			{
				this.mResult = null;
			}
			this.mIsDisposed = true;
		}

		// Properties
		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public int Rows
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Rows");
				}
				return this.mRows;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public int Columns
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Columns");
				}
				return this.mColumns;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public CogIDDataMatrixECCLevelConstants ECCLevel
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("ECCLevel");
				}
				return this.mECCLevel;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public CogIDPolarityConstants Polarity
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Polarity");
				}
				return this.mPolarity;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public CogIDMirroredConstants Mirrored
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Mirrored");
				}
				return this.mMirrored;
			}
		}

		public CogIDResult Result
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Result");
				}
				return this.mResult;
			}
		}

		public bool AIMCompliant
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("AIMCompliant");
				}
				return this.mAIMCompliant;
			}
		}

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
			else
			{
				this.DisposeResourcesAndObjects();
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Read-only trained QR code parameters together with an optional copy of the result they go
	/// with.
	/// </summary>
	[Serializable()]
	public class CogIDQRCodeTrainedData : CogSerializableObjectBase, IDisposable
	{
		// Fields
		private CogIDPolarityConstants mPolarity;
		private CogIDQRCodeModelConstants mQRModel;
		[NonSerialized]
		private bool mIsDisposed;
		private CogIDResult mResult;
		private CogIDMirroredConstants mMirrored;
		private int mGridSize;

		// Methods
		private CogIDQRCodeTrainedData(SerializationInfo Info, StreamingContext Ctxt) :
		base(Info, Ctxt)
		{
			// Do nothing
		}

		/// <summary>
		/// The result is cleared before the null check and cloned only if the source has one.
		/// </summary>
		public CogIDQRCodeTrainedData(CogIDQRCodeTrainedData other)
		{
			this.mResult = null;
			if(other == null)
			{
				throw new ArgumentNullException("other");
			}
			this.mMirrored = other.mMirrored;
			this.mPolarity = other.mPolarity;
			this.mGridSize = other.mGridSize;
			this.mQRModel = other.mQRModel;
			CogIDResult r = other.mResult;
			if(r != null)
			{
				this.mResult = new CogIDResult(r);
			}
		}

		/// <summary>
		/// Defaults: unknown mirroring, either polarity, grid size 0 and no result.
		/// </summary>
		public CogIDQRCodeTrainedData()
		{
			mMirrored = CogIDMirroredConstants.Unknown;
			mPolarity = CogIDPolarityConstants.Either;
			mGridSize = 0;
			// Micro and Model2 are combined with bitwise OR, so the model value can hold both
			// flags at once.
			mQRModel = CogIDQRCodeModelConstants.Micro | CogIDQRCodeModelConstants.Model2;
			mResult = null;
		}

		private void ReleaseResources()
		{
			this.DisposeResourcesAndObjects();
		}

		private void DisposeResourcesAndObjects()
		{
			if(!this.mIsDisposed)
			{
				this.mResult = null;
			}
			this.mIsDisposed = true;
		}

		// Properties
		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public int GridSize
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("GridSize");
				}
				return this.mGridSize;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public CogIDQRCodeModelConstants QRModel
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("QRModel");
				}
				return this.mQRModel;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public CogIDPolarityConstants Polarity
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Polarity");
				}
				return this.mPolarity;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public CogIDMirroredConstants Mirrored
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Mirrored");
				}
				return this.mMirrored;
			}
		}

		public CogIDResult Result
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("Result");
				}
				return this.mResult;
			}
		}

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
			else
			{
				this.DisposeResourcesAndObjects();
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Container for the two trained-data kinds; either part may be null, and the default
	/// constructor leaves both null.
	/// </summary>
	[Serializable()]
	public class CogIDTrainedData : CogSerializableObjectBase, IDisposable
	{
		// Fields
		private CogIDDataMatrixTrainedData mDataMatrixTrainedData;
		private CogIDQRCodeTrainedData mQRCodeTrainedData;
		[NonSerialized]
		private bool mIsDisposed;

		// Methods
		private CogIDTrainedData(SerializationInfo Info, StreamingContext Ctxt) :
		base(Info, Ctxt)
		{
			// Do nothing
		}

		/// <summary>
		/// Clones each part only when the source has it, so a missing part stays null in the copy.
		/// </summary>
		public CogIDTrainedData(CogIDTrainedData other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			this.mDataMatrixTrainedData = null;
			this.mQRCodeTrainedData = null;
			CogIDDataMatrixTrainedData theDataMatrixData = other.mDataMatrixTrainedData;
			if (theDataMatrixData != null)
			{
				this.mDataMatrixTrainedData = new CogIDDataMatrixTrainedData(theDataMatrixData);
			}
			CogIDQRCodeTrainedData theQRData = other.mQRCodeTrainedData;
			if (theQRData != null)
			{
				this.mQRCodeTrainedData = new CogIDQRCodeTrainedData(theQRData);
			}
		}

		public CogIDTrainedData()
		{
			mDataMatrixTrainedData = null;
			mQRCodeTrainedData = null;
		}

		private void ReleaseResources()
		{
			this.DisposeResourcesAndObjects();
		}

		/// <summary>
		/// Drops both part references on the first call without disposing the parts themselves.
		/// </summary>
		private void DisposeResourcesAndObjects()
		{
			if(!this.mIsDisposed)
			{
				this.mDataMatrixTrainedData = null;
				this.mQRCodeTrainedData = null;
			}
			this.mIsDisposed = true;
		}

		// Properties
		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public CogIDDataMatrixTrainedData DataMatrixTrainedData
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("DataMatrixTrainedData");
				}
				return this.mDataMatrixTrainedData;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
		public CogIDQRCodeTrainedData QRCodeTrainedData
		{
			get
			{
				if(this.mIsDisposed)
				{
					throw new ObjectDisposedException("QRCodeTrainedData");
				}
				return this.mQRCodeTrainedData;
			}
		}

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
			else
			{
				this.DisposeResourcesAndObjects();
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
