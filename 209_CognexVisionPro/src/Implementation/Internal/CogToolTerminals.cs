using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Reflection over the members ("terminals") of tools and their objects: which members are
	/// listed, how a member name is written with its index keys, arguments or cast, and reading and
	/// writing a member's value.
	/// </summary>
	public static partial class CogToolTerminals
	{
		/// <summary>
		/// An indexed property bound to fixed index arguments, so that it reads and writes like a
		/// plain property (one entry of a collection or dictionary).
		/// </summary>
		public class CogIndexedPropertyInfo : PropertyInfo
		{
			private readonly PropertyInfo mProperty;
			private readonly object[] mArguments;

			public CogIndexedPropertyInfo(PropertyInfo property, object[] arguments)
			{
				if (property == null)
					throw new ArgumentNullException("property");
				if (arguments == null)
					throw new ArgumentNullException("arguments");
				mProperty = property;
				mArguments = arguments;
			}

			public object[] GetIndexParameterArguments()
			{
				return (object[])mArguments.Clone();
			}

			public override string Name { get { return mProperty.Name; } }
			public override Type DeclaringType { get { return mProperty.DeclaringType; } }
			public override Type ReflectedType { get { return mProperty.ReflectedType; } }
			public override Type PropertyType { get { return mProperty.PropertyType; } }
			public override PropertyAttributes Attributes { get { return mProperty.Attributes; } }
			public override bool CanRead { get { return mProperty.CanRead; } }
			public override bool CanWrite { get { return mProperty.CanWrite; } }
			public override MethodInfo[] GetAccessors(bool nonPublic) { return mProperty.GetAccessors(nonPublic); }
			public override MethodInfo GetGetMethod(bool nonPublic) { return mProperty.GetGetMethod(nonPublic); }
			public override MethodInfo GetSetMethod(bool nonPublic) { return mProperty.GetSetMethod(nonPublic); }
			public override ParameterInfo[] GetIndexParameters() { return mProperty.GetIndexParameters(); }
			public override object[] GetCustomAttributes(bool inherit) { return mProperty.GetCustomAttributes(inherit); }
			public override object[] GetCustomAttributes(Type attributeType, bool inherit) { return mProperty.GetCustomAttributes(attributeType, inherit); }
			public override bool IsDefined(Type attributeType, bool inherit) { return mProperty.IsDefined(attributeType, inherit); }

			/// <summary>
			/// Reads the entry; the bound arguments are used when none are given.
			/// </summary>
			public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
			{
				return mProperty.GetValue(obj, invokeAttr, binder, (index == null || index.Length == 0) ? mArguments : index, culture);
			}

			public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
			{
				mProperty.SetValue(obj, value, invokeAttr, binder, (index == null || index.Length == 0) ? mArguments : index, culture);
			}
		}

		/// <summary>
		/// A runtime type taken as a member (the actual type of a member's value, where the member
		/// declares a wider one); it stands for the type it wraps.
		/// </summary>
		public class CogTypeInfo : TypeDelegator
		{
			/// <param name="sourceMember">The member whose value has the type (null when not known).</param>
			public CogTypeInfo(Type wrappedType, MemberInfo sourceMember) : base(wrappedType)
			{
			}

			public Type WrappedType { get { return typeImpl; } }
		}

		/// <summary>
		/// A method bound to fixed arguments, read like a read-only property.
		/// </summary>
		public abstract class CogMethodInfo : MethodInfo
		{
		}

		/// <summary>
		/// The public instance properties of type that the property grid may show (those not marked
		/// Browsable(false)); with includeMethods, the public instance methods that take no
		/// arguments and return a value as well; with includeStatic, the static ones too.
		/// </summary>
		public static MemberInfo[] GetMemberInfos(object component, Type type, bool includeMethods)
		{
			return GetMemberInfos(component, type, includeMethods, false);
		}

		/// <summary>As above; with includeStatic, the static members too.</summary>
		public static MemberInfo[] GetMemberInfos(object component, Type type, bool includeMethods, bool includeStatic)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
			if (includeStatic)
				flags |= BindingFlags.Static;
			List<MemberInfo> members = new List<MemberInfo>();
			foreach (PropertyInfo property in type.GetProperties(flags))
			{
				if (!IsBrowsable(property))
					continue;
				members.Add(property);
			}
			if (includeMethods)
			{
				foreach (MethodInfo method in type.GetMethods(flags))
				{
					if (method.IsSpecialName || method.ReturnType == typeof(void) || method.GetParameters().Length != 0 || method.ContainsGenericParameters)
						continue;
					if (method.DeclaringType == typeof(object) || !IsBrowsable(method))
						continue;
					members.Add(method);
				}
			}
			return members.ToArray();
		}

		private static bool IsBrowsable(MemberInfo member)
		{
			object[] browsable = member.GetCustomAttributes(typeof(BrowsableAttribute), true);
			return browsable.Length == 0 || ((BrowsableAttribute)browsable[0]).Browsable;
		}

		/// <summary>
		/// One CogIndexedPropertyInfo for each entry that the component holds now: the indices of
		/// an IList, the keys of an IDictionary. An indexer of another object yields none.
		/// </summary>
		public static PropertyInfo[] ExpandIndexedProperty(PropertyInfo propertyInfo, object component)
		{
			if (propertyInfo == null)
				throw new ArgumentNullException("propertyInfo");
			List<PropertyInfo> expanded = new List<PropertyInfo>();
			ParameterInfo[] parameters = propertyInfo.GetIndexParameters();
			if (parameters.Length != 1)
				return expanded.ToArray();
			Type indexType = parameters[0].ParameterType;
			IDictionary dictionary = component as IDictionary;
			IList list = component as IList;
			if (dictionary != null)
			{
				foreach (object key in dictionary.Keys)
				{
					if (key != null && indexType.IsInstanceOfType(key))
						expanded.Add(new CogIndexedPropertyInfo(propertyInfo, new object[] { key }));
				}
			}
			else if (list != null && indexType == typeof(int))
			{
				for (int i = 0; i < list.Count; i++)
					expanded.Add(new CogIndexedPropertyInfo(propertyInfo, new object[] { i }));
			}
			return expanded.ToArray();
		}

		/// <summary>
		/// The type a member yields: a property's type, a method's return type, a field's type.
		/// </summary>
		public static Type GetReturnType(MemberInfo memberInfo)
		{
			if (memberInfo is PropertyInfo)
				return ((PropertyInfo)memberInfo).PropertyType;
			if (memberInfo is MethodInfo)
				return ((MethodInfo)memberInfo).ReturnType;
			if (memberInfo is FieldInfo)
				return ((FieldInfo)memberInfo).FieldType;
			if (memberInfo is Type)
				return (Type)memberInfo;
			throw new NotSupportedException("Unsupported member info type: " + (memberInfo == null ? "null" : memberInfo.GetType().Name));
		}

		/// <summary>
		/// Reads a property or field, or calls a method that takes no arguments.
		/// </summary>
		public static object GetValue(object component, MemberInfo memberInfo)
		{
			try
			{
				if (memberInfo is PropertyInfo)
					return ((PropertyInfo)memberInfo).GetValue(component, null);
				if (memberInfo is MethodInfo)
					return ((MethodInfo)memberInfo).Invoke(component, null);
				if (memberInfo is FieldInfo)
					return ((FieldInfo)memberInfo).GetValue(component);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException ?? ex;
			}
			throw new NotSupportedException("Unsupported member info type: " + (memberInfo == null ? "null" : memberInfo.GetType().Name));
		}

		/// <summary>
		/// GetValue of the member; where it fails, null unless throwOnError.
		/// </summary>
		public static object GetValue(object component, MemberInfo memberInfo, bool throwOnError)
		{
			try
			{
				return GetValue(component, memberInfo);
			}
			catch (Exception) when (!throwOnError)
			{
				return null;
			}
		}

		/// <summary>
		/// The value at the end of a terminal path (SplitPath's segments: casts, indexed properties,
		/// methods without arguments, properties and fields) from the component; where a segment can't
		/// be read, null unless throwOnError.
		/// </summary>
		public static object GetValue(object component, string path, bool throwOnError)
		{
			try
			{
				object value = component;
				foreach (string segment in SplitPath(RemoveExtraAssemblyInfoFromPath(path)))
				{
					if (value == null)
						throw new NullReferenceException("The path " + path + " reaches null before " + segment + ".");
					if (IsFormattedAsCast(segment))
					{
						Type type = Type.GetType(GetCastExpressionDestinationTypeName(segment), false);
						if (type != null && !type.IsInstanceOfType(value))
							throw new InvalidCastException("The value at " + segment + " is a " + value.GetType().FullName + ".");
						continue;
					}
					const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
					if (IsFormattedAsIndexedProperty(segment))
					{
						object key = GetIndexedPropertyArgument(segment);
						PropertyInfo indexer = value.GetType().GetProperties(flags).FirstOrDefault(p => p.Name == GetIndexedPropertyName(segment)
							&& p.GetIndexParameters().Length == 1 && p.GetIndexParameters()[0].ParameterType.IsInstanceOfType(key));
						if (indexer == null)
							throw new MissingMemberException(value.GetType().FullName, segment);
						value = GetValue(value, new CogIndexedPropertyInfo(indexer, new object[] { key }));
						continue;
					}
					string name = IsFormattedAsMethod(segment) ? GetMethodName(segment) : segment;
					MemberInfo member = value.GetType().GetMember(name, flags).FirstOrDefault(m => !(m is MethodInfo) || ((MethodInfo)m).GetParameters().Length == 0);
					if (member == null)
						throw new MissingMemberException(value.GetType().FullName, name);
					value = GetValue(value, member);
				}
				return value;
			}
			catch (Exception) when (!throwOnError)
			{
				return null;
			}
		}

		/// <summary>
		/// Writes the member at the end of a terminal path: the members before it are read from the component.
		/// </summary>
		public static void SetValue(object component, string path, object value)
		{
			MemberInfo[] chain = ConvertPathToMemberInfos(component, path);
			if (chain.Length == 0)
				throw new ArgumentException("The path names no member.", "path");
			object target = component;
			for (int i = 0; i < chain.Length - 1; i++)
				target = GetValue(target, chain[i]);
			SetValue(target, chain[chain.Length - 1], value);
		}

		/// <summary>
		/// The type a member yields, a runtime type taken as a member (CogTypeInfo) being the type it wraps.
		/// </summary>
		public static Type GetAdaptedReturnType(MemberInfo memberInfo)
		{
			Type type = GetReturnType(memberInfo);
			CogTypeInfo typeInfo = type as CogTypeInfo;
			return typeInfo != null ? typeInfo.WrappedType : type;
		}

		/// <summary>
		/// Writes a property or field, or calls a method that takes the one value.
		/// </summary>
		public static void SetValue(object component, MemberInfo memberInfo, object value)
		{
			try
			{
				if (memberInfo is PropertyInfo)
				{
					((PropertyInfo)memberInfo).SetValue(component, value, null);
					return;
				}
				if (memberInfo is MethodInfo && ((MethodInfo)memberInfo).GetParameters().Length == 1)
				{
					((MethodInfo)memberInfo).Invoke(component, new object[] { value });
					return;
				}
				if (memberInfo is FieldInfo)
				{
					((FieldInfo)memberInfo).SetValue(component, value);
					return;
				}
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException ?? ex;
			}
			throw new NotSupportedException("The member " + (memberInfo == null ? "null" : memberInfo.Name) + " cannot be set.");
		}

		/// <summary>(TypeName)</summary>
		public static string FormatNameAsCast(string typeName)
		{
			return "(" + typeName + ")";
		}

		/// <summary>Name[key1,key2]; string keys are quoted.</summary>
		public static string FormatNameAsIndexedProperty(string name, object[] keys)
		{
			return name + "[" + FormatArguments(keys) + "]";
		}

		/// <summary>Name(arg1,arg2); string arguments are quoted.</summary>
		public static string FormatNameAsParameterizedMethod(string name, object[] args)
		{
			return name + "(" + FormatArguments(args) + ")";
		}

		private static string FormatArguments(object[] args)
		{
			StringBuilder sb = new StringBuilder();
			if (args != null)
			{
				for (int i = 0; i < args.Length; i++)
				{
					if (i > 0)
						sb.Append(',');
					object arg = args[i];
					if (arg is string)
						sb.Append('"').Append(((string)arg).Replace("\"", "\\\"")).Append('"');
					else
						sb.Append(Convert.ToString(arg, CultureInfo.InvariantCulture));
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The segments of a terminal path such as ".Tools.Item[\"Tool1\"].(System.Int32)Count":
		/// split at the dots that are outside brackets, parentheses and quotes; empty segments are
		/// dropped.
		/// </summary>
		public static string[] SplitPath(string path)
		{
			List<string> segments = new List<string>();
			if (string.IsNullOrEmpty(path))
				return segments.ToArray();
			StringBuilder current = new StringBuilder();
			int depth = 0;
			bool quoted = false;
			for (int i = 0; i < path.Length; i++)
			{
				char c = path[i];
				if (quoted)
				{
					if (c == '\\' && i + 1 < path.Length)
					{
						current.Append(c).Append(path[++i]);
						continue;
					}
					if (c == '"')
						quoted = false;
				}
				else if (c == '"')
					quoted = true;
				else if (c == '[' || c == '(')
					depth++;
				else if (c == ']' || c == ')')
					depth--;
				else if (c == '.' && depth == 0)
				{
					if (current.Length > 0)
						segments.Add(current.ToString());
					current.Length = 0;
					continue;
				}
				// A cast closes a segment of its own: "(T)Name" is the cast "(T)" and then "Name".
				current.Append(c);
				if (c == ')' && depth == 0 && !quoted && current[0] == '(' && i + 1 < path.Length && path[i + 1] != '.')
				{
					segments.Add(current.ToString());
					current.Length = 0;
				}
			}
			if (current.Length > 0)
				segments.Add(current.ToString());
			return segments.ToArray();
		}

		/// <summary>
		/// The path of the segments, each after a dot; empty segments are left out.
		/// </summary>
		public static string ConcatPath(string[] segments)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string segment in segments)
			{
				if (!string.IsNullOrEmpty(segment))
					sb.Append('.').Append(segment);
			}
			return sb.ToString();
		}

		public static bool IsFormattedAsCast(string name)
		{
			return name != null && name.Length > 2 && name[0] == '(' && name[name.Length - 1] == ')';
		}

		public static string GetCastExpressionDestinationTypeName(string name)
		{
			if (!IsFormattedAsCast(name))
				throw new ArgumentException("Not a cast: " + name, "name");
			return name.Substring(1, name.Length - 2);
		}

		public static bool IsFormattedAsIndexedProperty(string name)
		{
			return name != null && !IsFormattedAsCast(name) && name.IndexOf('[') > 0 && name[name.Length - 1] == ']';
		}

		public static string GetIndexedPropertyName(string name)
		{
			if (!IsFormattedAsIndexedProperty(name))
				throw new ArgumentException("Not an indexed property: " + name, "name");
			return name.Substring(0, name.IndexOf('['));
		}

		/// <summary>
		/// The index of "Name[...]": a quoted key as a string, a whole number as an int.
		/// </summary>
		public static object GetIndexedPropertyArgument(string name)
		{
			if (!IsFormattedAsIndexedProperty(name))
				throw new ArgumentException("Not an indexed property: " + name, "name");
			int start = name.IndexOf('[') + 1;
			string argument = name.Substring(start, name.Length - 1 - start).Trim();
			if (argument.Length >= 2 && argument[0] == '"' && argument[argument.Length - 1] == '"')
				return argument.Substring(1, argument.Length - 2).Replace("\\\"", "\"");
			int index;
			if (int.TryParse(argument, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
				return index;
			return argument;
		}

		public static bool IsFormattedAsMethod(string name)
		{
			return name != null && !IsFormattedAsCast(name) && name.IndexOf('(') > 0 && name[name.Length - 1] == ')';
		}

		public static string GetMethodName(string name)
		{
			if (!IsFormattedAsMethod(name))
				throw new ArgumentException("Not a method: " + name, "name");
			return name.Substring(0, name.IndexOf('('));
		}

		/// <summary>
		/// The path with the version, culture and key of strong assembly names taken out of its
		/// casts, so that a path saved by another version resolves.
		/// </summary>
		public static string RemoveExtraAssemblyInfoFromPath(string path)
		{
			if (string.IsNullOrEmpty(path))
				return path;
			return System.Text.RegularExpressions.Regex.Replace(path, @",\s*(Version|Culture|PublicKeyToken)=[^,\)\]]*", "");
		}
	}
}
