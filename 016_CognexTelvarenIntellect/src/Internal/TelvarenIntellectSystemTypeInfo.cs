/*
 * Describes the hardware of a connected system and derives a product model from it. ModelType
 * chooses a model mainly from SystemType, refines some Legend families by ImagingType, and falls
 * back to CPUType when SystemType is Unknown. IsColor looks only at ImagingType, so the two
 * properties are computed independently and can disagree.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
	////	Information about the hardware of the connected system.
	internal struct TelvarenIntellectSystemTypeInfo
	{
		public TelvarenIntellectCpuType		CPUType;
		public ushort					CPUClock;
		public bool						FPUPresent;
		public uint						InstalledRAM;
		public uint						InstalledFlash;
		public int						DiagnosticsVersion;
		/// <summary>
		/// Primary key for ModelType; unlisted values yield Unknown.
		/// </summary>
		public TelvarenIntellectSystemType	SystemType;
		/// <summary>
		/// Refines ModelType for the Legend 535, 545, 53X, 54X and 55X families and alone decides
		/// IsColor.
		/// </summary>
		public TelvarenIntellectImagerType	ImagingType;

		/// <summary>
		/// Gets the model derived from the system, imager and CPU types.
		/// </summary>
		public TelvarenIntellectModelType ModelType
		{
			[CoverageExclude]
			get
			{
				// Example: Legend54X with a Legend5X2C imager gives Legend542C, while Legend54X
				// with a Legend5X1 imager gives Unknown.
				switch (SystemType)
				{
					case TelvarenIntellectSystemType.Legend51X:
						return TelvarenIntellectModelType.Legend510;
					case TelvarenIntellectSystemType.Legend515:
						return TelvarenIntellectModelType.Legend515;
					case TelvarenIntellectSystemType.Legend535:
						// Unlike the 545 and 53X cases, any other imager still gives Legend535
						// here rather than Unknown.
						if (TelvarenIntellectImagerType.Legend5X16C == ImagingType)
							return TelvarenIntellectModelType.Legend535C;
						return TelvarenIntellectModelType.Legend535;
					case TelvarenIntellectSystemType.Legend545:
						// Only the Legend5X16 imager is accepted; the colour Legend5X16C gives
						// Unknown.
						if (TelvarenIntellectImagerType.Legend5X16 == ImagingType)
							return TelvarenIntellectModelType.Legend545;
						return TelvarenIntellectModelType.Unknown;
					case TelvarenIntellectSystemType.Legend53X:
						if (TelvarenIntellectImagerType.Legend5X0 == ImagingType)
							return TelvarenIntellectModelType.Legend530;
						return TelvarenIntellectModelType.Unknown;
					case TelvarenIntellectSystemType.Legend54X:
						switch (ImagingType)
						{
							case TelvarenIntellectImagerType.Legend5X0:
								return TelvarenIntellectModelType.Legend540;
							case TelvarenIntellectImagerType.Legend5X2:
								return TelvarenIntellectModelType.Legend542;
							case TelvarenIntellectImagerType.Legend5X2C:
								return TelvarenIntellectModelType.Legend542C;
							case TelvarenIntellectImagerType.Legend5X4:
								return TelvarenIntellectModelType.Legend544;
							case TelvarenIntellectImagerType.Legend5X4C:
								return TelvarenIntellectModelType.Legend544C;
							default:
								return TelvarenIntellectModelType.Unknown;
						}
					case TelvarenIntellectSystemType.Legend55X:
						switch (ImagingType)
						{
							case TelvarenIntellectImagerType.Legend5X0:
								return TelvarenIntellectModelType.Legend550;
							case TelvarenIntellectImagerType.Legend5X2:
								return TelvarenIntellectModelType.Legend552;
							case TelvarenIntellectImagerType.Legend5X2C:
								return TelvarenIntellectModelType.Legend552C;
							case TelvarenIntellectImagerType.Legend5X4:
								return TelvarenIntellectModelType.Legend554;
							case TelvarenIntellectImagerType.Legend5X4C:
								return TelvarenIntellectModelType.Legend554C;
							// Legend5X5 maps to LegendLS only under Legend55X; under Legend54X the
							// same imager gives Unknown.
							case TelvarenIntellectImagerType.Legend5X5:
								return TelvarenIntellectModelType.LegendLS;
							default:
								return TelvarenIntellectModelType.Unknown;
						}
					case TelvarenIntellectSystemType.LegendIS:
						return TelvarenIntellectModelType.LegendIS;
					case TelvarenIntellectSystemType.LegendXS:
						return TelvarenIntellectModelType.LegendXS;
					case TelvarenIntellectSystemType.LegendSC:
						return TelvarenIntellectModelType.LegendSC;
					case TelvarenIntellectSystemType.SmartLink:
						return TelvarenIntellectModelType.SmartLink;
					// System and model names differ here: VeritecBase gives VeritecIS, and
					// SimaticBase below gives SimaticVS721.
					case TelvarenIntellectSystemType.VeritecBase:
						return TelvarenIntellectModelType.VeritecIS;
					case TelvarenIntellectSystemType.SimaticVSLink:
						return TelvarenIntellectModelType.SimaticVSLink;
					case TelvarenIntellectSystemType.SimaticBase:
						return TelvarenIntellectModelType.SimaticVS721;
					case TelvarenIntellectSystemType.SimaticVS722:
						return TelvarenIntellectModelType.SimaticVS722;
					case TelvarenIntellectSystemType.SimaticVS723:
						return TelvarenIntellectModelType.SimaticVS723;
					case TelvarenIntellectSystemType.SimaticVS724:
						return TelvarenIntellectModelType.SimaticVS724;
					case TelvarenIntellectSystemType.SimaticVS725:
						return TelvarenIntellectModelType.SimaticVS725;
					case TelvarenIntellectSystemType.SimaticVS723_2:
						return TelvarenIntellectModelType.SimaticVS723_2;
					case TelvarenIntellectSystemType.SimaticVS723_3:
						return TelvarenIntellectModelType.SimaticVS723_3;
					case TelvarenIntellectSystemType.SimaticVS724_2:
						return TelvarenIntellectModelType.SimaticVS724_2;
					case TelvarenIntellectSystemType.SimaticVS725_2:
						return TelvarenIntellectModelType.SimaticVS725_2;
					case TelvarenIntellectSystemType.SimaticVS727:
						return TelvarenIntellectModelType.SimaticVS727;
					case TelvarenIntellectSystemType.SimaticVS721_A:
						return TelvarenIntellectModelType.SimaticVS721_A;
					case TelvarenIntellectSystemType.SimaticVS722_A:
						return TelvarenIntellectModelType.SimaticVS722_A;
					case TelvarenIntellectSystemType.SimaticVS723_A:
						return TelvarenIntellectModelType.SimaticVS723_A;
					// Example: MC68EC030 or MC68030 gives Series800; X86, SH7750, DSPBIOS and
					// Unknwon fall to the default and give Unknown.
					case TelvarenIntellectSystemType.Unknown:
						// older systems are identified by their CPU
						switch (CPUType)
						{
							case TelvarenIntellectCpuType.MC68EC030:
							case TelvarenIntellectCpuType.MC68030:
								return TelvarenIntellectModelType.Series800;
							case TelvarenIntellectCpuType.MC68360:
								return TelvarenIntellectModelType.Series700;
							case TelvarenIntellectCpuType.MPC860:
								return TelvarenIntellectModelType.Model630;
							default:
								return TelvarenIntellectModelType.Unknown;
						}
					default:
						return TelvarenIntellectModelType.Unknown;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the imager delivers color images.
		/// </summary>
		public bool IsColor
		{
			get
			{
				// Only these five colour imagers return true; for example, Legend54X with
				// Legend5X1C gives IsColor true although ModelType returns Unknown.
				switch (ImagingType)
				{
					case TelvarenIntellectImagerType.Legend5X1C:
					case TelvarenIntellectImagerType.Legend5X2C:
					case TelvarenIntellectImagerType.Legend5X3C:
					case TelvarenIntellectImagerType.Legend5X4C:
					case TelvarenIntellectImagerType.Legend5X16C:
						return true;
					default:
						return false;
				}
			}
		}
	}
}
