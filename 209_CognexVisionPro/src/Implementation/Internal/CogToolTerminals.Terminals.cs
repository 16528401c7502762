// A tool's terminals: its published inputs and outputs, each a "|name|path" string (the path from the tool to the
// value), which the tool group and tool block (115), the results analysis edit (186) and the job (235) keep on a tool
// and read back. The members of CogToolTerminals those callers call and no file held.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro.Implementation.Internal
{
	public static partial class CogToolTerminals
	{
		private sealed class TerminalLists
		{
			public string[] Inputs;
			public string[] Outputs;
		}

		private static readonly ConditionalWeakTable<object, TerminalLists> sTerminals = new ConditionalWeakTable<object, TerminalLists>();

		public static string FormatTerminal(string name, string path)
		{
			return "|" + name + "|" + path;
		}

		/// <summary>The name of a "|name|path" terminal; a string not in that form is its own name.</summary>
		public static string GetTerminalName(string terminal)
		{
			if (terminal == null || !terminal.StartsWith("|"))
				return terminal;
			int end = terminal.IndexOf('|', 1);
			return end < 0 ? terminal.Substring(1) : terminal.Substring(1, end - 1);
		}

		/// <summary>The path of a "|name|path" terminal; a string not in that form is its own path.</summary>
		public static string GetTerminalPath(string terminal)
		{
			if (terminal == null || !terminal.StartsWith("|"))
				return terminal;
			int end = terminal.IndexOf('|', 1);
			return end < 0 ? "" : terminal.Substring(end + 1);
		}

		/// <summary>Replaces the tool's input (or output) terminals with a copy of the list.</summary>
		public static void SetToolTerminals(object tool, bool areInputs, string[] terminals)
		{
			if (tool == null)
				throw new ArgumentNullException("tool");
			TerminalLists lists = sTerminals.GetOrCreateValue(tool);
			string[] copy = terminals == null ? new string[0] : (string[])terminals.Clone();
			if (areInputs)
				lists.Inputs = copy;
			else
				lists.Outputs = copy;
		}

		public static void SetToolInputTerminals(object tool, string[] terminals)
		{
			SetToolTerminals(tool, true, terminals);
		}

		public static void SetToolOutputTerminals(object tool, string[] terminals)
		{
			SetToolTerminals(tool, false, terminals);
		}

		public static string[] GetToolInputTerminals(object tool)
		{
			return GetToolTerminals(tool, true);
		}

		public static string[] GetToolOutputTerminals(object tool)
		{
			return GetToolTerminals(tool, false);
		}

		/// <summary>
		/// The terminals set on the tool; a tool that has none set has the defaults its class declares
		/// (CogDefaultToolInputTerminal/CogDefaultToolOutputTerminal attributes, in their index order).
		/// </summary>
		private static string[] GetToolTerminals(object tool, bool areInputs)
		{
			if (tool == null)
				throw new ArgumentNullException("tool");
			TerminalLists lists;
			if (sTerminals.TryGetValue(tool, out lists))
			{
				string[] set = areInputs ? lists.Inputs : lists.Outputs;
				if (set != null)
					return (string[])set.Clone();
			}
			List<KeyValuePair<int, string>> defaults = new List<KeyValuePair<int, string>>();
			for (Type type = tool.GetType(); type != null; type = type.BaseType)
			{
				if (areInputs)
				{
					foreach (CogDefaultToolInputTerminalAttribute a in type.GetCustomAttributes(typeof(CogDefaultToolInputTerminalAttribute), false))
						defaults.Add(new KeyValuePair<int, string>(a.Index, FormatTerminal(a.Name, a.Path)));
				}
				else
				{
					foreach (CogDefaultToolOutputTerminalAttribute a in type.GetCustomAttributes(typeof(CogDefaultToolOutputTerminalAttribute), false))
						defaults.Add(new KeyValuePair<int, string>(a.Index, FormatTerminal(a.Name, a.Path)));
				}
				if (defaults.Count > 0)
					break;
			}
			return defaults.OrderBy(d => d.Key).Select(d => d.Value).ToArray();
		}

		/// <summary>Drops the assembly versions, cultures and key tokens from the paths of the tool's terminals (after loading).</summary>
		public static void RemoveExtraAssemblyInfoFromTerminals(object tool, bool areInputs)
		{
			string[] terminals = GetToolTerminals(tool, areInputs);
			for (int i = 0; i < terminals.Length; i++)
				terminals[i] = FormatTerminal(GetTerminalName(terminals[i]), RemoveExtraAssemblyInfoFromPath(GetTerminalPath(terminals[i])));
			SetToolTerminals(tool, areInputs, terminals);
		}

		/// <summary>The terminal path of a chain of members: properties and fields by name, indexed properties with their arguments, methods called without arguments.</summary>
		public static string ConvertMemberInfosToPath(MemberInfo[] memberInfos)
		{
			if (memberInfos == null)
				throw new ArgumentNullException("memberInfos");
			string[] segments = new string[memberInfos.Length];
			for (int i = 0; i < memberInfos.Length; i++)
			{
				MemberInfo m = memberInfos[i];
				if (m is CogTypeInfo)
					segments[i] = FormatNameAsCast(((CogTypeInfo)m).WrappedType.AssemblyQualifiedName);
				else if (m is CogIndexedPropertyInfo)
					segments[i] = FormatNameAsIndexedProperty(m.Name, ((CogIndexedPropertyInfo)m).GetIndexParameterArguments());
				else if (m is MethodInfo)
					segments[i] = FormatNameAsParameterizedMethod(m.Name, new object[0]);
				else
					segments[i] = m.Name;
			}
			return string.Join(".", segments);
		}

		/// <summary>The terminal path of a chain of members read from the component (a runtime type in the chain is a cast).</summary>
		public static string ConvertMemberInfosToPath(MemberInfo[] memberInfos, object component)
		{
			return ConvertMemberInfosToPath(memberInfos);
		}

		/// <summary>
		/// The members a component-era terminal path (names joined by dots, as the older tools stored them) names on
		/// the type, each a public property or field found by name regardless of case; a name the type lacks throws.
		/// </summary>
		public static MemberInfo[] ConvertComPathToMemberInfos(object component, Type type, string comPath, bool areInputTerminals)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			if (string.IsNullOrEmpty(comPath))
				throw new ArgumentException("The path is empty.", "comPath");
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy;
			List<MemberInfo> members = new List<MemberInfo>();
			Type current = type;
			foreach (string name in comPath.Split('.'))
			{
				MemberInfo member = (MemberInfo)current.GetProperty(name, flags) ?? current.GetField(name, flags);
				if (member == null)
					throw new MissingMemberException(current.FullName, name);
				members.Add(member);
				current = GetReturnType(member);
			}
			return members.ToArray();
		}

		/// <summary>
		/// The members a terminal path names, walked from the type (the inverse of ConvertMemberInfosToPath): a cast
		/// switches the type the next name is looked up on, an indexed property gives a CogIndexedPropertyInfo with its
		/// argument, a method is one called without arguments; a name the type lacks throws.
		/// </summary>
		public static MemberInfo[] ConvertPathToMemberInfos(object component, Type type, string path)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
			List<MemberInfo> members = new List<MemberInfo>();
			Type current = type;
			foreach (string segment in SplitPath(RemoveExtraAssemblyInfoFromPath(path)))
			{
				if (IsFormattedAsCast(segment))
				{
					current = Type.GetType(GetCastExpressionDestinationTypeName(segment), true);
					continue;
				}
				MemberInfo member;
				if (IsFormattedAsIndexedProperty(segment))
				{
					object key = GetIndexedPropertyArgument(segment);
					PropertyInfo indexer = current.GetProperties(flags).FirstOrDefault(p => p.Name == GetIndexedPropertyName(segment)
						&& p.GetIndexParameters().Length == 1 && p.GetIndexParameters()[0].ParameterType.IsInstanceOfType(key));
					member = indexer == null ? null : new CogIndexedPropertyInfo(indexer, new object[] { key });
				}
				else
				{
					string name = IsFormattedAsMethod(segment) ? GetMethodName(segment) : segment;
					member = current.GetMember(name, flags).FirstOrDefault(m => !(m is MethodInfo) || ((MethodInfo)m).GetParameters().Length == 0);
				}
				if (member == null)
					throw new MissingMemberException(current.FullName, segment);
				members.Add(member);
				current = GetReturnType(member);
			}
			return members.ToArray();
		}

		/// <summary>The members a terminal path names on the component's own type.</summary>
		public static MemberInfo[] ConvertPathToMemberInfos(object component, string path)
		{
			if (component == null)
				throw new ArgumentNullException("component");
			return ConvertPathToMemberInfos(component, component.GetType(), path);
		}

		/// <summary>The data-binding path of a terminal path: its member names joined by dots, without the casts.</summary>
		public static string ConvertMemberInfoPathToPropertyDescriptorPath(object component, string path)
		{
			return string.Join(".", SplitPath(RemoveExtraAssemblyInfoFromPath(path)).Where(s => !IsFormattedAsCast(s)).ToArray());
		}
	}
}
