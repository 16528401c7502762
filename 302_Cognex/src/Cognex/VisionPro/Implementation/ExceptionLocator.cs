/*
 * Maps a failure code plus a name string to a .NET exception type and creates an instance of that
 * exception. The static constructor fills one Hashtable with entries keyed by Key (code and name),
 * each pointing to an ExceptionLocator. Some locators hold a Type directly; others hold an
 * assembly name and a type name, which are resolved on first use and then cached.
 * GetExceptionForHR gets the error details through CogMarshal.GetCOMErrorInfo and uses the first
 * word of the description as the lookup name. It tries the static table first, then a second
 * lock-guarded table, and passes the progid value to the exception's constructor. An exception
 * raised anywhere in that body is logged to the debug output and turned into a null result.
 */
#pragma warning disable CS0649

#pragma warning disable CS0162

#pragma warning disable CS1587

#pragma warning disable CS0114

#pragma warning disable CS1574

#pragma warning disable CS1591

using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Implementation
{

	/// <summary>
	/// One instance names one exception type, either as a Type or as an assembly and type name
	/// pair. A single instance may be stored under many keys, so its lazily resolved type is cached
	/// once and reused by every key that points to it.
	/// </summary>
	internal class ExceptionLocator
	{
		/// <summary>
		/// Composite hashtable key made of a failure code and a name string. A lookup hits only
		/// when both parts match, so one code can lead to different exceptions under different
		/// names. For example, -2147205120 maps to a blob exception under the CogBlob key and to a
		/// caliper exception under the CogCaliper key.
		/// </summary>
		protected class Key
		{
			/// <summary>
			/// Stores both values as given, with no checks. The ProgID should not be null, because
			/// GetHashCode calls a method on it, and Hashtable calls GetHashCode on every Add and
			/// every lookup.
			/// </summary>
			public Key(int hr, string ProgID) {
				_hr = hr;
				_COMProgID = ProgID;
			}

			public int ErrorCode
			{
				get {
					return _hr;
				}
			}

			public string COMProgID
			{
				get {
					return _COMProgID;
				}
			}

			/// <summary>
			/// XORs the string's hash with the raw code. Keys that Equals treats as equal have the
			/// same code and equal strings, so they always get equal hashes. Two keys with the same
			/// name and the codes -2147205120 and -2147205119 get hashes that differ only in bit 0,
			/// because the two codes differ only in that bit.
			/// </summary>
			public override int GetHashCode()
			{
				return _COMProgID.GetHashCode() ^ _hr;
			}

			/// <summary>
			/// Returns true only for another Key with the same code and an ordinally equal,
			/// case-sensitive name. The string "cognex.cogblob" therefore does not match the key
			/// "Cognex.CogBlob". An argument that is not a Key makes the cast throw
			/// InvalidCastException, which the catch turns into false.
			/// </summary>
			public override bool Equals(object other)
			{
				// The catch also covers a NullReferenceException from a null name on the other
				// key, so that case gives false rather than an error.
				try {
					Key key = (Key) other;
					// A null argument gets through the cast unchanged. This comparison is a
					// reference check, because Key defines no == operator.
					if (key == null)
						return false;
					// Codes are compared first, so the string comparison runs only for keys whose
					// codes already agree.
					if ((key._hr == _hr) && key._COMProgID.Equals(_COMProgID))
						return true;
					return false;
				} catch {
					return false;
				}
			}

			/// <summary>
			/// Both fields are private and assigned only in the constructor. A key's hash therefore
			/// cannot change after it has been added to a Hashtable, which would otherwise make the
			/// entry unreachable.
			/// </summary>
			private int _hr;
			private string _COMProgID;
		}

		/// <summary>
		/// Each constructor sets either the two name fields or _exType and leaves the others null.
		/// _exType doubles as the cache for the name-based form once exType has resolved it.
		/// </summary>
		protected string _assemblyName;
		protected string _typeName;
		protected Type _exType;

		/// <summary>
		/// Reading this property may load an assembly the first time, through exType. Any load
		/// error is thrown to the caller, because no catch exists on this path.
		/// </summary>
		public Type ExceptionType
		{
			get {
				return exType();
			}
		}

		/// <summary>
		/// Null for locators built from a Type. It holds the full display string for name-based
		/// locators.
		/// </summary>
		public string AssemblyName
		{
			get { return _assemblyName; }
		}

		public string TypeName
		{
			get { return _typeName; }
		}

		/// <summary>
		/// Turns a failure code and an error-info pointer into a matching exception object, or
		/// returns null. Null comes back when there is no description, when neither table has the
		/// key, or when anything in the body throws. The caller therefore has to treat null as "no
		/// mapped exception" and fall back to its own handling.
		/// </summary>
		public static Exception GetExceptionForHR(int hr, IntPtr errorInfo)
		{
			string progid = null;
			string desc = null;
			ExceptionLocator locator = null;

			try {
				// Only desc drives the lookup. progid is used later, only as the constructor
				// argument for the new exception.
				CogMarshal.GetCOMErrorInfo(errorInfo, out progid, out desc);
				// Without a description there is no name to build a key from, so the method gives
				// up before touching either table.
				if (desc == null)
					return null;
				// Keeps the text before the first space as the lookup name. For example, a
				// description of "Cognex.CogBlobTool failed to run" gives len 18 and the name
				// "Cognex.CogBlobTool". When there is no space, IndexOf returns -1 and the whole
				// string is kept.
				int len = desc.IndexOf(' ');
				if (len == -1)
					len = desc.Length;
				desc = desc.Substring(0, len);
				// The Hashtable indexer returns null for a missing key rather than throwing, and
				// casting null to ExceptionLocator is allowed, so a miss falls through to the
				// second table. This read takes no lock, unlike the read of _dynExceptions in
				// FindLocator.
				locator = (ExceptionLocator) _exceptions[new Key(hr, desc)];
				if (locator == null) {
					// The code is passed as uint, and FindLocator casts it back to int in the
					// default unchecked context, so the bits stay the same. For example,
					// -2147205120 becomes 2147762176 and then -2147205120 again, which gives the
					// same Key value that was built here.
					locator = FindLocator(((uint) hr), desc);
					if (locator == null)
						return null;
				}
				// Activator.CreateInstance looks for a public constructor that accepts this single
				// argument. If the type has none, it throws MissingMethodException, which the
				// catch below turns into null.
				object[] args = new object[1];
				args[0] = progid;
				// If exType returns null because the type name was not found in its assembly,
				// CreateInstance throws ArgumentNullException, which also ends in the catch below.
				object eobj = Activator.CreateInstance(locator.exType(), args);
				// A located type that does not derive from Exception makes this cast throw
				// InvalidCastException, which is handled by the same catch.
				return (Exception) eobj;
			} catch (Exception e) {
				Debug.WriteLine("EXCEPTION CORE: Exception caught while locating exception type:");
				Debug.Write("Caught    : ");
				Debug.WriteLine(e.GetType().FullName);
				Debug.Write("Message   : ");
				Debug.WriteLine(e.Message);
				return null;
			}
		}

		/// <summary>
		/// _exceptions holds the fixed entries added by initHashTables. _dynExceptions is a second
		/// table that FindLocator reads while holding a Monitor lock on the table object itself.
		/// </summary>
		protected static Hashtable _exceptions;
		protected static Hashtable _dynExceptions;

		/// <summary>
		/// Creates a locator that already knows its type, so exType returns it at once and never
		/// loads an assembly.
		/// </summary>
		protected ExceptionLocator(Type exType)
		{
			_assemblyName = null;
			_typeName = null;
			_exType = exType;
		}

		/// <summary>
		/// Creates a locator that defers loading: nothing is loaded until exType is first called.
		/// Both strings must be resolvable at that time, or the lookup ends in the catch of
		/// GetExceptionForHR.
		/// </summary>
		protected ExceptionLocator(string AssemblyName, string TypeName)
		{
			_assemblyName = AssemblyName;
			_typeName = TypeName;
			_exType = null;
		}

		/// <summary>
		/// The runtime runs this once, before the first access to a static member. Every public
		/// entry point therefore sees fully built tables. If initHashTables throws, every later use
		/// of the class fails with TypeInitializationException.
		/// </summary>
		static ExceptionLocator()
		{
			// Static fields already start as null. initHashTables replaces both with new tables
			// right after these assignments.
			_exceptions = null;
			_dynExceptions = null;
			initHashTables();
		}

		/// <summary>
		/// Resolves the exception type on demand and caches it in _exType. Assembly.Load reports an
		/// unresolvable name by throwing, not by returning null. Callers in GetExceptionForHR rely
		/// on the surrounding catch for that case.
		/// </summary>
		protected Type exType()
		{
			if (_exType != null)
				return _exType;
			// The full display name, with version, culture and public key token, means that exact
			// identity must be loadable. A nearby build under another identity does not satisfy
			// it.
			Assembly asy = Assembly.Load(_assemblyName);
			if (asy == null)
				return null;
			// Assembly.GetType(string) returns null when the name is not found. _exType then stays
			// null, so every later call repeats the load and returns null again.
			Type ty = asy.GetType(_typeName);
			// The cache write is not synchronized. Threads that call this together for an
			// unresolved locator may each do their own load and store their own result.
			_exType = ty;
			return ty;
		}

		/// <summary>
		/// Looks up the second table, taking a Monitor lock on the table object for the duration of
		/// the single read. Any code that writes to _dynExceptions has to lock the same object for
		/// this read to see a consistent table.
		/// </summary>
		protected static ExceptionLocator FindLocator(uint hr, string progid)
		{
			ExceptionLocator locator;
			try {
				Monitor.Enter(_dynExceptions);
				// Rebuilds the same key shape as the static lookup. The cast back to int restores
				// the original signed code, so entries here are keyed exactly like those in
				// _exceptions.
				locator = (ExceptionLocator) _dynExceptions[new Key((int) hr, progid)];
			} finally {
				// The finally block releases the lock even when the lookup or the cast throws, so
				// other threads are not left blocked.
				Monitor.Exit(_dynExceptions);
			}
			return locator;
		}

		/// <summary>
		/// Creates new tables and fills the fixed one, replacing any tables assigned before.
		/// Hashtable.Add throws ArgumentException on a duplicate key. Each (code, name) pair may
		/// therefore appear only once here, or the static constructor fails and takes the whole
		/// class with it.
		/// </summary>
		protected static void initHashTables()
		{
			_dynExceptions = new Hashtable();
			// 401 is only the initial capacity. The table grows by itself if more entries are
			// added than this.
			_exceptions = new Hashtable(401);
			// The locator refers to a type in the Exceptions namespace, known at compile time, so
			// no assembly load happens later. The variable l is reused for later groups, and
			// entries already added keep the instance they were given.
			ExceptionLocator l = new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogFitInsufficientPointsException));
			// Six names share one locator under the same code. The type is resolved once and
			// reused by all six keys.
			_exceptions.Add(new Key(-2147204352, "Cognex.CogFitCircle"), l);
			_exceptions.Add(new Key(-2147204352, "Cognex.CogFitCircleTool"), l);
			_exceptions.Add(new Key(-2147204352, "Cognex.CogFitEllipse"), l);
			_exceptions.Add(new Key(-2147204352, "Cognex.CogFitEllipseTool"), l);
			_exceptions.Add(new Key(-2147204352, "Cognex.CogFitLine"), l);
			_exceptions.Add(new Key(-2147204352, "Cognex.CogFitLineTool"), l);
			// The same six names appear with the next code up. Each name therefore has two
			// distinct keys here, told apart by their codes.
			ExceptionLocator INST_CogFitAmbiguousDataException = new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogFitAmbiguousDataException));
			_exceptions.Add(new Key(-2147204351, "Cognex.CogFitCircle"), INST_CogFitAmbiguousDataException);
			_exceptions.Add(new Key(-2147204351, "Cognex.CogFitCircleTool"), INST_CogFitAmbiguousDataException);
			_exceptions.Add(new Key(-2147204351, "Cognex.CogFitEllipse"), INST_CogFitAmbiguousDataException);
			_exceptions.Add(new Key(-2147204351, "Cognex.CogFitEllipseTool"), INST_CogFitAmbiguousDataException);
			_exceptions.Add(new Key(-2147204351, "Cognex.CogFitLine"), INST_CogFitAmbiguousDataException);
			_exceptions.Add(new Key(-2147204351, "Cognex.CogFitLineTool"), INST_CogFitAmbiguousDataException);
			// l now points to a new locator. The Fit entries above still hold the earlier
			// instance, because Add stored that reference, not the variable.
			l = new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogDataAnalysisNoSamplesException));
			_exceptions.Add(new Key(-2147203840, "Cognex.CogStatistics"), l);
			_exceptions.Add(new Key(-2147203840, "Cognex.CogDataAnalysisTool"), l);
			l = new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogDataAnalysisAllInvalidValuesException));
			_exceptions.Add(new Key(-2147203839, "Cognex.CogStatistics"), l);
			_exceptions.Add(new Key(-2147203839, "Cognex.CogDataAnalysisTool"), l);
			// Three names share this code and locator. A code reported under any other name falls
			// through to FindLocator.
			l = new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogMathUnsupportedGeometryException));
			_exceptions.Add(new Key(-2147204096, "Cognex.CogMath"), l);
			_exceptions.Add(new Key(-2147204096, "Cognex.CogIntersectCircleCircleTool"), l);
			_exceptions.Add(new Key(-2147204096, "Cognex.CogDistanceCircleCircleTool"), l);
			// A locator used by only one key is built inline. Its cached type serves only that
			// key.
			_exceptions.Add(new Key(-2147203584, "Cognex.CogMaximizer"), new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogMaximizerCancelledException)));
			// The two ShapeExtract codes map to separate locators, so each code resolves its own
			// exception type.
			_exceptions.Add(new Key(-2147203328, "Cognex.CogShapeExtract"), new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogShapeExtractNoProximityShapeException)));
			_exceptions.Add(new Key(-2147203327, "Cognex.CogShapeExtract"), new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogShapeExtractNoOpenShapesException)));
			// First name-based locator. Nothing is loaded here; the assembly string and full type
			// name are kept until exType runs. If that assembly cannot be loaded then,
			// GetExceptionForHR returns null for these keys instead of throwing.
			ExceptionLocator INST_CogBlobNoSubtractionImageException = new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobNoSubtractionImageException");
			// This code appears again below under EdgeBlob, CNLSearch, CalibFix, Caliper,
			// ImageFile, PMAlign, PatInspect and Display names. Only the name part keeps these
			// entries apart.
			_exceptions.Add(new Key(-2147205120, "Cognex.CogBlob"), INST_CogBlobNoSubtractionImageException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogBlobTool"), INST_CogBlobNoSubtractionImageException);
			// The variable is reassigned to a locator for a different type name. The two Adds
			// above already hold the earlier locator, so each group of Adds has to follow the
			// reassignment that belongs to it.
			INST_CogBlobNoSubtractionImageException = new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobNoSubtractionImagePixelsException");
			_exceptions.Add(new Key(-2147205114, "Cognex.CogBlob"), INST_CogBlobNoSubtractionImageException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogBlobTool"), INST_CogBlobNoSubtractionImageException);
			// The same pattern again: a new locator under the reused variable, and the next two
			// keys point to it.
			INST_CogBlobNoSubtractionImageException = new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobSubtractionImageAlignmentErrorException");
			_exceptions.Add(new Key(-2147205115, "Cognex.CogBlob"), INST_CogBlobNoSubtractionImageException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogBlobTool"), INST_CogBlobNoSubtractionImageException);
			// Three codes are registered only under the tool name. The same codes reported under
			// the plain CogBlob name miss this table and go on to FindLocator.
			_exceptions.Add(new Key(-2147205118, "Cognex.CogBlobTool"), new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobSaveSegmentedImageErrorException"));
			_exceptions.Add(new Key(-2147205117, "Cognex.CogBlobTool"), new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobSaveSegmentedImageBeforeMaskingErrorException"));
			_exceptions.Add(new Key(-2147205116, "Cognex.CogBlobTool"), new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobSaveSegmentedImageBeforeMorphologyErrorException"));
			// This code is shared by four names, including the Result and Scene names, all
			// pointing to one locator.
			ExceptionLocator INST_CogBlobInvalidMeasureException = new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobInvalidMeasureException");
			_exceptions.Add(new Key(-2147205113, "Cognex.CogBlob"), INST_CogBlobInvalidMeasureException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogBlobTool"), INST_CogBlobInvalidMeasureException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogBlobResult"), INST_CogBlobInvalidMeasureException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogBlobScene"), INST_CogBlobInvalidMeasureException);
			// The duplicate-measure code uses the same four names as the invalid-measure group,
			// one code higher.
			ExceptionLocator INST_CogBlobDuplicateMeasureException = new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobDuplicateMeasureException");
			_exceptions.Add(new Key(-2147205112, "Cognex.CogBlob"), INST_CogBlobDuplicateMeasureException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogBlobTool"), INST_CogBlobDuplicateMeasureException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogBlobResult"), INST_CogBlobDuplicateMeasureException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogBlobScene"), INST_CogBlobDuplicateMeasureException);
			// Only the two main names get this code, not the Result or Scene names.
			ExceptionLocator INST_CogBlobDynamicThresholdNotComputedException = new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobDynamicThresholdNotComputedException");
			_exceptions.Add(new Key(-2147205111, "Cognex.CogBlob"), INST_CogBlobDynamicThresholdNotComputedException);
			_exceptions.Add(new Key(-2147205111, "Cognex.CogBlobTool"), INST_CogBlobDynamicThresholdNotComputedException);
			// The four names again, with one locator shared across them.
			ExceptionLocator INST_CogBlobEntireBlobExcludedException = new ExceptionLocator("Cognex.VisionPro.Blob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogBlobEntireBlobExcludedException");
			_exceptions.Add(new Key(-2147205110, "Cognex.CogBlob"), INST_CogBlobEntireBlobExcludedException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogBlobTool"), INST_CogBlobEntireBlobExcludedException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogBlobResult"), INST_CogBlobEntireBlobExcludedException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogBlobScene"), INST_CogBlobEntireBlobExcludedException);
			// The EdgeBlob block repeats the Blob codes under EdgeBlob names and another assembly
			// string. Identical codes do not collide because the names differ.
			ExceptionLocator INST_CogEdgeBlobNoSubtractionImageException = new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobNoSubtractionImageException");
			_exceptions.Add(new Key(-2147205120, "Cognex.CogEdgeBlob"), INST_CogEdgeBlobNoSubtractionImageException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogEdgeBlobTool"), INST_CogEdgeBlobNoSubtractionImageException);
			INST_CogEdgeBlobNoSubtractionImageException = new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobNoSubtractionImagePixelsException");
			_exceptions.Add(new Key(-2147205114, "Cognex.CogEdgeBlob"), INST_CogEdgeBlobNoSubtractionImageException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogEdgeBlobTool"), INST_CogEdgeBlobNoSubtractionImageException);
			INST_CogEdgeBlobNoSubtractionImageException = new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobSubtractionImageAlignmentErrorException");
			_exceptions.Add(new Key(-2147205115, "Cognex.CogEdgeBlob"), INST_CogEdgeBlobNoSubtractionImageException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogEdgeBlobTool"), INST_CogEdgeBlobNoSubtractionImageException);
			// As in the Blob block, these three codes exist only for the tool name.
			_exceptions.Add(new Key(-2147205118, "Cognex.CogEdgeBlobTool"), new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobSaveSegmentedImageErrorException"));
			_exceptions.Add(new Key(-2147205117, "Cognex.CogEdgeBlobTool"), new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobSaveSegmentedImageBeforeMaskingErrorException"));
			_exceptions.Add(new Key(-2147205116, "Cognex.CogEdgeBlobTool"), new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobSaveSegmentedImageBeforeMorphologyErrorException"));
			// Four EdgeBlob names share the invalid-measure locator, matching the Blob layout.
			ExceptionLocator INST_CogEdgeBlobInvalidMeasureException = new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobInvalidMeasureException");
			_exceptions.Add(new Key(-2147205113, "Cognex.CogEdgeBlob"), INST_CogEdgeBlobInvalidMeasureException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogEdgeBlobTool"), INST_CogEdgeBlobInvalidMeasureException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogEdgeBlobResult"), INST_CogEdgeBlobInvalidMeasureException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogEdgeBlobScene"), INST_CogEdgeBlobInvalidMeasureException);
			ExceptionLocator INST_CogEdgeBlobDuplicateMeasureException = new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobDuplicateMeasureException");
			_exceptions.Add(new Key(-2147205112, "Cognex.CogEdgeBlob"), INST_CogEdgeBlobDuplicateMeasureException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogEdgeBlobTool"), INST_CogEdgeBlobDuplicateMeasureException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogEdgeBlobResult"), INST_CogEdgeBlobDuplicateMeasureException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogEdgeBlobScene"), INST_CogEdgeBlobDuplicateMeasureException);
			// Only the two main EdgeBlob names get the threshold code.
			ExceptionLocator INST_CogEdgeBlobDynamicThresholdNotComputedException = new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobDynamicThresholdNotComputedException");
			_exceptions.Add(new Key(-2147205111, "Cognex.CogEdgeBlob"), INST_CogEdgeBlobDynamicThresholdNotComputedException);
			_exceptions.Add(new Key(-2147205111, "Cognex.CogEdgeBlobTool"), INST_CogEdgeBlobDynamicThresholdNotComputedException);
			ExceptionLocator INST_CogEdgeBlobEntireBlobExcludedException = new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobEntireBlobExcludedException");
			_exceptions.Add(new Key(-2147205110, "Cognex.CogEdgeBlob"), INST_CogEdgeBlobEntireBlobExcludedException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogEdgeBlobTool"), INST_CogEdgeBlobEntireBlobExcludedException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogEdgeBlobResult"), INST_CogEdgeBlobEntireBlobExcludedException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogEdgeBlobScene"), INST_CogEdgeBlobEntireBlobExcludedException);
			// A code that appears in the EdgeBlob block but not in the Blob block, registered
			// under all four EdgeBlob names.
			ExceptionLocator INST_CogEdgeBlobSobelEdgeCannotComputePolygonException = new ExceptionLocator("Cognex.VisionPro.EdgeBlob , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogEdgeBlobSobelEdgeCannotComputePolygonException");
			_exceptions.Add(new Key(-2147205109, "Cognex.CogEdgeBlob"), INST_CogEdgeBlobSobelEdgeCannotComputePolygonException);
			_exceptions.Add(new Key(-2147205109, "Cognex.CogEdgeBlobTool"), INST_CogEdgeBlobSobelEdgeCannotComputePolygonException);
			_exceptions.Add(new Key(-2147205109, "Cognex.CogEdgeBlobResult"), INST_CogEdgeBlobSobelEdgeCannotComputePolygonException);
			_exceptions.Add(new Key(-2147205109, "Cognex.CogEdgeBlobScene"), INST_CogEdgeBlobSobelEdgeCannotComputePolygonException);
			// CNLSearch entries pair a pattern name with a tool name for most codes.
			ExceptionLocator INST_CogCNLSearchCanNotTrainException = new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchCanNotTrainException");
			_exceptions.Add(new Key(-2147205120, "Cognex.CogCNLSearchPattern"), INST_CogCNLSearchCanNotTrainException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogCNLSearchTool"), INST_CogCNLSearchCanNotTrainException);
			ExceptionLocator INST_CogCNLSearchAlgorithmNotTrainedException = new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchAlgorithmNotTrainedException");
			_exceptions.Add(new Key(-2147205119, "Cognex.CogCNLSearchPattern"), INST_CogCNLSearchAlgorithmNotTrainedException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogCNLSearchTool"), INST_CogCNLSearchAlgorithmNotTrainedException);
			ExceptionLocator INST_CogCNLSearchAccuracyNotTrainedException = new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchAccuracyNotTrainedException");
			_exceptions.Add(new Key(-2147205117, "Cognex.CogCNLSearchPattern"), INST_CogCNLSearchAccuracyNotTrainedException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogCNLSearchTool"), INST_CogCNLSearchAccuracyNotTrainedException);
			// Result-only codes, each with its own inline locator.
			_exceptions.Add(new Key(-2147205116, "Cognex.CogCNLSearchResult"), new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchEdgeScoreNotComputedException"));
			_exceptions.Add(new Key(-2147205115, "Cognex.CogCNLSearchResult"), new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchContrastNotComputedException"));
			// This locator serves two keys. The variable is then reused for a different type name.
			ExceptionLocator INST_CogCNLSearchTooSmallToTrainException = new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchTooSmallToTrainException");
			_exceptions.Add(new Key(-2147205113, "Cognex.CogCNLSearchPattern"), INST_CogCNLSearchTooSmallToTrainException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogCNLSearchTool"), INST_CogCNLSearchTooSmallToTrainException);
			// After reassignment, the next two keys resolve a different type from the keys added
			// just above, even though the variable name is the same.
			INST_CogCNLSearchTooSmallToTrainException = new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchTooSmallToSearchException");
			_exceptions.Add(new Key(-2147205110, "Cognex.CogCNLSearchPattern"), INST_CogCNLSearchTooSmallToTrainException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogCNLSearchTool"), INST_CogCNLSearchTooSmallToTrainException);
			// Codes are added out of numeric order. Hashtable lookups do not depend on insertion
			// order, only on each key's uniqueness.
			ExceptionLocator INST_CogCNLSearchInvalidSearchPointException = new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchInvalidSearchPointException");
			_exceptions.Add(new Key(-2147205112, "Cognex.CogCNLSearchPattern"), INST_CogCNLSearchInvalidSearchPointException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogCNLSearchTool"), INST_CogCNLSearchInvalidSearchPointException);
			ExceptionLocator INST_CogCNLSearchNoTrainedEdgeImageException = new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchNoTrainedEdgeImageException");
			_exceptions.Add(new Key(-2147205114, "Cognex.CogCNLSearchPattern"), INST_CogCNLSearchNoTrainedEdgeImageException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogCNLSearchTool"), INST_CogCNLSearchNoTrainedEdgeImageException);
			ExceptionLocator INST_CogCNLSearchImportFromNORBELORErrorException = new ExceptionLocator("Cognex.VisionPro.CNLSearch , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCNLSearchImportFromNORBELORErrorException");
			_exceptions.Add(new Key(-2147205111, "Cognex.CogCNLSearchPattern"), INST_CogCNLSearchImportFromNORBELORErrorException);
			_exceptions.Add(new Key(-2147205111, "Cognex.CogCNLSearchTool"), INST_CogCNLSearchImportFromNORBELORErrorException);
			// CalibFix entries cover calibration, fixture and plain N-point names. Five keys share
			// one locator for each of the first two codes.
			ExceptionLocator INST_CogCalibFixNPointTooFewPointsException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixNPointTooFewPointsException");
			_exceptions.Add(new Key(-2147205120, "Cognex.CogCalibNPointToNPoint"), INST_CogCalibFixNPointTooFewPointsException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogCalibNPointToNPointTool"), INST_CogCalibFixNPointTooFewPointsException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogFixtureNPointToNPoint"), INST_CogCalibFixNPointTooFewPointsException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogFixtureNPointToNPointTool"), INST_CogCalibFixNPointTooFewPointsException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogNPointToNPoint"), INST_CogCalibFixNPointTooFewPointsException);
			ExceptionLocator INST_CogCalibFixNPointUnstableException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixNPointUnstableException");
			_exceptions.Add(new Key(-2147205119, "Cognex.CogCalibNPointToNPoint"), INST_CogCalibFixNPointUnstableException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogCalibNPointToNPointTool"), INST_CogCalibFixNPointUnstableException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogFixtureNPointToNPoint"), INST_CogCalibFixNPointUnstableException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogFixtureNPointToNPointTool"), INST_CogCalibFixNPointUnstableException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogNPointToNPoint"), INST_CogCalibFixNPointUnstableException);
			ExceptionLocator INST_CogCalibFixNotCalibratedException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixNotCalibratedException");
			// This code covers both checkerboard and N-point calibration names, but not the
			// fixture names.
			_exceptions.Add(new Key(-2147205118, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixNotCalibratedException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixNotCalibratedException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogCalibNPointToNPoint"), INST_CogCalibFixNotCalibratedException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogCalibNPointToNPointTool"), INST_CogCalibFixNotCalibratedException);
			// From here on, each code is registered only under the two checkerboard names.
			ExceptionLocator INST_CogCalibFixCannotWarpException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixCannotWarpException");
			_exceptions.Add(new Key(-2147205117, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixCannotWarpException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixCannotWarpException);
			ExceptionLocator INST_CogCalibFixBadDestRectException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixBadDestRectException");
			_exceptions.Add(new Key(-2147205116, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixBadDestRectException);
			_exceptions.Add(new Key(-2147205116, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixBadDestRectException);
			ExceptionLocator INST_CogCalibFixNoCalibrationImageException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixNoCalibrationImageException");
			_exceptions.Add(new Key(-2147205115, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixNoCalibrationImageException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixNoCalibrationImageException);
			ExceptionLocator INST_CogCalibFixNoFiducialException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixNoFiducialException");
			_exceptions.Add(new Key(-2147205114, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixNoFiducialException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixNoFiducialException);
			ExceptionLocator INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixTooFewVerticesException");
			_exceptions.Add(new Key(-2147205113, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			// A chain of reassignments starts here. Each pair of Adds uses the locator created
			// just before it, and the codes step down by one with each step.
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixCheckerboardMathUnstableException");
			_exceptions.Add(new Key(-2147205112, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixTooFewDotsException");
			_exceptions.Add(new Key(-2147205111, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205111, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixDotGridMathUnstableException");
			_exceptions.Add(new Key(-2147205110, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixNoDotSpacingMarkException");
			_exceptions.Add(new Key(-2147205109, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205109, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			// The chain continues. Every assignment drops the variable's previous locator, which
			// stays alive only through the keys that already hold it.
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixDotCorrespondenceFailedException");
			_exceptions.Add(new Key(-2147205108, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205108, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixDotFeatureAnalysisFailedException");
			_exceptions.Add(new Key(-2147205107, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205107, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixLinescanNotLinearInYException");
			_exceptions.Add(new Key(-2147205106, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205106, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixLinescanCalibrationImageRotatedException");
			_exceptions.Add(new Key(-2147205105, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205105, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			// Checkerboard entries continue down the code sequence, each with a freshly built
			// locator.
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixWarperOutOfMemoryException");
			_exceptions.Add(new Key(-2147205104, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205104, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixDataMatrixNotFoundException");
			_exceptions.Add(new Key(-2147205103, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205103, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixDataMatrixDecodeErrorException");
			_exceptions.Add(new Key(-2147205102, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205102, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			// Last step of the chain. This locator's type name is stored only under these two
			// keys.
			INST_CogCalibFixTooFewVerticesException = new ExceptionLocator("Cognex.VisionPro.CalibFix , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCalibFixDataMatrixParseErrorException");
			_exceptions.Add(new Key(-2147205101, "Cognex.CogCalibCheckerboard"), INST_CogCalibFixTooFewVerticesException);
			_exceptions.Add(new Key(-2147205101, "Cognex.CogCalibCheckerboardTool"), INST_CogCalibFixTooFewVerticesException);
			// Caliper codes are shared by eight names, covering the caliper and the find circle,
			// line and ellipse names and their tools.
			ExceptionLocator INST_CogCaliperUnknownScorerException = new ExceptionLocator("Cognex.VisionPro.Caliper , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCaliperUnknownScorerException");
			_exceptions.Add(new Key(-2147205120, "Cognex.CogCaliper"), INST_CogCaliperUnknownScorerException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogCaliperTool"), INST_CogCaliperUnknownScorerException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogFindCircle"), INST_CogCaliperUnknownScorerException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogFindCircleTool"), INST_CogCaliperUnknownScorerException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogFindLine"), INST_CogCaliperUnknownScorerException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogFindLineTool"), INST_CogCaliperUnknownScorerException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogFindEllipse"), INST_CogCaliperUnknownScorerException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogFindEllipseTool"), INST_CogCaliperUnknownScorerException);
			// Same eight names, next code down, one shared locator.
			ExceptionLocator INST_CogCaliperNoScorersException = new ExceptionLocator("Cognex.VisionPro.Caliper , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCaliperNoScorersException");
			_exceptions.Add(new Key(-2147205119, "Cognex.CogCaliper"), INST_CogCaliperNoScorersException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogCaliperTool"), INST_CogCaliperNoScorersException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogFindCircle"), INST_CogCaliperNoScorersException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogFindCircleTool"), INST_CogCaliperNoScorersException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogFindLine"), INST_CogCaliperNoScorersException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogFindLineTool"), INST_CogCaliperNoScorersException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogFindEllipse"), INST_CogCaliperNoScorersException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogFindEllipseTool"), INST_CogCaliperNoScorersException);
			ExceptionLocator INST_CogCaliperBadScorerException = new ExceptionLocator("Cognex.VisionPro.Caliper , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCaliperBadScorerException");
			_exceptions.Add(new Key(-2147205118, "Cognex.CogCaliper"), INST_CogCaliperBadScorerException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogCaliperTool"), INST_CogCaliperBadScorerException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogFindCircle"), INST_CogCaliperBadScorerException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogFindCircleTool"), INST_CogCaliperBadScorerException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogFindLine"), INST_CogCaliperBadScorerException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogFindLineTool"), INST_CogCaliperBadScorerException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogFindEllipse"), INST_CogCaliperBadScorerException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogFindEllipseTool"), INST_CogCaliperBadScorerException);
			// The image-too-small code is set for all eight caliper-family names.
			ExceptionLocator INST_CogCaliperImageTooSmallException = new ExceptionLocator("Cognex.VisionPro.Caliper , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogCaliperImageTooSmallException");
			_exceptions.Add(new Key(-2147205117, "Cognex.CogCaliper"), INST_CogCaliperImageTooSmallException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogCaliperTool"), INST_CogCaliperImageTooSmallException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogFindCircle"), INST_CogCaliperImageTooSmallException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogFindCircleTool"), INST_CogCaliperImageTooSmallException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogFindLine"), INST_CogCaliperImageTooSmallException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogFindLineTool"), INST_CogCaliperImageTooSmallException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogFindEllipse"), INST_CogCaliperImageTooSmallException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogFindEllipseTool"), INST_CogCaliperImageTooSmallException);
			// This code is used under the three per-result names. The same code appears later for
			// image-processing names, and the names keep those entries separate.
			ExceptionLocator INST_CogFindEdgeNotFoundException = new ExceptionLocator("Cognex.VisionPro.Caliper , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogFindEdgeNotFoundException");
			_exceptions.Add(new Key(-2147204864, "Cognex.CogFindCircleResult"), INST_CogFindEdgeNotFoundException);
			_exceptions.Add(new Key(-2147204864, "Cognex.CogFindLineResult"), INST_CogFindEdgeNotFoundException);
			_exceptions.Add(new Key(-2147204864, "Cognex.CogFindEllipseResult"), INST_CogFindEdgeNotFoundException);
			// Six keys: the Results and Result names are different strings, so each needs its own
			// Add.
			ExceptionLocator INST_CogFindShapeNotFoundException = new ExceptionLocator("Cognex.VisionPro.Caliper , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogFindShapeNotFoundException");
			_exceptions.Add(new Key(-2147204863, "Cognex.CogFindCircleResults"), INST_CogFindShapeNotFoundException);
			_exceptions.Add(new Key(-2147204863, "Cognex.CogFindLineResults"), INST_CogFindShapeNotFoundException);
			_exceptions.Add(new Key(-2147204863, "Cognex.CogFindEllipseResults"), INST_CogFindShapeNotFoundException);
			_exceptions.Add(new Key(-2147204863, "Cognex.CogFindCircleResult"), INST_CogFindShapeNotFoundException);
			_exceptions.Add(new Key(-2147204863, "Cognex.CogFindLineResult"), INST_CogFindShapeNotFoundException);
			_exceptions.Add(new Key(-2147204863, "Cognex.CogFindEllipseResult"), INST_CogFindShapeNotFoundException);
			// The all-calipers-failed code applies to the find names and their tools, not to the
			// plain caliper names.
			ExceptionLocator INST_CogFindAllCalipersFailedException = new ExceptionLocator("Cognex.VisionPro.Caliper , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogFindAllCalipersFailedException");
			_exceptions.Add(new Key(-2147204862, "Cognex.CogFindCircle"), INST_CogFindAllCalipersFailedException);
			_exceptions.Add(new Key(-2147204862, "Cognex.CogFindCircleTool"), INST_CogFindAllCalipersFailedException);
			_exceptions.Add(new Key(-2147204862, "Cognex.CogFindLine"), INST_CogFindAllCalipersFailedException);
			_exceptions.Add(new Key(-2147204862, "Cognex.CogFindLineTool"), INST_CogFindAllCalipersFailedException);
			_exceptions.Add(new Key(-2147204862, "Cognex.CogFindEllipse"), INST_CogFindAllCalipersFailedException);
			_exceptions.Add(new Key(-2147204862, "Cognex.CogFindEllipseTool"), INST_CogFindAllCalipersFailedException);
			// Same six find names with the next code down.
			ExceptionLocator INST_CogFindInvalidExpectedShapeException = new ExceptionLocator("Cognex.VisionPro.Caliper , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogFindInvalidExpectedShapeException");
			_exceptions.Add(new Key(-2147204861, "Cognex.CogFindCircle"), INST_CogFindInvalidExpectedShapeException);
			_exceptions.Add(new Key(-2147204861, "Cognex.CogFindCircleTool"), INST_CogFindInvalidExpectedShapeException);
			_exceptions.Add(new Key(-2147204861, "Cognex.CogFindLine"), INST_CogFindInvalidExpectedShapeException);
			_exceptions.Add(new Key(-2147204861, "Cognex.CogFindLineTool"), INST_CogFindInvalidExpectedShapeException);
			_exceptions.Add(new Key(-2147204861, "Cognex.CogFindEllipse"), INST_CogFindInvalidExpectedShapeException);
			_exceptions.Add(new Key(-2147204861, "Cognex.CogFindEllipseTool"), INST_CogFindInvalidExpectedShapeException);
			// The Dimensioning assembly contributes a single key, so the locator is built inline.
			_exceptions.Add(new Key(-2147205120, "Cognex.CogCreateCircleTool"), new ExceptionLocator("Cognex.VisionPro.Dimensioning , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogDimensioningCircleWouldBeEllipseException"));
			// Five names, including the per-format image file names, share this locator.
			ExceptionLocator INST_CogImageFileMultipleImagesNotSupportedException = new ExceptionLocator("Cognex.VisionPro.ImageFile , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogImageFileMultipleImagesNotSupportedException");
			_exceptions.Add(new Key(-2147205120, "Cognex.CogImageFile"), INST_CogImageFileMultipleImagesNotSupportedException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogImageFileTool"), INST_CogImageFileMultipleImagesNotSupportedException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogImageFileBMP"), INST_CogImageFileMultipleImagesNotSupportedException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogImageFilePNG"), INST_CogImageFileMultipleImagesNotSupportedException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogImageFileJPEG"), INST_CogImageFileMultipleImagesNotSupportedException);
			ExceptionLocator INST_CogImageFileUnknownImageFileExtensionException = new ExceptionLocator("Cognex.VisionPro.ImageFile , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogImageFileUnknownImageFileExtensionException");
			// Only the generic image file and tool names get this code.
			_exceptions.Add(new Key(-2147205119, "Cognex.CogImageFile"), INST_CogImageFileUnknownImageFileExtensionException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogImageFileTool"), INST_CogImageFileUnknownImageFileExtensionException);
			// A type-based locator in the middle of name-based ones. Both forms can be mixed
			// freely, because GetExceptionForHR reaches the type only through exType.
			_exceptions.Add(new Key(-2147205118, "Cognex.CogImageFileTool"), new ExceptionLocator(typeof(Cognex.VisionPro.Exceptions.CogNoFileOpenException)));
			// Six two-image names share the no-overlap code.
			ExceptionLocator INST_CogIPNoRegionOverlapException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPNoRegionOverlapException");
			_exceptions.Add(new Key(-2147204864, "Cognex.CogIPTwoImageAdd"), INST_CogIPNoRegionOverlapException);
			_exceptions.Add(new Key(-2147204864, "Cognex.CogIPTwoImageAddTool"), INST_CogIPNoRegionOverlapException);
			_exceptions.Add(new Key(-2147204864, "Cognex.CogIPTwoImageMinMax"), INST_CogIPNoRegionOverlapException);
			_exceptions.Add(new Key(-2147204864, "Cognex.CogIPTwoImageMinMaxTool"), INST_CogIPNoRegionOverlapException);
			_exceptions.Add(new Key(-2147204864, "Cognex.CogIPTwoImageSubtract"), INST_CogIPNoRegionOverlapException);
			_exceptions.Add(new Key(-2147204864, "Cognex.CogIPTwoImageSubtractTool"), INST_CogIPNoRegionOverlapException);
			// Polar unwrap codes run in sequence, each with its own locator shared by the plain
			// and tool names.
			ExceptionLocator INST_CogIPPolarUnwrapSamplingXOverflowException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPPolarUnwrapSamplingXOverflowException");
			_exceptions.Add(new Key(-2147204863, "Cognex.CogPolarUnwrap"), INST_CogIPPolarUnwrapSamplingXOverflowException);
			_exceptions.Add(new Key(-2147204863, "Cognex.CogPolarUnwrapTool"), INST_CogIPPolarUnwrapSamplingXOverflowException);
			ExceptionLocator INST_CogIPPolarUnwrapSamplingYOverflowException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPPolarUnwrapSamplingYOverflowException");
			_exceptions.Add(new Key(-2147204862, "Cognex.CogPolarUnwrap"), INST_CogIPPolarUnwrapSamplingYOverflowException);
			_exceptions.Add(new Key(-2147204862, "Cognex.CogPolarUnwrapTool"), INST_CogIPPolarUnwrapSamplingYOverflowException);
			ExceptionLocator INST_CogIPPolarUnwrapNullRegionException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPPolarUnwrapNullRegionException");
			_exceptions.Add(new Key(-2147204861, "Cognex.CogPolarUnwrap"), INST_CogIPPolarUnwrapNullRegionException);
			_exceptions.Add(new Key(-2147204861, "Cognex.CogPolarUnwrapTool"), INST_CogIPPolarUnwrapNullRegionException);
			ExceptionLocator INST_CogIPPolarUnwrapInvalidRegionException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPPolarUnwrapInvalidRegionException");
			_exceptions.Add(new Key(-2147204860, "Cognex.CogPolarUnwrap"), INST_CogIPPolarUnwrapInvalidRegionException);
			_exceptions.Add(new Key(-2147204860, "Cognex.CogPolarUnwrapTool"), INST_CogIPPolarUnwrapInvalidRegionException);
			ExceptionLocator INST_CogIPPolarUnwrapInvalidMapPointException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPPolarUnwrapInvalidMapPointException");
			_exceptions.Add(new Key(-2147204859, "Cognex.CogPolarUnwrap"), INST_CogIPPolarUnwrapInvalidMapPointException);
			_exceptions.Add(new Key(-2147204859, "Cognex.CogPolarUnwrapTool"), INST_CogIPPolarUnwrapInvalidMapPointException);
			ExceptionLocator INST_CogIPPolarUnwrapRegionClippedException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPPolarUnwrapRegionClippedException");
			_exceptions.Add(new Key(-2147204858, "Cognex.CogPolarUnwrap"), INST_CogIPPolarUnwrapRegionClippedException);
			_exceptions.Add(new Key(-2147204858, "Cognex.CogPolarUnwrapTool"), INST_CogIPPolarUnwrapRegionClippedException);
			// Affine transform codes start a new range, with two names per code.
			ExceptionLocator INST_CogIPAffineTransformZeroSizeException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPAffineTransformZeroSizeException");
			_exceptions.Add(new Key(-2147204608, "Cognex.CogAffineTransform"), INST_CogIPAffineTransformZeroSizeException);
			_exceptions.Add(new Key(-2147204608, "Cognex.CogAffineTransformTool"), INST_CogIPAffineTransformZeroSizeException);
			ExceptionLocator INST_CogIPAffineTransformOverSizeException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPAffineTransformOverSizeException");
			_exceptions.Add(new Key(-2147204607, "Cognex.CogAffineTransform"), INST_CogIPAffineTransformOverSizeException);
			_exceptions.Add(new Key(-2147204607, "Cognex.CogAffineTransformTool"), INST_CogIPAffineTransformOverSizeException);
			// The image average entries continue the polar unwrap range of codes, under other
			// names.
			ExceptionLocator INST_CogIPNoDataAvailableToProcessException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPNoDataAvailableToProcessException");
			_exceptions.Add(new Key(-2147204857, "Cognex.CogImageAverage"), INST_CogIPNoDataAvailableToProcessException);
			_exceptions.Add(new Key(-2147204857, "Cognex.CogImageAverageTool"), INST_CogIPNoDataAvailableToProcessException);
			ExceptionLocator INST_CogIPRegionSizeMismatchException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPRegionSizeMismatchException");
			_exceptions.Add(new Key(-2147204856, "Cognex.CogImageAverage"), INST_CogIPRegionSizeMismatchException);
			_exceptions.Add(new Key(-2147204856, "Cognex.CogImageAverageTool"), INST_CogIPRegionSizeMismatchException);
			// CogIPOneImageTool reuses the code first registered for the Fit names. Only the name
			// decides which exception comes back.
			ExceptionLocator INST_CogIPMissingPixelInvalidDirectionException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPMissingPixelInvalidDirectionException");
			_exceptions.Add(new Key(-2147204352, "Cognex.CogIPOneImageTool"), INST_CogIPMissingPixelInvalidDirectionException);
			ExceptionLocator INST_CogIPMissingPixelInvalidValueComputationException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPMissingPixelInvalidValueComputationException");
			_exceptions.Add(new Key(-2147204351, "Cognex.CogIPOneImageTool"), INST_CogIPMissingPixelInvalidValueComputationException);
			ExceptionLocator INST_CogIPMissingPixelInvalidGlobalValueModeException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPMissingPixelInvalidGlobalValueModeException");
			_exceptions.Add(new Key(-2147204350, "Cognex.CogIPOneImageTool"), INST_CogIPMissingPixelInvalidGlobalValueModeException);
			ExceptionLocator INST_CogIPMissingPixelInvalidSmoothingException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPMissingPixelInvalidSmoothingException");
			_exceptions.Add(new Key(-2147204349, "Cognex.CogIPOneImageTool"), INST_CogIPMissingPixelInvalidSmoothingException);
			ExceptionLocator INST_CogIPMissingPixelFixedGlobalValueOutsideDstRangeException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPMissingPixelFixedGlobalValueOutsideDstRangeException");
			_exceptions.Add(new Key(-2147204348, "Cognex.CogIPOneImageTool"), INST_CogIPMissingPixelFixedGlobalValueOutsideDstRangeException);
			ExceptionLocator INST_CogIPMissingPixelBoundDestRangeImageException = new ExceptionLocator("Cognex.VisionPro.ImageProcessing , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogIPMissingPixelBoundDestRangeImageException");
			_exceptions.Add(new Key(-2147204347, "Cognex.CogIPOneImageTool"), INST_CogIPMissingPixelBoundDestRangeImageException);
			// OC font codes are shared by five names, including the edit helper, models and OCV
			// pattern names.
			ExceptionLocator INST_CogOCFontNotCompiledException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCFontNotCompiledException");
			_exceptions.Add(new Key(-2147205119, "Cognex.CogOCFont"), INST_CogOCFontNotCompiledException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogOCFontEditHelper"), INST_CogOCFontNotCompiledException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogOCFontModel"), INST_CogOCFontNotCompiledException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogOCFontModels"), INST_CogOCFontNotCompiledException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogOCVPattern"), INST_CogOCFontNotCompiledException);
			ExceptionLocator INST_CogOCFontDuplicateNameInstanceException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCFontDuplicateNameInstanceException");
			_exceptions.Add(new Key(-2147205118, "Cognex.CogOCFont"), INST_CogOCFontDuplicateNameInstanceException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogOCFontEditHelper"), INST_CogOCFontDuplicateNameInstanceException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogOCFontModel"), INST_CogOCFontDuplicateNameInstanceException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogOCFontModels"), INST_CogOCFontDuplicateNameInstanceException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogOCVPattern"), INST_CogOCFontDuplicateNameInstanceException);
			ExceptionLocator INST_CogOCFontNoModelsException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCFontNoModelsException");
			_exceptions.Add(new Key(-2147205117, "Cognex.CogOCFont"), INST_CogOCFontNoModelsException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogOCFontEditHelper"), INST_CogOCFontNoModelsException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogOCFontModel"), INST_CogOCFontNoModelsException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogOCFontModels"), INST_CogOCFontNoModelsException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogOCVPattern"), INST_CogOCFontNoModelsException);
			ExceptionLocator INST_CogOCFontNoModelImageException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCFontNoModelImageException");
			_exceptions.Add(new Key(-2147205116, "Cognex.CogOCFont"), INST_CogOCFontNoModelImageException);
			_exceptions.Add(new Key(-2147205116, "Cognex.CogOCFontEditHelper"), INST_CogOCFontNoModelImageException);
			_exceptions.Add(new Key(-2147205116, "Cognex.CogOCFontModel"), INST_CogOCFontNoModelImageException);
			_exceptions.Add(new Key(-2147205116, "Cognex.CogOCFontModels"), INST_CogOCFontNoModelImageException);
			_exceptions.Add(new Key(-2147205116, "Cognex.CogOCVPattern"), INST_CogOCFontNoModelImageException);
			ExceptionLocator INST_CogOCFontNORBELORArchiveErrorException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCFontNORBELORArchiveErrorException");
			_exceptions.Add(new Key(-2147205115, "Cognex.CogOCFont"), INST_CogOCFontNORBELORArchiveErrorException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogOCFontEditHelper"), INST_CogOCFontNORBELORArchiveErrorException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogOCFontModel"), INST_CogOCFontNORBELORArchiveErrorException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogOCFontModels"), INST_CogOCFontNORBELORArchiveErrorException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogOCVPattern"), INST_CogOCFontNORBELORArchiveErrorException);
			ExceptionLocator INST_CogOCFontModelImageTooSmallException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCFontModelImageTooSmallException");
			_exceptions.Add(new Key(-2147205114, "Cognex.CogOCFont"), INST_CogOCFontModelImageTooSmallException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogOCFontEditHelper"), INST_CogOCFontModelImageTooSmallException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogOCFontModel"), INST_CogOCFontModelImageTooSmallException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogOCFontModels"), INST_CogOCFontModelImageTooSmallException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogOCVPattern"), INST_CogOCFontModelImageTooSmallException);
			// OCV codes pair the pattern name with the tool name.
			ExceptionLocator INST_CogOCVNoFontException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCVNoFontException");
			_exceptions.Add(new Key(-2147204863, "Cognex.CogOCVPattern"), INST_CogOCVNoFontException);
			_exceptions.Add(new Key(-2147204863, "Cognex.CogOCVTool"), INST_CogOCVNoFontException);
			ExceptionLocator INST_CogOCVNoCharacterPositionsException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCVNoCharacterPositionsException");
			_exceptions.Add(new Key(-2147204862, "Cognex.CogOCVPattern"), INST_CogOCVNoCharacterPositionsException);
			_exceptions.Add(new Key(-2147204862, "Cognex.CogOCVTool"), INST_CogOCVNoCharacterPositionsException);
			ExceptionLocator INST_CogOCVInvalidFontModelException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCVInvalidFontModelException");
			_exceptions.Add(new Key(-2147204861, "Cognex.CogOCVPattern"), INST_CogOCVInvalidFontModelException);
			_exceptions.Add(new Key(-2147204861, "Cognex.CogOCVTool"), INST_CogOCVInvalidFontModelException);
			ExceptionLocator INST_CogOCVNoFontModelFoundException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCVNoFontModelFoundException");
			// This code is keyed by the result and tool names, not by the pattern name.
			_exceptions.Add(new Key(-2147204860, "Cognex.CogOCVResult"), INST_CogOCVNoFontModelFoundException);
			_exceptions.Add(new Key(-2147204860, "Cognex.CogOCVTool"), INST_CogOCVNoFontModelFoundException);
			ExceptionLocator INST_CogOCVNoFontModelsException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCVNoFontModelsException");
			_exceptions.Add(new Key(-2147204859, "Cognex.CogOCVPattern"), INST_CogOCVNoFontModelsException);
			_exceptions.Add(new Key(-2147204859, "Cognex.CogOCVTool"), INST_CogOCVNoFontModelsException);
			ExceptionLocator INST_CogOCVInvalidPatternPositionException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCVInvalidPatternPositionException");
			_exceptions.Add(new Key(-2147204858, "Cognex.CogOCVPattern"), INST_CogOCVInvalidPatternPositionException);
			_exceptions.Add(new Key(-2147204858, "Cognex.CogOCVTool"), INST_CogOCVInvalidPatternPositionException);
			ExceptionLocator INST_CogOCVNoNormalModelsException = new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCVNoNormalModelsException");
			_exceptions.Add(new Key(-2147204857, "Cognex.CogOCVPattern"), INST_CogOCVNoNormalModelsException);
			_exceptions.Add(new Key(-2147204857, "Cognex.CogOCVTool"), INST_CogOCVNoNormalModelsException);
			// Arranger codes each get an inline locator for a single key.
			_exceptions.Add(new Key(-2147204607, "Cognex.CogOCArranger"), new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCArrangerNoCharacterPositionsException"));
			_exceptions.Add(new Key(-2147204606, "Cognex.CogOCArranger"), new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCArrangerInvalidFontModelException"));
			_exceptions.Add(new Key(-2147204605, "Cognex.CogOCArranger"), new ExceptionLocator("Cognex.VisionPro.OC , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogOCArrangerNoFontException"));
			// PMAlign entries mostly pair a pattern name with a tool name.
			ExceptionLocator INST_CogPMAlignCanNotTrainException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignCanNotTrainException");
			_exceptions.Add(new Key(-2147205120, "Cognex.CogPMAlignPattern"), INST_CogPMAlignCanNotTrainException);
			_exceptions.Add(new Key(-2147205120, "Cognex.CogPMAlignTool"), INST_CogPMAlignCanNotTrainException);
			ExceptionLocator INST_CogPMAlignPatMaxNotTrainedException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignPatMaxNotTrainedException");
			_exceptions.Add(new Key(-2147205119, "Cognex.CogPMAlignPattern"), INST_CogPMAlignPatMaxNotTrainedException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogPMAlignTool"), INST_CogPMAlignPatMaxNotTrainedException);
			ExceptionLocator INST_CogPMAlignPatQuickNotTrainedException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignPatQuickNotTrainedException");
			_exceptions.Add(new Key(-2147205118, "Cognex.CogPMAlignPattern"), INST_CogPMAlignPatQuickNotTrainedException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogPMAlignTool"), INST_CogPMAlignPatQuickNotTrainedException);
			ExceptionLocator INST_CogPMAlignInvalidPCPException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignInvalidPCPException");
			_exceptions.Add(new Key(-2147205117, "Cognex.CogPMAlignPattern"), INST_CogPMAlignInvalidPCPException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogPMAlignTool"), INST_CogPMAlignInvalidPCPException);
			ExceptionLocator INST_CogPMAlignImportFromNORBELORErrorException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignImportFromNORBELORErrorException");
			_exceptions.Add(new Key(-2147205116, "Cognex.CogPMAlignPattern"), INST_CogPMAlignImportFromNORBELORErrorException);
			_exceptions.Add(new Key(-2147205116, "Cognex.CogPMAlignTool"), INST_CogPMAlignImportFromNORBELORErrorException);
			ExceptionLocator INST_CogPMAlignSaveMatchInfoErrorException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignSaveMatchInfoErrorException");
			// Registered under the tool name only.
			_exceptions.Add(new Key(-2147205115, "Cognex.CogPMAlignTool"), INST_CogPMAlignSaveMatchInfoErrorException);
			ExceptionLocator INST_CogPMAlignNoShapeModelsException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignNoShapeModelsException");
			_exceptions.Add(new Key(-2147205114, "Cognex.CogPMAlignPattern"), INST_CogPMAlignNoShapeModelsException);
			_exceptions.Add(new Key(-2147205114, "Cognex.CogPMAlignTool"), INST_CogPMAlignNoShapeModelsException);
			ExceptionLocator INST_CogPMAlignBadWeightsException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignBadWeightsException");
			_exceptions.Add(new Key(-2147205113, "Cognex.CogPMAlignPattern"), INST_CogPMAlignBadWeightsException);
			_exceptions.Add(new Key(-2147205113, "Cognex.CogPMAlignTool"), INST_CogPMAlignBadWeightsException);
			ExceptionLocator INST_CogPMAlignModelTooLargeException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignModelTooLargeException");
			_exceptions.Add(new Key(-2147205112, "Cognex.CogPMAlignPattern"), INST_CogPMAlignModelTooLargeException);
			_exceptions.Add(new Key(-2147205112, "Cognex.CogPMAlignTool"), INST_CogPMAlignModelTooLargeException);
			ExceptionLocator INST_CogPMAlignUndefinedPolarityException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignUndefinedPolarityException");
			_exceptions.Add(new Key(-2147205111, "Cognex.CogPMAlignPattern"), INST_CogPMAlignUndefinedPolarityException);
			_exceptions.Add(new Key(-2147205111, "Cognex.CogPMAlignTool"), INST_CogPMAlignUndefinedPolarityException);
			ExceptionLocator INST_CogPMAlignWrongTrainModeException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignWrongTrainModeException");
			_exceptions.Add(new Key(-2147205110, "Cognex.CogPMAlignPattern"), INST_CogPMAlignWrongTrainModeException);
			_exceptions.Add(new Key(-2147205110, "Cognex.CogPMAlignTool"), INST_CogPMAlignWrongTrainModeException);
			ExceptionLocator INST_CogPMAlignPatFlexNotTrainedException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignPatFlexNotTrainedException");
			_exceptions.Add(new Key(-2147205109, "Cognex.CogPMAlignPattern"), INST_CogPMAlignPatFlexNotTrainedException);
			_exceptions.Add(new Key(-2147205109, "Cognex.CogPMAlignTool"), INST_CogPMAlignPatFlexNotTrainedException);
			// Inline locator for a single tool-only key.
			_exceptions.Add(new Key(-2147205108, "Cognex.CogPMAlignTool"), new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignSaveDeformationInfoErrorException"));
			ExceptionLocator INST_CogPMAlignInvalidOutsideRegionThresholdException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignInvalidOutsideRegionThresholdException");
			_exceptions.Add(new Key(-2147205107, "Cognex.CogPMAlignPattern"), INST_CogPMAlignInvalidOutsideRegionThresholdException);
			_exceptions.Add(new Key(-2147205107, "Cognex.CogPMAlignTool"), INST_CogPMAlignInvalidOutsideRegionThresholdException);
			ExceptionLocator INST_CogPMAlignPatMaxPerspectiveNotTrainedException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignPatMaxPerspectiveNotTrainedException");
			_exceptions.Add(new Key(-2147205106, "Cognex.CogPMAlignPattern"), INST_CogPMAlignPatMaxPerspectiveNotTrainedException);
			_exceptions.Add(new Key(-2147205106, "Cognex.CogPMAlignTool"), INST_CogPMAlignPatMaxPerspectiveNotTrainedException);
			// Three names, including the result name, share one locator.
			ExceptionLocator INST_CogPMAlignInvalidAlgorithmForPatFlexXFormException = new ExceptionLocator("Cognex.VisionPro.PMAlign , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPMAlignInvalidAlgorithmForPatFlexXFormException");
			_exceptions.Add(new Key(-2147205105, "Cognex.CogPMAlignPattern"), INST_CogPMAlignInvalidAlgorithmForPatFlexXFormException);
			_exceptions.Add(new Key(-2147205105, "Cognex.CogPMAlignResult"), INST_CogPMAlignInvalidAlgorithmForPatFlexXFormException);
			_exceptions.Add(new Key(-2147205105, "Cognex.CogPMAlignTool"), INST_CogPMAlignInvalidAlgorithmForPatFlexXFormException);
			// PatInspect starts with a result-only key, then pattern and tool pairs.
			_exceptions.Add(new Key(-2147205120, "Cognex.CogPatInspectResult"), new ExceptionLocator("Cognex.VisionPro.PatInspect , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPatInspectCorrelationScoreNotComputedException"));
			ExceptionLocator INST_CogPatInspectNormalizationFailedException = new ExceptionLocator("Cognex.VisionPro.PatInspect , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPatInspectNormalizationFailedException");
			_exceptions.Add(new Key(-2147205119, "Cognex.CogPatInspectPattern"), INST_CogPatInspectNormalizationFailedException);
			_exceptions.Add(new Key(-2147205119, "Cognex.CogPatInspectTool"), INST_CogPatInspectNormalizationFailedException);
			ExceptionLocator INST_CogPatInspectImageTooSmallException = new ExceptionLocator("Cognex.VisionPro.PatInspect , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogPatInspectImageTooSmallException");
			_exceptions.Add(new Key(-2147205118, "Cognex.CogPatInspectPattern"), INST_CogPatInspectImageTooSmallException);
			_exceptions.Add(new Key(-2147205118, "Cognex.CogPatInspectTool"), INST_CogPatInspectImageTooSmallException);
			// Display entries come from the display controls assembly, mostly under a single
			// display name.
			ExceptionLocator INST_CogDisplayZoomOutOfRangeException = new ExceptionLocator("Cognex.VisionPro.Display.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogDisplayZoomOutOfRangeException");
			_exceptions.Add(new Key(-2147205120, "Cognex.CogDisplay"), INST_CogDisplayZoomOutOfRangeException);
			ExceptionLocator INST_CogDisplayNoSlaveFifosException = new ExceptionLocator("Cognex.VisionPro.Display.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogDisplayNoSlaveFifosException");
			_exceptions.Add(new Key(-2147205119, "Cognex.CogDisplay"), INST_CogDisplayNoSlaveFifosException);
			ExceptionLocator INST_CogDisplayNoAutoFifoSharingException = new ExceptionLocator("Cognex.VisionPro.Display.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogDisplayNoAutoFifoSharingException");
			_exceptions.Add(new Key(-2147205118, "Cognex.CogDisplay"), INST_CogDisplayNoAutoFifoSharingException);
			// The invalid-child-space code also covers the graphic map info name.
			ExceptionLocator INST_CogDisplayInvalidChildSpaceException = new ExceptionLocator("Cognex.VisionPro.Display.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogDisplayInvalidChildSpaceException");
			_exceptions.Add(new Key(-2147205117, "Cognex.CogDisplay"), INST_CogDisplayInvalidChildSpaceException);
			_exceptions.Add(new Key(-2147205117, "Cognex.CogGraphicMapInfo"), INST_CogDisplayInvalidChildSpaceException);
			ExceptionLocator INST_CogDisplayStartStopNotReEntrantException = new ExceptionLocator("Cognex.VisionPro.Display.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogDisplayStartStopNotReEntrantException");
			_exceptions.Add(new Key(-2147205116, "Cognex.CogDisplay"), INST_CogDisplayStartStopNotReEntrantException);
			// The unknown-group code covers the display name and the two graphics container names.
			ExceptionLocator INST_CogDisplayUnknownGroupNameException = new ExceptionLocator("Cognex.VisionPro.Display.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogDisplayUnknownGroupNameException");
			_exceptions.Add(new Key(-2147205115, "Cognex.CogDisplay"), INST_CogDisplayUnknownGroupNameException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogStaticGraphicsContainer"), INST_CogDisplayUnknownGroupNameException);
			_exceptions.Add(new Key(-2147205115, "Cognex.CogInteractiveGraphicsContainer"), INST_CogDisplayUnknownGroupNameException);
			// Last entry in the table. New entries can go here, as long as each (code, name) pair
			// stays unique, since a repeated pair makes Add throw during static construction.
			ExceptionLocator INST_CogDisplayInvalidColormapException = new ExceptionLocator("Cognex.VisionPro.Display.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "Cognex.VisionPro.Exceptions.CogDisplayInvalidColormapException");
			_exceptions.Add(new Key(-2147205114, "Cognex.CogDisplay"), INST_CogDisplayInvalidColormapException);
		} //end initHashTables
	} //end class ExceptionLocator
} //end namespace
