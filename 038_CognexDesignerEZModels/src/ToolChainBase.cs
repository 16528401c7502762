/*
 * Holds the tools of one chain in a private list that callers see only through the read-only Tools
 * view. AddTool and RemoveTool change that list and then call overridable hooks for subclasses.
 * Run checks CanRun and hands off to the abstract InternalRun, and subclasses raise Executed
 * through OnExecuted.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.EZ.LinqEx;
using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.EZ.Models
{
	public abstract class ToolChainBase : IToolChain, IToolContainer, ILogSource
	{
		private readonly ObservableCollection<ITool> _tools = new ObservableCollection<ITool>();

		protected ToolChainBase()
		{
			Tools = new ToolCollection(_tools);
		}
		
		public event EventHandler Executed;

		public ITask Task { get; protected set; }

		public bool CanRun => true;

		public ToolCollection Tools { get; }
		
		public bool AddTool(ITool tool)
		{
			if (tool == null)
			{
				throw new ArgumentNullException(nameof(tool));
			}

			// Only a tool whose ToolChain already points at this chain is accepted, so ownership
			// must be set before adding.
			if (tool.ToolChain != this)
			{
				throw new ArgumentException(@"The tool is not associated with the current toolchain.", nameof(tool));
			}

			// A duplicate add returns false without logging or calling OnToolAdded.
			if (_tools.Contains(tool))
			{
				return false;
			}

			this.LogInfo($@"Adding tool : {tool.GetType().Name} {tool.Id}");
			_tools.Add(tool);
			OnToolAdded(tool);

			return true;
		}

		protected virtual void OnToolAdded(ITool tool)
		{
		}

		public bool RemoveTool(ITool tool)
		{
			if (_tools.Remove(tool))
			{
				tool.Dispose();
				// Every remaining input fed by the removed tool is disconnected; ToArray takes the
				// matches before any Source is changed.
				_tools.SelectMany(t => t.Inputs).Where(i => i.Source?.Tool == tool).ToArray()
					.ForEach(i => i.Source = null);
				OnToolRemoved(tool);

				return true;
			}

			return false;
		}

		protected virtual void OnToolRemoved(ITool tool)
		{
		}
		
		void IToolChain.Run()
		{
			Run();
		}

		public void Clear()
		{
			_tools.Clear();
		}

		public void Run()
		{
			if (!CanRun)
			{
				throw new InvalidOperationException();
			}

			InternalRun();
		}

		protected abstract void InternalRun();

		protected virtual void OnExecuted(EventArgs e)
		{
			Executed?.Invoke(this, e);
		}
	}
}
