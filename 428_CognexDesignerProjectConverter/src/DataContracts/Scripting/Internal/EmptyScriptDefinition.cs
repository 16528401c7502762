/*
 * An IScriptDefinition with no script content. Arguments, ScriptText and ReferencedComponents
 * always read as new empty arrays, and their setters drop any value they are given. Only
 * ReturnTypeId keeps a value. Language always reports CSharp.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using Cognex.Designer.ProjectConverter.DataContracts.Core.Functions;

	[DataContract]
	public class EmptyScriptDefinition : IScriptDefinition
	{
		public string Language
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return "CSharp"; }
		}

		[DataMember(Order = 1)]
		public ArgumentDescriptor[] Arguments
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A fresh array is built on each read, so two reads never return the same
				// instance.
				return new ArgumentDescriptor[0];
			}

			// The setter gives the data member somewhere to write when deserializing; the incoming
			// value is dropped.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ScriptObjectReference[] ReferencedComponents
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new ScriptObjectReference[0];
			}
		}

		/// <summary>
		/// ScriptText has no DataMember here, so it is not serialized, and assigning to it has no
		/// effect.
		/// </summary>
		public string[] ScriptText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new string[0];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember(Order = 2)]
		public string ReturnTypeId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmptyScriptDefinition()
		{
		}
	}
}
