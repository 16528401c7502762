namespace Cognex.Designer.VisionPro.Controls.Runtime
{
	internal partial class DelegateBinder
	{
		// The obfuscator's proxy for the base (object) constructor that the instance constructor
		// calls: object's constructor does nothing, so neither does the proxy.
		private static void SrIPCdqF7Qiw9yukRkL(object o)
		{
		}
	}
}
