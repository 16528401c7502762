/*
 * Reads OCR Max diagnostic values from an IspReader in one fixed order. First come two floats for
 * main line angle and skew and six ints for the gap and pitch limits. Then come accepted and
 * rejected FragmentStatistics and accepted and rejected CharacterStatistics, each reading its own
 * fields from the same reader. That is 30 values in all. The order of the reads is the layout of
 * the incoming data, so reordering any assignment or constructor call changes what is parsed.
 */
namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Represents diagnostic data specific to InSight OCR Max tools.
	/// </summary>
	[Guid("730BF1C3-0711-423A-B2F1-1B6AA49636D2")]
	public sealed class SolmetorOcrMaxDiagnosticData
	{
		/// <summary>
		/// The reader must be positioned at the start of the diagnostic data; every read advances
		/// it for the next field.
		/// </summary>
		public SolmetorOcrMaxDiagnosticData(IspReader br)
		{
			InitializeFromStream(br);
		}

		public float MainLineAngle { get; private set; }

		public float MainLineSkew { get; private set; }

		public int MinimumIntercharacterGap { get; private set; }

		public int MaximumIntercharacterGap { get; private set; }

		public int MinimumIntracharacterGap { get; private set; }

		public int MaximumIntracharacterGap { get; private set; }

		public int MinimumCharacterPitch { get; private set; }

		public int MaximumCharacterPitch { get; private set; }

		public FragmentStatistics AcceptedFragments { get; private set; }

		public FragmentStatistics RejectedFragments { get; private set; }

		public CharacterStatistics AcceptedCharacters { get; private set; }

		public CharacterStatistics RejectedCharacters { get; private set; }

		private void InitializeFromStream(IspReader br)
		{
			this.MainLineAngle = br.ReadSingle();
			this.MainLineSkew = br.ReadSingle();
			this.MinimumIntercharacterGap = br.ReadInt32();
			this.MaximumIntercharacterGap = br.ReadInt32();
			this.MinimumIntracharacterGap = br.ReadInt32();
			this.MaximumIntracharacterGap = br.ReadInt32();
			this.MinimumCharacterPitch = br.ReadInt32();
			this.MaximumCharacterPitch = br.ReadInt32();
			// Accepted comes before rejected for both fragments and characters, and each nested
			// constructor advances the shared reader.
			this.AcceptedFragments = new FragmentStatistics(br);
			this.RejectedFragments = new FragmentStatistics(br);
			this.AcceptedCharacters = new CharacterStatistics(br);
			this.RejectedCharacters = new CharacterStatistics(br);
		}

		/// <summary>
		/// Encapsulates statistics about character fragments.
		/// </summary>
		[Guid("15ADF929-DC06-4544-B12A-DB398F6546C1")]
		public sealed class FragmentStatistics
		{
			/// <summary>
			/// Reads two ints for the size range, then three floats for the contrast range and the
			/// distance to the main line.
			/// </summary>
			public FragmentStatistics(IspReader br)
			{
				this.MinimumSize = br.ReadInt32();
				this.MaximumSize = br.ReadInt32();
				this.MinimumContrast = br.ReadSingle();
				this.MaximumContrast = br.ReadSingle();
				this.MaximumDistanceToMainline = br.ReadSingle();
			}

			public int MinimumSize { get; private set; }

			public int MaximumSize { get; private set; }

			public float MinimumContrast { get; private set; }

			public float MaximumContrast { get; private set; }

			public float MaximumDistanceToMainline { get; private set; }
		}

		[Guid("05878B7B-89B9-4E7B-8062-C9D426DF95AA")]
		public sealed class CharacterStatistics
		{
			/// <summary>
			/// Reads six ints in minimum-then-maximum pairs: width, height, then size.
			/// </summary>
			public CharacterStatistics(IspReader br)
			{
				this.MinimumWidth = br.ReadInt32();
				this.MaximumWidth = br.ReadInt32();
				this.MinimumHeight = br.ReadInt32();
				this.MaximumHeight = br.ReadInt32();
				this.MinimumSize = br.ReadInt32();
				this.MaximumSize = br.ReadInt32();
			}

			public int MinimumWidth { get; private set; }

			public int MaximumWidth { get; private set; }

			public int MinimumHeight { get; private set; }

			public int MaximumHeight { get; private set; }

			public int MinimumSize { get; private set; }

			public int MaximumSize { get; private set; }
		}
	}
}
