/*
 * Collects .NET types, enums and a tree of completion entries, and turns them into a Tern JSON
 * type specification for JavaScript code completion. RegisterCustomType and RegisterEnumType walk
 * types by reflection. A type's public properties, methods and constructor with the most
 * parameters become descriptor entries, and the non-primitive types those entries use are
 * registered in turn. Three dictionaries hold this state across calls, and Root holds a separately
 * built tree of named entries. ToTernJsSpecification reads all of it at once, while
 * ClearCompletions resets only the tree.
 */
namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
	using System;
	using System.Collections.Generic;
	using System.Composition;
	using System.Linq;
	using System.Reflection;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
	using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	public class CodeCompletionLibrary
	{
		private readonly IScriptTypeDefinitions typeDefinitions;

		/// <summary>
		/// Keyed by assembly-qualified name, so same-named types from different namespaces are each
		/// kept here.
		/// </summary>
		private readonly Dictionary<string, TypeDescriptor> typeDescriptors;

		/// <summary>
		/// Keyed by the enum's simple name, and each value maps member labels to an int type.
		/// </summary>
		private readonly Dictionary<string, JObject> enumsToTypeSpecs;

		/// <summary>
		/// Keyed by simple type name, and each value is the constructor's signature as a descriptor
		/// string.
		/// </summary>
		private readonly Dictionary<string, JToken> constructorTypeSpecs;

		private string name;

		private CodeCompletionEntity root;

		public CodeCompletionLibrary(string name, [Import("JS")] IScriptTypeDefinitions typeDefinitions)
		{
			// The collections are created before the null check, so the fields are set even when
			// the constructor throws.
			this.typeDescriptors = new Dictionary<string, TypeDescriptor>();
			this.enumsToTypeSpecs = new Dictionary<string, JObject>();
			this.constructorTypeSpecs = new Dictionary<string, JToken>();
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			this.Name = name;
			this.typeDefinitions = typeDefinitions;
			this.Root = new CodeCompletionEntity("root", null);
		}

		public string Name
		{
			get
			{
				return name;
			}

			private set
			{
				name = value;
			}
		}

		public CodeCompletionEntity Root
		{
			get
			{
				return root;
			}

			private set
			{
				root = value;
			}
		}

		/// <summary>
		/// Registered types, enums and constructors survive this; only the entry tree is replaced.
		/// </summary>
		public void ClearCompletions()
		{
			this.Root = new CodeCompletionEntity("root", null);
		}

		public string ToTernJsSpecification()
		{
			JObject specFormat = new JObject();
			specFormat.Add("!name", Name);

			// Definitions are deduplicated by simple name, so of two types named Foo only the
			// first one enumerated appears under "!define".
			JObject definitions = new JObject();
			foreach (TypeDescriptor value in typeDescriptors.Values)
			{
				if (!definitions.TryGetValue(value.Name, out var _))
				{
					definitions.Add(value.Name, value.JObject);
				}
			}

			specFormat.Add("!define", definitions);

			// Enums and constructors go in as top-level keys beside "!name" and "!define", and
			// JObject.Add throws if a key repeats.
			foreach (var enm in this.enumsToTypeSpecs)
			{
				specFormat.Add(enm.Key, enm.Value);
			}

			foreach (var ctor in this.constructorTypeSpecs)
			{
				specFormat.Add(ctor.Key, ctor.Value);
			}

			// The entry tree is written last, each child becoming another top-level key.
			CreateCompletionsJson(specFormat, Root);

			return specFormat.ToString();
		}

		public void RegisterEnumType(Type enumType)
		{
			// A second enum with the same simple name from another namespace is silently ignored.
			if (this.enumsToTypeSpecs.ContainsKey(enumType.Name))
			{
				return;
			}

			JObject enumValuesObject = new JObject();
			GetEnumValuesFrom(enumType, enumValuesObject);

			this.enumsToTypeSpecs.Add(enumType.Name, enumValuesObject);
		}

		/// <summary>
		/// A type is reflected at most once and recursion covers every type its members use, so
		/// registering one root type can pull in a whole graph.
		/// </summary>
		public void RegisterCustomType(Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}

			if (DotNetToTypeSpecification.IsJsPrimitiveType(type))
			{
				return;
			}

			if (type.IsGenericType)
			{
				return;
			}

			string key;
			if (type.IsArray)
			{
				// Arrays are described through their element type, for example Foo[] registers
				// Foo, and the array itself gets no entry.
				this.RegisterCustomType(type.GetElementType());
				return;
			}
			else
			{
				key = type.AssemblyQualifiedName;
			}

			// AssemblyQualifiedName is null for generic type parameters, which therefore get no
			// entry.
			if (key == null)
			{
				return;
			}

			if (typeDescriptors.ContainsKey(key))
			{
				return;
			}

			List<Type> extraTypes;
			JObject jo = GetBasicTypeJo(type, out extraTypes);
			// The descriptor is stored before recursing, so a type that refers back to itself
			// stops at the ContainsKey check above.
			typeDescriptors.Add(key, new TypeDescriptor(type.Name, jo));

			foreach (var extraType in extraTypes)
			{
				this.RegisterCustomType(extraType);
			}
		}

		private void AddCtors(Type type, ConstructorInfo ctor, List<Type> extraTypes)
		{
			// Checking the enum names keeps a constructor key from clashing with an enum key in
			// the output.
			if (this.enumsToTypeSpecs.ContainsKey(type.Name) || this.constructorTypeSpecs.ContainsKey(type.Name))
			{
				return;
			}

			var funcParams = ctor.GetParameters();
			var funcSpec = this.CreateFunctionSpec(funcParams, type);

			if (funcSpec == null)
			{
				return;
			}

			// One constructor entry per type name; the first type of a simple name keeps it.
			this.constructorTypeSpecs.Add(type.Name, new JValue(funcSpec.ToDescriptorFormat()));
			extraTypes.AddRange(funcParams.Select(p => p.ParameterType).Where(t => !DotNetToTypeSpecification.IsJsPrimitiveType(t)));
		}

		private void AddMethodsTo(
			MethodInfo methodInfo,
			JObject jo,
			List<Type> extraTypes)
		{
			// SpecialName covers property accessors and operators, and properties are already
			// described separately.
			if (methodInfo.Attributes.HasFlag(MethodAttributes.SpecialName))
			{
				return;
			}

			var key = GetNameLabelForType(methodInfo);

			// Among overloads the first one reflected wins, and a method named like a property
			// already added is dropped.
			if (jo.TryGetValue(key, out var _))
			{
				return;
			}

			var funcParams = methodInfo.GetParameters();
			var funcSpec = this.CreateFunctionSpec(funcParams, methodInfo.ReturnType);

			if (funcSpec == null)
			{
				return;
			}

			jo.Add(key, funcSpec.ToDescriptorFormat());
			// Union removes duplicates, so a type used several times in one signature is queued
			// once.
			extraTypes.AddRange(funcParams.Select(p => p.ParameterType).Union(new[] { methodInfo.ReturnType }).Where(t => !DotNetToTypeSpecification.IsJsPrimitiveType(t)));
		}

		private void AddPropertiesTo(PropertyInfo propInfo, JObject jo, List<Type> extraTypes)
		{
			var key = GetNameLabelForType(propInfo);
			if (jo.TryGetValue(key, out var _))
			{
				return;
			}

			jo.Add(key, DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, propInfo.PropertyType).ToDescriptorFormat());

			if (!DotNetToTypeSpecification.IsJsPrimitiveType(propInfo.PropertyType))
			{
				extraTypes.Add(propInfo.PropertyType);
			}
		}

		private FunctionTypeSpecification CreateFunctionSpec(ParameterInfo[] funcParams, Type returnType)
		{
			List<KeyValuePair<string, ITypeSpecification>> paramSpecs = funcParams.Select(x => new KeyValuePair<string, ITypeSpecification>(x.Name, DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, x.ParameterType))).ToList();

			// Any ref or out parameter makes the member unusable here, and callers skip it when
			// they get null.
			var hasByRefParam = funcParams.Any(p => p.ParameterType.IsByRef);
			if (hasByRefParam)
			{
				return null;
			}

			// A void method gets a null ReturnType rather than a void specification.
			var funcSpec = new FunctionTypeSpecification
			{
				Parameters = paramSpecs,
				ReturnType = returnType != typeof(void) ? DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, returnType) : null
			};

			return funcSpec;
		}

		private string GetNameLabelForType(MemberInfo typeEx)
		{
			// A ScriptAlias for language "JS", matched case-insensitively, replaces the member
			// name, for example an alias "run" for Execute.
			var aliases = new AttributeLoader<ScriptAliasAttribute>(typeEx).GetMultiple();
			var jsAlias = aliases.FirstOrDefault(a => string.Equals(a.LanguageId, "JS", StringComparison.OrdinalIgnoreCase));

			if (jsAlias == null)
			{
				return typeEx.Name;
			}

			return jsAlias.Alias;
		}

		private void GetEnumValuesFrom(Type enumType, JObject jo)
		{
			Type t = enumType;
			FieldInfo[] fields = t.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				var field = fields[i];
				// value__ is the instance field that holds an enum's underlying value, not a
				// member.
				if (field.Name.Equals("value__"))
				{
					continue;
				}

				var key = GetNameLabelForType(field);
				// Every member is typed as int, whatever the enum's underlying type is.
				jo.Add(key, DotNetToTypeSpecification.GetTypeSpecificationFor(typeDefinitions, typeof(int)).ToDescriptorFormat());
			}
		}

		private JObject GetBasicTypeJo(Type t, out List<Type> typesMethodsUse)
		{
			typesMethodsUse = new List<Type>();

			JObject jo = new JObject();

			// Properties are added before methods, so on a name clash the property entry is the
			// one kept.
			var validProperties = from p in t.GetProperties()
								  where !p.IsFrameworkDefined()
								  where !Attribute.IsDefined(p, typeof(ExcludeFromIntellisenseAttribute))
								  select p;

			using (IEnumerator<PropertyInfo> localProperties = validProperties.GetEnumerator())
			{
				while (localProperties.MoveNext())
				{
					var prop = localProperties.Current;
					this.AddPropertiesTo(prop, jo, typesMethodsUse);
				}
			}

			var validMethods = from m in t.GetMethods()
							   where !m.IsFrameworkDefined()
							   where !Attribute.IsDefined(m, typeof(ExcludeFromIntellisenseAttribute))
							   select m;

			using (IEnumerator<MethodInfo> methods = validMethods.GetEnumerator())
			{
				while (methods.MoveNext())
				{
					var method = methods.Current;
					this.AddMethodsTo(method, jo, typesMethodsUse);
				}
			}

			// The stable sort plus LastOrDefault picks the constructor with the most parameters,
			// and among equal counts the last one listed. For constructors with 0, 2 and 1
			// parameters, the 2-parameter one is chosen.
			ConstructorInfo ctor = (from c in t.GetConstructors()
									where !Attribute.IsDefined(c, typeof(ExcludeFromIntellisenseAttribute))
									orderby c.GetParameters().Count()
									select c).LastOrDefault();

			if (ctor != null)
			{
				this.AddCtors(t, ctor, typesMethodsUse);
			}

			return jo;
		}

		private void CreateCompletionsJson(JObject specsObject, CodeCompletionEntity root)
		{
			// Each child becomes an object keyed by its name holding "!type" and "!doc", and its
			// own children nest inside that object.
			foreach (var child in root.Children)
			{
				JObject current = new JObject();
				specsObject.Add(child.Name, current);

				if (child.Type != null)
				{
					current.Add("!type", (string)child.Type.ToDescriptorFormat());
				}

				if (!string.IsNullOrWhiteSpace(child.Description))
				{
					current.Add("!doc", (string)child.Description);
				}

				if (child.Children.Count > 0)
				{
					this.CreateCompletionsJson(current, child);
				}
			}
		}
	}
}
