using System;
using System.Reflection;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
	/// <summary>
	/// Tells the members that the .NET framework declares (object's own members and those of System.* and Microsoft.*
	/// types) from the project's own, so that code completion lists only the latter.
	/// </summary>
	internal static class MemberInfoExtensions
	{
		public static bool IsFrameworkDefined(this MemberInfo member)
		{
			Type type = member.DeclaringType;
			if (type == null)
			{
				return false;
			}
			string ns = type.Namespace ?? string.Empty;
			return type.Assembly == typeof(object).Assembly || ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal)
				|| ns == "Microsoft" || ns.StartsWith("Microsoft.", StringComparison.Ordinal);
		}
	}
}
