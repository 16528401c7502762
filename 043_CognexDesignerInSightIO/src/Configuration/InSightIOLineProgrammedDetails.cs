/*
 * Carries the pulse length and the delay (unit plus value) of a programmed I/O line as a
 * serializable settings object.
 */
using System.Composition;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Configuration
{
	[DataContract(Name = "InSightIOLineProgrammedDetails")]
	public class InSightIOLineProgrammedDetails
	{
		private int _pulseLength;

		private string _delayUnit;

		private double _delayValue;

		/// <summary>
		/// MEF composition uses this constructor, so the pulse length starts at zero, the delay
		/// value at zero and the unit at null.
		/// </summary>
		[ImportingConstructor]
		public InSightIOLineProgrammedDetails()
		{
		}

		/// <summary>
		/// Values are stored as given, with no range or null checks.
		/// </summary>
		public InSightIOLineProgrammedDetails(int pulseLength, string delayUnit, double delayValue)
		{
			PulseLength = pulseLength;
			DelayUnit = delayUnit;
			DelayValue = delayValue;
		}

		[DataMember]
		public int PulseLength
		{
			get
			{
				return _pulseLength;
			}
			set
			{
				_pulseLength = value;
			}
		}

		[DataMember]
		public string DelayUnit
		{
			get
			{
				return _delayUnit;
			}
			set
			{
				_delayUnit = value;
			}
		}

		[DataMember]
		public double DelayValue
		{
			get
			{
				return _delayValue;
			}
			set
			{
				_delayValue = value;
			}
		}
	}
}
