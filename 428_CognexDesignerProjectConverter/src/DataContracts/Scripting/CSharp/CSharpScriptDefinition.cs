/*
 * Describes a C# script as a serializable IScriptDefinition. It holds the script's arguments,
 * class name, references, return type id, using statements, source text lines and referenced
 * components. The data contract writes these members in their Order values rather than in
 * declaration order. The constructor sets the list and array members to empty, so those members
 * are not null on a newly constructed definition.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.CSharp
{
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using Cognex.Designer.ProjectConverter.DataContracts.Core.Functions;
	using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;

	[DataContract]
	public class CSharpScriptDefinition : IScriptDefinition
	{
		/// <summary>
		/// Language has no DataMember, so it is not serialized; it always reports CSharp.
		/// </summary>
		public string Language
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return "CSharp"; }
		}

		[DataMember(Order = 1)]
		public ArgumentDescriptor[] Arguments
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// With Order 6, ScriptText is written after UsingStatements and before
		/// ReferencedComponents, even though it is declared second.
		/// </summary>
		[DataMember(Order = 6)]
		public string[] ScriptText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 2)]
		public string ClassName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 3)]
		public ScriptReferenceList References
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 4)]
		public string ReturnTypeId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 5)]
		public List<string> UsingStatements
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[DataMember(Order = 7)]
		public ScriptObjectReference[] ReferencedComponents
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CSharpScriptDefinition()
		{
			// ClassName, References and ReturnTypeId are not set here and stay null until they are
			// assigned.
			this.Arguments = new ArgumentDescriptor[0];
			this.ScriptText = new string[0];
			this.UsingStatements = new List<string>();
			this.ReferencedComponents = new ScriptObjectReference[0];
		}
	}
}
