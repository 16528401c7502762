/*
 * Turns .NET types into a Tern JSON type definition by reflection, for script code completion.
 * RegisterCustomType walks a type's public properties, methods and widest constructor, stores a
 * descriptor keyed by assembly-qualified name, and then recurses into the non-primitive types
 * those members use. Enums are registered separately, and constructors become top-level functions
 * keyed by simple type name. ToTernJsSpecification later merges this state with the Root entity
 * tree, so types must be registered before it is called to appear in the output.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
using Newtonsoft.Json.Linq;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
    /// <summary>
    /// Represents a collection of CodeCompletionEntity objects and the types generated from them.
    /// </summary>
    public partial class CodeCompletionLibrary
    {
        /// <summary>
        /// Supplies the type specification for every property, return value, parameter and enum
        /// field written by this class.
        /// </summary>
        private readonly IScriptTypeDefinitions _typeDefinitions;

        // not using a HashSet here to maintain order of insertion
        // although it wouldn't cause too many problems if the order of
        // the types here were otherwise jumbled
        private readonly Dictionary<string, TypeDescriptor> _customTypes;

        /// <summary>
        /// Keyed by the enum's simple Name; each value maps field script names to an int
        /// specification and is emitted as a top-level entry.
        /// </summary>
        private readonly Dictionary<string, JObject> _enums;

        /// <summary>
        /// Constructor signatures keyed by the simple type name; each value is a JValue holding the
        /// descriptor string.
        /// </summary>
        private readonly Dictionary<string, JToken> _functions;

        public CodeCompletionLibrary(
            string name, 
            [Import("JS")]IScriptTypeDefinitions typeDefinitions)
        {
            this._customTypes = new Dictionary<string, TypeDescriptor>();
            this._enums = new Dictionary<string, JObject>();
            this._functions = new Dictionary<string, JToken>();

            _typeDefinitions = typeDefinitions;
            if (name == null) throw new ArgumentNullException("name");
            this.Name = name;
            this.Root = new CodeCompletionEntity("", null);
        }

        /// <summary>Name of this instance.</summary>
        public string Name { get; private set; }

        /// <summary>Root node of the code completion hierarchy.</summary>
        public CodeCompletionEntity Root { get; private set; }

        /// <summary>
        /// Sets the root node to an empty one.
        /// </summary>
        public void ClearCompletions()
        {
            // Only the entity tree is reset; registered types, enums and constructor functions
            // stay and are still emitted.
            this.Root = new CodeCompletionEntity("", null);
        }

        /// <summary>Format is described in the Tern documentation.</summary>
        public string ToTernJsSpecification()
        {
            // Output order is "!name", then "!define", then enums, then constructor functions,
            // then the Root entities.
            JObject spec = new JObject();
            spec.Add("!name", this.Name);

            JObject defsProperty = new JObject();
            // Descriptors are keyed by assembly-qualified name, so two types in different
            // namespaces can share a simple Name; the first one registered wins here, which is why
            // insertion order is kept.
            foreach (TypeDescriptor descriptor in this._customTypes.Values)
                if (!defsProperty.TryGetValue(descriptor.Name, out _))
                    defsProperty.Add(descriptor.Name, descriptor.JObject);
            spec.Add("!define", defsProperty);

            foreach (KeyValuePair<string, JObject> kv in this._enums)
                spec.Add(kv.Key, kv.Value);

            foreach (KeyValuePair<string, JToken> kv in this._functions)
                spec.Add(kv.Key, kv.Value);

            // AddEntities writes the Root hierarchy into the same object, after the type data.
            this.AddEntities(spec, this.Root);

            return spec.ToString();
        }

        public void RegisterEnumType(Type enumType)
        {
            // Deduplicated by simple name, so a second enum with the same name from another
            // namespace is ignored.
            if (this._enums.ContainsKey(enumType.Name))
                return;

            JObject props = new JObject();
            this.AddEnumFields(enumType, props);
            this._enums.Add(enumType.Name, props);
        }

        public void RegisterCustomType(Type type)
        {
            if (type is null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // types that the Ace editor can provide code-completion for "out of the box"
            if (type.IsJsPrimitiveType())
                return;

            // Generic types such as List<int> are skipped entirely, and their type arguments are
            // not registered either.
            if (type.IsGenericType)
            {
                return;
            }

            // arrays can be treated like their child types, as in javascript.
            if (type.IsArray)
            {
                // For example, Foo[] registers Foo, and int[] stops at the primitive check on the
                // recursive call.
                RegisterCustomType(type.GetElementType());
                return;
            }

            // AssemblyQualifiedName can be null, for example for generic type parameters; such
            // types are skipped.
            string name = type.AssemblyQualifiedName;
            if (name == null || this._customTypes.ContainsKey(name))
                return;
            
            JObject members = this.GetMemberCompletions(type, out var properties);
            // The type is added before the recursion, so cycles (A has a B property and B has an A
            // property) stop at the ContainsKey check.
            this._customTypes.Add(name, new TypeDescriptor(type.Name, members));

            // The list also holds parameter and return types and may repeat a type; repeats return
            // early at the ContainsKey check.
            foreach (Type t in properties)
                RegisterCustomType(t);
        }

        /// <summary>
        /// The function is keyed by c.Name and its return type is c itself, so a name already used
        /// by an enum or function gets no constructor entry.
        /// </summary>
        private void AddConstructor(Type c, ConstructorInfo ci, List<Type> subTypes)
        {
            if (this._enums.ContainsKey(c.Name) || this._functions.ContainsKey(c.Name))
                return;

            ParameterInfo[] parameters = ci.GetParameters();
            FunctionTypeSpecification spec = GetFunctionSpecification(parameters, c);
            if (spec == null)
                return;

            this._functions.Add(c.Name, new JValue(spec.ToDescriptorFormat()));
            subTypes.AddRange(parameters.Select(p => p.ParameterType).Where(t => !t.IsJsPrimitiveType()));
        }

        private void AddMethod(MethodInfo def, JObject target, List<Type> subTypes)
        {
            // SpecialName drops property accessors such as get_Name and operator methods, leaving
            // ordinary methods only.
            if (def.Attributes.HasFlag(MethodAttributes.SpecialName))
                return;

            string scriptName = this.ScriptNameFor(def);
            // The first overload wins, and a property added earlier with the same script name
            // hides the method.
            if (target.TryGetValue(scriptName, out _))
                return;

            ParameterInfo[] parameters = def.GetParameters();
            FunctionTypeSpecification spec = GetFunctionSpecification(parameters, def.ReturnType);

            if (spec == null)
                return;

            target.Add(scriptName, spec.ToDescriptorFormat());
            // Union removes repeats, so Foo(Bar a, Bar b) returning Bar queues Bar once.
            subTypes.AddRange(parameters.Select(p => p.ParameterType).Union(new[] { def.ReturnType }).Where(t => !t.IsJsPrimitiveType()));
        }

        private void AddProperty(PropertyInfo def, JObject target, List<Type> subTypes)
        {
            string scriptName = this.ScriptNameFor(def);
            if (target.TryGetValue(scriptName, out _))
                return;
            // Properties are written as plain type specifications rather than functions.
            target.Add(scriptName, this._typeDefinitions.GetTypeSpecificationFor(def.PropertyType).ToDescriptorFormat());

            if (!def.PropertyType.IsJsPrimitiveType())
                subTypes.Add(def.PropertyType);
        }

        private FunctionTypeSpecification GetFunctionSpecification(ParameterInfo[] parameters, Type returnType)
        {
            List<KeyValuePair<string, ITypeSpecification>> args =
                parameters
                    .Select(this.ToParameterSpecification)
                    .ToList();

            // can't handle the out or ref parameters
            if (parameters.Any(p => p.ParameterType.IsByRef))
                return null;

            return new FunctionTypeSpecification
            {
                Parameters = args,
                ReturnType = returnType != typeof(void) ? this._typeDefinitions.GetTypeSpecificationFor(returnType) : null
            };
        }

        #region JSON Generation
        private string ScriptNameFor(MemberInfo a)
        {
            // Uses the first alias whose LanguageId matches the literal case-insensitively;
            // otherwise the member's own name is used.
            ScriptAliasAttribute aliasAttribute = new AttributeLoader<ScriptAliasAttribute>(a).GetMultiple().FirstOrDefault(v => string.Equals(v.LanguageId, "LANGUAGE_ID", StringComparison.OrdinalIgnoreCase));
            if (aliasAttribute != null)
                return aliasAttribute.Alias;
            return a.Name;
        }

        private void AddEnumFields(Type from, JObject target)
        {
            foreach (FieldInfo field in from.GetFields())
            {
                // Skips the instance field that holds an enum's underlying value, leaving only the
                // named constants.
                if (field.Name.Equals("value__"))
                    continue;

                string tName = this.ScriptNameFor(field);
                // Every constant is typed as int, whatever the enum's underlying type is.
                target.Add(tName, this._typeDefinitions.GetTypeSpecificationFor(typeof(int)).ToDescriptorFormat());
            }
        }

        private JObject GetMemberCompletions(Type type, out List<Type> propertyTypes)
        {
            propertyTypes = new List<Type>();

            JObject props = new JObject();

            // Properties are added before methods, so on a script-name clash the property is kept.
            foreach (PropertyInfo property in type.GetProperties().Where(p => !ReflectionExtensions.IsFrameworkDefined(p)).Where(m => !System.Attribute.IsDefined(m, typeof(ExcludeFromIntellisenseAttribute))))
            {
                this.AddProperty(property, props, propertyTypes);
            }

            MethodInfo[] methods = type.GetMethods();
            foreach (MethodInfo method in methods.Where(m => !ReflectionExtensions.IsFrameworkDefined(m)).Where(m => !Attribute.IsDefined(m, typeof(ExcludeFromIntellisenseAttribute))))
            {
                this.AddMethod(method, props, propertyTypes);
            }

            // generate the constructor type
            ConstructorInfo constructor = type.GetConstructors()
                .Where(prop => !Attribute.IsDefined(prop, typeof(ExcludeFromIntellisenseAttribute)))
                .OrderBy(p => p.GetParameters().Count())
                .LastOrDefault();
            
            if (constructor != null)
                this.AddConstructor(type, constructor, propertyTypes);

            return props;
        }

        private KeyValuePair<string, ITypeSpecification> ToParameterSpecification(ParameterInfo param)
        {
            // Pairs the parameter name with its type specification; ref and out types still pass
            // through here before GetFunctionSpecification rejects them.
            return new KeyValuePair<string, ITypeSpecification>(param.Name, this._typeDefinitions.GetTypeSpecificationFor(param.ParameterType));
        }
        #endregion
    }
}
