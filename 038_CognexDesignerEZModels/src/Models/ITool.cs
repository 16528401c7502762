using System;
using System.Collections.Generic;
using Cognex.Designer.EZ.Models.Terminals;

namespace Cognex.Designer.EZ.Models
{
	/// <summary>
	/// A tool of a tool chain: it belongs to one chain, is found by its id and reads its inputs
	/// from the output terminals of other tools.
	/// </summary>
	public interface ITool : IDisposable
	{
		string Id { get; }

		IToolChain ToolChain { get; }

		IEnumerable<IInputTerminal> Inputs { get; }
	}
}
