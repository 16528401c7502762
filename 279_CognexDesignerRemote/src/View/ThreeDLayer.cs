/*
 * A data-contract layer named "ThreeDLayer", aliased "3dLayer", whose only state is a url
 * serialized as "url".
 */
using Cognex.Designer.Core;
using Cognex.Designer.Remote.ViewModel;
using Cognex.Diagnostics;
using System.Runtime.Serialization;

namespace Cognex.Designer.Remote.View
{
	[DataContract(Name = "ThreeDLayer")]
	[TypeAlias(new string[] { "3dLayer" })]
	public class ThreeDLayer : ILayer
	{
		private string url;

		[DataMember(Name = "url")]
		public string Url
		{
			get => url;
			set
			{
				url = value;
			}
		}
	}
}
