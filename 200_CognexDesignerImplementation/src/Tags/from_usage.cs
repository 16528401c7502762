/*
 * Declares contracts for tag handling: validating paths, resolving memory tag sources, storing
 * persistent key-value data, and publishing functions for a tag.
 */
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Implementation.Tags
{
	public interface ITagPathValidator
	{
		/// <summary>
		/// Reports the outcome as a bool, with a message passed back through errorMessage.
		/// </summary>
		bool Validate(string path, out string errorMessage);
	}

	public interface ITagSourceResolver
	{
		int Priority { get; }
		IMemoryTagSource Resolve(string path);
	}

	public interface IMemoryTagResolver
	{
		bool IsValid(IMemoryTag tag);
		IMemoryTagSource ResolveTagSource(string path);
		void ValidateTagSource(IMemoryTag memoryTag);
		bool CheckForValidPath(string name, string selectedPath, out string errorContent);
	}

	public interface IPersistentTableStorage
	{
		bool TryGetValue(string key, Type expectedReturnType, out object value);
		void SetValue(string key, object value);
	}

	public interface ITagFunctionPublisher
	{
		List<IFunction> PublishFunctions(ITag tag);
		/// <summary>
		/// Takes an IEnumerable&lt;IFunction&gt;, so the List that PublishFunctions returns can be
		/// passed straight back.
		/// </summary>
		void UnpublishFunctions(IEnumerable<IFunction> functions);
	}
}
