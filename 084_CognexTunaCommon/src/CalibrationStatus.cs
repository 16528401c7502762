/*
 * Holds one calibration result: an RMS value, a mode, an optional timestamp, a 3D transform, a
 * motion vector, an encoder flag and a device string. All seven values arrive through the
 * constructor and are kept in readonly fields. Getter-only properties read them back, so an
 * instance never changes after it is built.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;
using Cognex.Tuna.Common.DataStructures.Binding;

namespace Cognex.Tuna.Common
{
	public class CalibrationStatus
	{
		private readonly double _rms;

		private readonly CalibrationMode _mode;

		private readonly DateTime? _timeAndDate;

		/// <summary>
		/// Matrix3D and Vector3D are WPF value types, so this field and the next hold their own
		/// copies, and later changes to the caller's variables do not reach this object.
		/// </summary>
		private readonly Matrix3D _fieldFromClientTransform;

		private readonly Vector3D _clientMotionVector;

		private readonly bool _isEncoder;

		private readonly string _sourceDevice;

		public double Rms
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rms;
			}
		}

		public CalibrationMode Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _mode;
			}
		}

		public DateTime? TimeAndDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _timeAndDate;
			}
		}

		public Matrix3D FieldFromClientTransform
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _fieldFromClientTransform;
			}
		}

		public Vector3D ClientMotionVector
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _clientMotionVector;
			}
		}

		public bool IsEncoder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isEncoder;
			}
		}

		public string SourceDevice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _sourceDevice;
			}
		}

		/// <summary>
		/// Stores every argument as given with no checks, so a null device string or a null
		/// timestamp goes straight through to the properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CalibrationStatus(double rms, CalibrationMode mode, DateTime? timeAndDate, Matrix3D fieldFromClientTransform, Vector3D clientMotionVector, bool isEncoder, string sourceDevice)
		{
			_rms = rms;
			_mode = mode;
			_timeAndDate = timeAndDate;
			_fieldFromClientTransform = fieldFromClientTransform;
			_clientMotionVector = clientMotionVector;
			_isEncoder = isEncoder;
			_sourceDevice = sourceDevice;
		}
	}
}
