using System.Composition;
using Cognex.Designer.Communications.DataFormatProviders;

namespace Cognex.Designer.InSight.IO
{
	// Token: 0x02000016 RID: 22
	[Shared]
	[Export(typeof(IDataFormatProvider))]
	internal class InSightDataFormatProvider : DataFormatProvider
	{
	}
}
