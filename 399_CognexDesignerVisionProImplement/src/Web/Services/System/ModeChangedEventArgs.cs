/*
 * Carries the old and new runtime mode of a mode change, serialized under the names newMode and
 * oldMode.
 */
#region Using Directives

using System.Runtime.Serialization;
using Cognex.Designer.Core;

#endregion

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
	[DataContract(Name = "ModeChangedEventArgs")]
	internal class ModeChangedEventArgs
	{
		[DataMember(Name = "newMode")]
		public RuntimeMode NewMode { get; set; }

		[DataMember(Name = "oldMode")]
		public RuntimeMode OldMode { get; set; }
	}
}
