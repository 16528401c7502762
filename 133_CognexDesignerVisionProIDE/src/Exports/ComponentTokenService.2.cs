/*
 * Supplies a fixed token by decoding an embedded Base64 string with StringUtil, and is exported
 * through MEF as the IComponentTokenService.
 */
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Utils;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
	[Export(typeof (IComponentTokenService))]
	internal class ComponentTokenService : IComponentTokenService
	{
		public string GetToken()
		{
			return StringUtil.FromBase64String("Q29nbmV4LkRlc2lnbmVyLlZpc2lvblByby5WYWxpZGF0aW9uLlN0YWdlc1ZhbGlkYXRpb25SZXByZXNlbnRhdGlvbi5Db2duZXgtQ2FtU2Vuc2UtMTAwMC5kbGw=");
		}
	}
}
