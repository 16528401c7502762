using System;

namespace Cognex.FieldCalibrationApplication.Core
{
	/// <summary>
	/// This exception is thrown by <see cref="T:Cognex.FieldCalibrationApplication.Core.TrainCalibrationTool"/>
	/// when attempting to train a calibration tool using grey-scale images
	/// whose grey ranges are not valid.
	/// </summary>
	public class CalibrationToolInvalidRangeWithGreyScanException : Exception
	{
		/// <summary>
		/// Initializes a new instance
		/// of the <see cref="CalibrationToolInvalidRangeWithGreyScanException"/> class.
		/// </summary>
		public CalibrationToolInvalidRangeWithGreyScanException()
		{
		}
	}

	/// <summary>
	/// This exception is thrown by <see cref="TrainCalibrationTool"/>
	/// when attempting to train a calibration tool with insufficient scans.
	/// </summary>
	public class CalibrationToolNotEnoughScansException : Exception
	{
		/// <summary>
		/// Initializes a new instance
		/// of the <see cref="CalibrationToolNotEnoughScansException"/> class.
		/// </summary>
		public CalibrationToolNotEnoughScansException()
		{
		}
	}

	/// <summary>
	/// This exception is thrown by <see cref="TrainCalibrationTool"/> when
	/// there are non-unique subobject ids (e.g., a subobject
	/// with id <c>100</c> and another with id <c>100</c>).
	/// </summary>
	public class CalibrationToolDuplicateSubobjectIdException : Exception
	{
		/// <summary>
		/// Initializes a new instance
		/// of the <see cref="CalibrationToolDuplicateSubobjectIdException"/> class.
		/// </summary>
		/// <param name="msg">message
		/// giving the duplicated subobject id</param>
		public CalibrationToolDuplicateSubobjectIdException(string msg) : base(msg)
		{
		}
	}

	/// <summary>
	/// This exception is thrown by <see cref="TrainCalibrationTool"/>
	/// when attempting to train with too few subobjects.
	/// </summary>
	public class CalibrationToolNotEnoughSubojectsException : Exception
	{
		/// <summary>
		/// Initializes a new instance
		/// of the <see cref="CalibrationToolNotEnoughSubojectsException"/> class.
		/// </summary>
		public CalibrationToolNotEnoughSubojectsException()
		{
		}
	}

	/// <summary>
	/// This exception is thrown by <see cref="TrainCalibrationTool"/>
	/// when a sensor cannot be resolved.
	/// </summary>
	public class CalibrationToolUnresolvedSensorException : Exception
	{
		/// <summary>
		/// Initializes a new instance
		/// of the <see cref="CalibrationToolUnresolvedSensorException"/> class.
		/// </summary>
		public CalibrationToolUnresolvedSensorException(string msg) : base(msg)
		{
		}
	}

	/// <summary>
	/// This exception is thrown by <see cref="TrainCalibrationTool"/>
	/// when a subobject id cannot be resolved.
	/// </summary>
	public class CalibrationToolUnresolvedSubobjectIdException : Exception
	{
		/// <summary>
		/// Initializes a new instance
		/// of the <see cref="CalibrationToolUnresolvedSubobjectIdException"/> class.
		/// </summary>
		public CalibrationToolUnresolvedSubobjectIdException()
		{
		}
	}

	/// <summary>
	/// This exception is thrown when a subobject id is not referenced.
	/// </summary>
	public class CalibrationToolUnreferencedSubobjectIdException : Exception
	{
		/// <summary>
		/// Initializes a new instance
		/// of the <see cref="CalibrationToolUnreferencedSubobjectIdException"/> class.
		/// </summary>
		public CalibrationToolUnreferencedSubobjectIdException()
		{
		}

		/// <summary>
		/// Initializes a new instance
		/// of the <see cref="CalibrationToolUnreferencedSubobjectIdException"/> class.
		/// </summary>
		public CalibrationToolUnreferencedSubobjectIdException(string msg) : base(msg)
		{
		}
	}
}
