using System;
using System.Diagnostics.CodeAnalysis;
#pragma warning disable 1591
namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Content bits sit at 0 and 1, and the sequence markers sit at 28 to 30. A single message can
	/// be both FirstMessage and LastMessage.
	/// </summary>
	[Flags]
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Not directly publicly accessible")]
	internal enum SolmetorBeadInspectMessageContentFlags
	{
		/// <summary>
		/// Contains one or more <see cref="SolmetorBeadInspectDefectData"/> records.
		/// </summary>
		DefectData = (1 << 0),

		/// <summary>
		/// Contains one or more <see cref="SolmetorBeadInspectStatisticsRecord"/> records.
		/// </summary>
		Statistics = (1 << 1),

		/// <summary>
		/// This message does not contain data defined by the other
		/// <see cref="SolmetorBeadInspectMessageContentFlags"/> values.
		/// </summary>
		Empty = (1 << 28),

		/// <summary>
		/// This message is the first of a sequence.
		/// </summary>
		FirstMessage = (1 << 29),

		/// <summary>
		/// This message is the last of a sequence.
		/// </summary>
		LastMessage = (1 << 30)
	}
}
