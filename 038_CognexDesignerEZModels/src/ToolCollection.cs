/*
 * Read-only view over a chain's tool list that can also find a tool by Id.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cognex.Designer.EZ.Models
{
	public sealed class ToolCollection : ReadOnlyObservableCollection<ITool>
	{		
		private static readonly StringComparer __idComparer = StringComparer.OrdinalIgnoreCase;

		public ToolCollection(ObservableCollection<ITool> tools) : base(tools)
		{
		}
		
		/// <summary>
		/// Ids match ignoring case; the first match wins, or null when none matches.
		/// </summary>
		public ITool this[string name] => this.FirstOrDefault(t => __idComparer.Equals(name, t.Id));
	}
}
