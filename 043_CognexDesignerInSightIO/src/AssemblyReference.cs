using System.Reflection;
using System.Runtime.CompilerServices;


namespace Cognex.Designer.InSight.IO
{
	// Token: 0x02000002 RID: 2
	public static class AssemblyReference
	{
		// Token: 0x04000002 RID: 2
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
