/*
 * Wraps a natively allocated field-calibration result in disposable managed objects, and offers
 * helpers that filter parallel lists of calibration features by subobject id. CogFieldCalibrate
 * holds a CogFieldCalibrateResult and forwards IsCalibrated and Reset to it. The result object
 * owns a native pointer that it assigns, resets, destructs and frees through Module1 calls, and it
 * turns any status with the sign bit set into a CogFieldCalibrateCvtException. The properties and
 * Reset methods of both classes check a disposed flag first and throw ObjectDisposedException once
 * disposal has run. The ModuleLoading namespace keeps a process-wide stack of shutdown handlers,
 * run on domain unload or process exit, plus exception types that report a load failure together
 * with any later failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro3D;

namespace Cognex.FieldCalibration.Core
{
	/// <summary>Performs field calibration.</summary>
	public class CogFieldCalibrate : IDisposable
	{
		/// <summary>
		/// Set by ReleaseResources; after that, Result, IsCalibrated and Reset throw
		/// ObjectDisposedException.
		/// </summary>
		private bool mIsDisposed;

		private CogFieldCalibrateResult mCogResult;

		/// <summary>
		/// Throws ArgumentNullException for a null rhs. When rhs holds a null result, the new
		/// instance keeps null rather than creating an empty result.
		/// </summary>
		public CogFieldCalibrate(CogFieldCalibrate rhs)
		{
			mIsDisposed = false;
			mCogResult = null;
			if (rhs == null)
			{
				throw new ArgumentNullException("rhs");
			}
			CogFieldCalibrateResult val = rhs.mCogResult;
			if (val != null)
			{
				// Builds a new wrapper from the source's result instead of sharing the reference,
				// so the two calibrators hold different CogFieldCalibrateResult objects.
				mCogResult = new CogFieldCalibrateResult(val);
			}
		}

		/// <summary>
		/// The given result is passed to a new wrapper; the object itself is not stored.
		/// </summary>
		public CogFieldCalibrate(CogFieldCalibrateResult cogResult)
		{
			mIsDisposed = false;
			mCogResult = null;
			mCogResult = new CogFieldCalibrateResult(cogResult);
		}

		public CogFieldCalibrate()
		{
			mIsDisposed = false;
			mCogResult = null;
			mCogResult = new CogFieldCalibrateResult();
		}

		/// <summary>
		/// Only drops the reference to the result; the result object's own disposal is not
		/// triggered here.
		/// </summary>
		private void OnFinalize()
		{
			ReleaseResources();
		}

		/// <summary>
		/// Can be called more than once: the flag is set unconditionally, so later calls only leave
		/// the reference null.
		/// </summary>
		private void ReleaseResources()
		{
			if (!mIsDisposed)
			{
				mCogResult = null;
			}
			mIsDisposed = true;
		}

		public CogFieldCalibrateResult Result
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("");
				}
				return mCogResult;
			}
			// The setter stores the given instance by reference, unlike the constructors. It
			// rejects null before checking disposal, so passing null on a disposed object reports
			// ArgumentNullException.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("");
				}
				mCogResult = value;
			}
		}

		public bool IsCalibrated
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("");
				}
				return mCogResult.IsComputed;
			}
		}

		public void Reset()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("");
			}
			// Delegates to the result's Reset, which resets the native data and clears its GUID
			// and timestamp.
			mCogResult.Reset();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool fDisposing)
		{
			ReleaseResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>Contains the results of field calibration.</summary>
	public partial class CogFieldCalibrateResult : IDisposable
	{
		private bool mIsDisposed;

		/// <summary>
		/// Native result owned by this wrapper; ReleaseResult destructs it, frees it through
		/// Module1.delete, and then sets it to null.
		/// </summary>
		private unsafe c3cal_fieldCalibSensorXZMotionYResult* mResult;

		/// <summary>
		/// GUID and timestamp of the stored calibration: Set writes them, and Reset clears them to
		/// Guid.Empty and DateTime.MinValue.
		/// </summary>
		private Guid mGUID;

		private DateTime mTimeUTC;

		private void OnFinalize()
		{
			ReleaseResult();
		}

		private unsafe void ReleaseResult()
		{
			if (!mIsDisposed)
			{
				// The native object is destructed before its storage is freed. A failing destruct
				// throws before the delete, which leaves mResult set and mIsDisposed false.
				c3cal_fieldCalibSensorXZMotionYResult* result = mResult;
				if (result != null)
				{
					int num = Module1.c3cal_fieldCalibSensorXZMotionYResult_destruct(result);
					// Native calls return an int status whose sign bit marks failure. For example,
					// -1 throws, while 0 or any positive value passes.
					if ((num & int.MinValue) != 0)
					{
						throw new CogFieldCalibrateCvtException(num);
					}
					Module1.delete(mResult, 320ul);
					mResult = null;
				}
			}
			mIsDisposed = true;
		}

		internal unsafe c3cal_fieldCalibSensorXZMotionYResult* Result
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("");
				}
				return mResult;
			}
		}

		public Guid GUID
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("");
				}
				return mGUID;
			}
		}

		public DateTime TimeUTC
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("");
				}
				return mTimeUTC;
			}
		}

		/// <summary>
		/// The trace line is written before the disposed check, so a disposed object still logs.
		/// The GUID and time are stored only after the native assign succeeds, so a failed call
		/// keeps the previous identity.
		/// </summary>
		internal unsafe void Set(c3cal_fieldCalibSensorXZMotionYResult* result, Guid guid, DateTime timeUTC)
		{
			Trace.WriteLine("Setting calibration result w/ GUID " + guid.ToString() + ", TimeUTC " + timeUTC.ToString());
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("");
			}
			int num = Module1.c3cal_fieldCalibSensorXZMotionYResult_assign(mResult, result);
			if ((num & int.MinValue) != 0)
			{
				throw new CogFieldCalibrateCvtException(num);
			}
			mGUID = guid;
			// The time is stored as given, keeping its full precision and kind.
			mTimeUTC = timeUTC;
		}

		public unsafe void Reset()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("");
			}
			int num = Module1.c3cal_fieldCalibSensorXZMotionYResult_reset(mResult);
			if ((num & int.MinValue) != 0)
			{
				throw new CogFieldCalibrateCvtException(num);
			}
			// Cleared only after the native reset has succeeded.
			mGUID = Guid.Empty;
			mTimeUTC = DateTime.MinValue;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool fDisposing)
		{
			ReleaseResult();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>Defines a number of convenient utility functions for use with field calibration.</summary>
	public static partial class CogFieldCalibrateUtilities
	{
		internal unsafe static CogImage16Grey MakeVproGrey16(NorbelorImage* norbelorImage, ICogImage referenceImage)
		{
			return Module1.MakeVproGrey16(norbelorImage, referenceImage);
		}

		/// <summary>
		/// Keeps only subobjects whose id is in inSubobjectsIds and removes each other index from
		/// all three lists. The lists are treated as parallel, so they need equal lengths. An empty
		/// subobjectIds returns at once.
		/// </summary>
		public static void RemoveSpecifiedSubobjectsByInclusion(List<int> subobjectIds, List<List<List<double>>> phys3DFeatures, List<List<List<double>>> model3DFeatures, List<int> inSubobjectsIds)
		{
			Trace.WriteLine("Removing subobjects by inclusion list...");
			while (subobjectIds.Count > 0)
			{
				// Each pass rescans from index 0 and removes the first id missing from the
				// inclusion list; the method returns when a scan reaches the end. Example: ids
				// [1,2,3] with keep [2]: pass one removes 1, pass two skips 2 and removes 3, and
				// pass three reaches the end with [2].
				int num = 0;
				while (inSubobjectsIds.Contains(subobjectIds[num]))
				{
					num++;
					if (num >= subobjectIds.Count)
					{
						return;
					}
				}
				Trace.WriteLine("\tremoving subobject id " + subobjectIds[num]);
				subobjectIds.RemoveAt(num);
				phys3DFeatures.RemoveAt(num);
				model3DFeatures.RemoveAt(num);
			}
		}

		/// <summary>
		/// Works like the inclusion version but removes each subobject whose id appears in
		/// exSubobjectsIds. Example: ids [1,2,3] with exclude [2]: pass one skips 1 and removes 2,
		/// then pass two scans [1,3] to the end and returns.
		/// </summary>
		public static void RemoveSpecifiedSubobjectsByExclusion(List<int> subobjectIds, List<List<List<double>>> phys3DFeatures, List<List<List<double>>> model3DFeatures, List<int> exSubobjectsIds)
		{
			Trace.WriteLine("Removing subobjects by exclusion list...");
			while (subobjectIds.Count > 0)
			{
				int num = 0;
				while (!exSubobjectsIds.Contains(subobjectIds[num]))
				{
					num++;
					if (num >= subobjectIds.Count)
					{
						return;
					}
				}
				Trace.WriteLine("\tremoving subobject id " + subobjectIds[num]);
				subobjectIds.RemoveAt(num);
				phys3DFeatures.RemoveAt(num);
				model3DFeatures.RemoveAt(num);
			}
		}
	}
}

namespace ModuleLoading
{
	/// <summary>Manages shutdown of the module.</summary>
	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// Held both while adding handlers and while running them, so no handler can be pushed
		/// during enumeration.
		/// </summary>
		private static object @lock;

		/// <summary>
		/// Single instance created by the static constructor; creating it is what subscribes to the
		/// unload events.
		/// </summary>
		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			// lockTaken lets the finally block release the monitor only if Enter actually acquired
			// it.
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();

			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// Prepares the handler's code in advance so it can run inside the constrained
				// region at shutdown.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock is created before the singleton, so AddHandler never finds it null.
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler handler = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();

			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// A Stack enumerates last-pushed first, so handlers run in reverse order of
				// registration.
				IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current).Invoke(source,
							arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}

	/// <summary>
	/// The exception that is thrown when a module fails to load and a further
	/// exception is raised while handling that failure.
	///</summary>
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Format slots: 0 is the type, 1 the message, 2 the primary (inner) exception text and 3
		/// the nested exception text.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception _nestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// This key must match the one written in GetObjectData, or deserialization fails to
			// find the value.
			_nestedException = (Exception)info.GetValue("NestedException",
				typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			_nestedException = nestedException;
		}

		public Exception NestedException
		{
			get
			{
				return _nestedException;
			}
			set
			{
				_nestedException = value;
			}
		}

		/// <summary>
		/// Null message, inner or nested exceptions become empty strings, so the format always
		/// receives four non-null arguments.
		/// </summary>
		public override string ToString()
		{
			string text;
			if (InnerException != null)
			{
				text = InnerException.ToString();
			}
			else
			{
				text = string.Empty;
			}
			string text2;
			if (_nestedException != null)
			{
				text2 = _nestedException.ToString();
			}
			else
			{
				text2 = string.Empty;
			}
			object[] obj = new object[4];
			obj[0] = GetType();
			string text3;
			if (Message != null)
			{
				text3 = Message;
			}
			else
			{
				text3 = string.Empty;
			}
			obj[1] = text3;
			string arg2;
			if (text != null)
			{
				arg2 = text;
			}
			else
			{
				arg2 = string.Empty;
			}
			obj[2] = arg2;
			string arg3;
			if (text2 != null)
			{
				arg3 = text2;
			}
			else
			{
				arg3 = string.Empty;
			}
			obj[3] = arg3;
			return string.Format(formatString, obj);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info,
			StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", _nestedException, typeof(Exception));
		}
	}

	/// <summary>
	/// The exception that is thrown when a module fails to load.
	///</summary>
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		/// <summary>
		/// Message for a second failure that occurs while a module load failure is being handled.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public ModuleLoadException(string message)
			: base(message)
		{
		}
	}
}
