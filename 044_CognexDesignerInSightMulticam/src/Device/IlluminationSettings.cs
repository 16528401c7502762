/*
 * Holds one illumination configuration (a mode number, a bank-enable value and an intensity) as a
 * data contract whose members serialize under the keys "mode", "bankEnables" and "intensity". Both
 * constructors reset the fields before any arguments are applied.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.Multicam.Device
{
	[DataContract(Name = "IlluminationSettings")]
	public partial class IlluminationSettings
	{
		/// <summary>
		/// These name constants repeat the DataMember names on the properties below, so renaming
		/// one without the other lets them drift apart.
		/// </summary>
		public const string IlluminationModeName = "mode";

		public const string BankEnablesName = "bankEnables";

		public const string IntensityName = "intensity";

		private int illuminationMode;

		private int bankEnables;

		private double intensity;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IlluminationSettings()
		{
			SetDefaultValues();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IlluminationSettings(int mode, int enables, double intensity)
		{
			SetDefaultValues();
			illuminationMode = mode;
			bankEnables = enables;
			this.intensity = intensity;
		}

		/// <summary>Starts from mode 0, no banks enabled and intensity 0 (the fields' own zero values).</summary>
		private void SetDefaultValues()
		{
			illuminationMode = 0;
			bankEnables = 0;
			intensity = 0;
		}

		[DataMember(Name = "mode")]
		public int IlluminationMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return illuminationMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				illuminationMode = value;
			}
		}

		[DataMember(Name = "bankEnables")]
		public int BankEnables
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bankEnables;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				bankEnables = value;
			}
		}

		[DataMember(Name = "intensity")]
		public double Intensity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return intensity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				intensity = value;
			}
		}
	}
}
