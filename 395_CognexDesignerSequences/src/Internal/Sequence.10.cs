/*
 * Holds and runs a sequence of blocks joined by links from one block's output pin to another
 * block's input pin. Adding or removing children keeps links, parent references and the block
 * execution order in step: registering a block re-sorts the blocks by position, and removing a
 * block drops its links. Execute runs the sorted blocks one after another, copying link values
 * into each block before running it, and stops running further blocks after an error unless the
 * optional "RunsTasks" script absorbs it. After each run, the "AsynchronousCompleteExecute" script
 * runs, a results snapshot is taken and SequenceComplete is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Sequences.Internal
{
	[Managed]
	public partial class Sequence : ProjectComponentContainer, IBlock, IApplicationComponent, IEventSource, IScriptableObject, IExportable
	{
		static Sequence()
		{
			// The logger is created once per type and shared by every sequence instance.
			s_logger = LogManager.GetLogger(typeof (Sequence));
		}

		private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			// Copies the handler to a local first, so a listener detaching between the null check
			// and the call cannot cause a null dereference.
			if (ScriptsModified != null)
			{
				ScriptsModified(this, e);
			}
		}

		public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

		public event EventHandler<TriggeredEventArgs> Triggered;

		IEnumerable<IBlock> IBlock.Children { get { return Blocks; } }

		public IEnumerable<IBlock> Blocks
		{
			get { return ChildComponents.OfType<IBlock>(); }
		}

		public IEnumerable<SequenceLink> Links
		{
			get { return ChildComponents.OfType<SequenceLink>(); }
		}

		[Saved]
		public virtual string Comment { get; set; }

		[Saved]
		public ExpressionData Condition { get; set; }

		public bool Enabled
		{
			// Evaluates Condition on every read, so the answer can change between reads; a null
			// Condition means enabled.
			get { return CheckConditions(); }
		}

		[Published]
		public double ExecutionTime
		{
			// Reads 0 before the first run, when no results object exists yet; the setter assumes
			// one exists.
			get { return m_sequenceExecutionResults == null ? 0 : m_sequenceExecutionResults.ProcessingTime; }
			private set
			{
				m_sequenceExecutionResults.ProcessingTime = value;
				OnPropertyChanged(() => ExecutionTime);
			}
		}

		public IEvent[] Events
		{
			get
			{
				// Exposes the trigger event only when the system supports triggers, and builds a
				// new array on each read.
				return m_systemInformation.IsFeatureSupported(SystemFeatures.Triggers) ? new[] {m_triggerEvent} : new IEvent[] {};
			}
		}

		public IControlRegion Controller { get; set; }

		[Published]
		public bool IsRunning
		{
			get { return m_isRunning; }
			private set
			{
				m_isRunning = value;
				OnPropertyChanged(nameof(IsRunning));
			}
		}

		[Published]
		public bool HasError
		{
			// Any result other than OK counts as an error; reads false before the first run.
			get { return m_sequenceExecutionResults == null ? false : m_sequenceExecutionResults.Result != BlockResultStatus.OK; }
			private set
			{
				m_sequenceExecutionResults.Result = value ? BlockResultStatus.Error : BlockResultStatus.OK;
				OnPropertyChanged("HasError");
			}
		}

		public virtual PinCollection Inputs
		{
			get { return m_inputs; }
			// Assignments are ignored; the pin collections are fixed for the sequence.
			set { }
		}

		public virtual PinCollection Outputs
		{
			get { return m_outputs; }
			set { }
		}

		[Saved]
		public double OffsetX
		{
			get { return m_offsetX; }
			set
			{
				m_offsetX = value;
				OnPropertyChanged("OffsetX");
			}
		}

		[Saved]
		public double OffsetY
		{
			get { return m_offsetY; }
			set
			{
				m_offsetY = value;
				OnPropertyChanged("OffsetY");
			}
		}

		IApplicationComponent IBlock.Parent { get; set; }

		BlockStatus IBlock.Status
		{
			get { return m_sequenceExecutionResults; }
		}

		public SequenceExecutionResults Status
		{
			get { return m_sequenceExecutionResults; }
		}

		public int ThreadID { get; set; }

		/// <summary>
		/// Validates every argument before creating anything, so a rejected call leaves the
		/// sequence unchanged.
		/// </summary>
		public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (sourcePath == null)
			{
				throw new ArgumentNullException("sourcePath");
			}
			if (destination == null)
			{
				throw new ArgumentNullException("destination");
			}
			if (destinationPath == null)
			{
				throw new ArgumentNullException("destinationPath");
			}
			if (!source.Outputs.ContainsKey(sourcePath))
			{
				throw new ArgumentException("sourcePath");
			}
			if (!destination.Inputs.ContainsKey(destinationPath))
			{
				throw new ArgumentException("destinationPath");
			}
			// Both blocks must already be children of this sequence, not merely have matching
			// pins.
			if (!Blocks.Contains(source))
			{
				throw new ArgumentException("Source block not found.", "source");
			}
			if (!Blocks.Contains(destination))
			{
				throw new ArgumentException("Destination block not found.", "destination");
			}

			var newLink = new SequenceLink(m_application)
			{
				Source = source,
				SourcePath = sourcePath,
				Destination = destination,
				DestinationPath = destinationPath
			};
			// If a link already exists to the destination pin, remove it.
			if (IsDestinationPinLinked(newLink.DestinationName, destinationPath))
			{
				// Replacing the old link keeps at most one incoming link per destination pin among
				// links made here.
				SequenceLink link = GetLinkFromDestinationPin(newLink.DestinationName, destinationPath);
				RemoveChild(link);
			}
			AddChild(newLink);
			if (newLink.DestinationPin != null)
			{
				// A linked pin takes its value from the link, so any operation previously set on
				// it is dropped.
				newLink.DestinationPin.Operation = null;
			}

			try
			{
				newLink.CopyData();
			}
			catch (Exception e)
			{
				// A failed initial copy is only logged; the link stays in place and is copied
				// again before the destination runs.
				s_logger.DebugException("Failed to copy data.", e);
			}
		}

		public bool IsLinkConnected(string blockName, string pinName)
		{
			foreach (SequenceLink c in Links)
			{
				// Matches names case-insensitively and counts a pin as connected at either end of
				// a link, unlike the case-sensitive destination lookups below.
				if (string.Compare(c.SourceName, blockName, true) == 0 && string.Compare(c.SourcePath, pinName, true) == 0 ||
				    string.Compare(c.DestinationName, blockName, true) == 0 && string.Compare(c.DestinationPath, pinName, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		public void CopyLinkValues(IBlock destination)
		{
			foreach (SequenceLink link in Links)
			{
				// Only links ending at the given block are copied, in the order Links returns
				// them.
				if (link.Destination != destination)
					continue;

				link.CopyData();
			}
		}

		// Guards the overrun check and the claim of a run, so two triggers on different threads
		// cannot both start one.
		private readonly object runLock = new object();

		/// <summary>
		/// Runs one pass over the blocks, or raises Triggered instead if a run is already in
		/// progress.
		/// </summary>
		public void Execute()
		{
			string errorMessage = null;

			if (s_logger.IsDebugEnabled)
			{
				s_logger.Debug("Entering Sequence Block '{0}'.", new object[]
				{
					Handle.Name
				});
			}

			// Abort if the executable is already running
			bool alreadyRunning;
			lock (runLock)
			{
				// Reading and setting the flag together under the lock makes the check and the
				// claim one step.
				alreadyRunning = m_isRunning;
				m_isRunning = true;
			}
			if (alreadyRunning)
			{
				NotifyOverrun();
				return;
			}

			// A fresh result object is created after the overrun check, so an overrunning call
			// leaves the results of the run in progress untouched.
			m_sequenceExecutionResults = new SequenceExecutionResults(this);

			try
			{
				IsRunning = true;

				// Start the stopwatch.
				m_stopwatch.Restart();

				// Blocks run in the order UpdateGroupOrder computed; with no order yet, the run
				// completes with nothing executed.
				if (m_sortedBlocks != null)
				{
					foreach (var block in m_sortedBlocks)
					{
						// Blocks with a Controller are skipped here. Once errorMessage is set, the
						// short-circuit stops every later block, including the copy. If a copy
						// fails but RunsTasks absorbs the error, the block is skipped and the loop
						// goes on.
						if (block.Controller == null && block.Enabled && string.IsNullOrEmpty(errorMessage) &&
						    TryCopyLinkValues(block, m_sequenceExecutionResults, out errorMessage))
						{
							TryExecute(block, m_sequenceExecutionResults, out errorMessage);
						}
					}
					if (string.IsNullOrEmpty(errorMessage))
					{
						// IsComplete is set only when no unabsorbed error occurred, not merely
						// when the loop ends.
						m_sequenceExecutionResults.IsComplete = true;
					}
				}

				IsRunning = false;
			}
			catch (Exception e)
			{
				s_logger.WarnException("Failed executing.", e);
				IsRunning = false;
				// An exception outside block handling becomes the run's error message, so it is
				// reported in the finally step below.
				errorMessage = e.Message;
			}
			finally
			{
				IsRunning = false;
				try
				{
					// The completion script and pin snapshots run before the stopwatch is read, so
					// their time counts toward ExecutionTime.
					RunScript("AsynchronousCompleteExecute");

					m_sequenceExecutionResults.InputPinResults = PinResultCollection.FromPins(Inputs.Values);
					m_sequenceExecutionResults.OutputPinResults = PinResultCollection.FromPins(Outputs.Values);

					OnExecuteComplete();

					double executionTime = m_stopwatch.Elapsed.TotalMilliseconds;
					ExecutionTime = executionTime;
					if (!string.IsNullOrEmpty(errorMessage))
					{
						// HasError is derived from the collected message rather than the child
						// statuses, so an absorbed block error leaves HasError false.
						HasError = true;
						m_sequenceExecutionResults.ErrorMessage = errorMessage;
					}
					else
					{
						HasError = false;
					}
					ExecutionTime = executionTime;

					if (SequenceComplete != null)
					{
						// Listeners receive the same results object that Status exposes until the
						// next run replaces it.
						SequenceComplete(this, new SequenceCompleteEventArgs(m_sequenceExecutionResults));
					}

					if (s_logger.IsTraceEnabled)
					{
						s_logger.Trace("Sequence {0} execution completed.", new object[] {Handle.Name});
					}
				}
				catch (Exception e)
				{
					// Failures during completion are logged and swallowed, so Execute itself never
					// throws from this step.
					s_logger.WarnException("Failed completing execution.", e);
				}
			}
		}

		public virtual void CompleteInitialization()
		{
			Prepare();
		}

		public virtual void FillPinOperations()
		{
		}

		public void Prepare()
		{
		}

		/// <summary>
		/// An input pin removes links ending at it; an output pin removes links starting at it.
		/// Matching uses the pin's parent and exact name.
		/// </summary>
		public void RemoveLinks(Pin sequencePin)
		{
			// Cache all of the links.  If we don't, then the Items property
			// gets changed while we're going through RemoveChild and removing 
			// items.
			SequenceLink[] links = Links.ToArray();
			for (int i = 0; i < links.Length; i++)
			{
				SequenceLink link = links[i];
				// Remove destination pin links.
				if (sequencePin.IsInput && link.Destination == sequencePin.Parent && link.DestinationPath == sequencePin.Name)
				{
					RemoveChild(link);
				}
					// Remove source pin links.
				else if (!sequencePin.IsInput && link.Source == sequencePin.Parent && link.SourcePath == sequencePin.Name)
				{
					RemoveChild(link);
				}
			}
		}

		public void UpdateOrder()
		{
			UpdateGroupOrder();
		}

		public virtual bool CanExport()
		{
			return true;
		}

		public virtual ProjectContent Export()
		{
			return ProjectContentFactories.ToContent(this, null, true);
		}

		public override bool CanContain(Type childType)
		{
			// Sequences and tasks cannot be nested inside a sequence.
			return base.CanContain(childType) && childType != typeof (Sequence) && childType != typeof (Task);
		}

		protected override void OnAddChild(IProjectComponent component)
		{
			base.OnAddChild(component);
			var block = component as IBlock;
			if (block != null)
			{
				// Every block child gets this sequence as Parent, which GetOriginLink relies on to
				// find the containing sequence.
				block.Parent = this;
			}
		}

		protected override void OnRegisterChild(IProjectComponent component)
		{
			base.OnRegisterChild(component);

			var block = component as IBlock;
			if (block != null)
			{
				block.CompleteInitialization();
				// Each registered block re-sorts the execution order and reassigns control
				// regions.
				UpdateGroupOrder();
			}

			var pinLink = component as SequenceLink;
			if (pinLink != null)
			{
				try
				{
					// A link that cannot connect is removed at once rather than kept half-wired.
					pinLink.Connect(Handle.Name);
					// When a link reports itself broken, RemovePinLink removes it from the
					// sequence.
					pinLink.Broken += RemovePinLink;
				}
				catch (Exception)
				{
					RemoveChild(pinLink);
				}
			}
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			Scripts.ScriptOwnerHandle = Handle;
		}

		protected override void OnRemoveChild(IProjectComponent component)
		{
			var block = component as IBlock;
			if (block != null)
			{
				// Links to the block are removed before the block itself, so no link is left
				// pointing at a missing block.
				RemoveLinksTo(block);
				base.OnRemoveChild(component);
				UpdateGroupOrder();
			}
			var pinLink = component as SequenceLink;
			if (pinLink != null)
			{
				base.OnRemoveChild(component);
				// Removing a link also unhooks its Broken handler, matching the subscription made
				// at registration.
				DisconnectLink(pinLink);
			}
		}

		protected virtual void OnExecuteComplete()
		{
		}

		private bool IsDestinationPinLinked(string blockName, string pinName)
		{
			// Compares names case-sensitively.
			return Links.Any(sequenceLink => string.Equals(sequenceLink.DestinationName, blockName) &&
			                                 string.Equals(sequenceLink.DestinationPath, pinName));
		}

		protected internal SequenceLink GetLinkFromDestinationPin(string destinationBlockName, string destinationPinName)
		{
			return Links.FirstOrDefault(sequenceLink => string.Equals(sequenceLink.DestinationName, destinationBlockName) &&
			                                            string.Equals(sequenceLink.DestinationPath, destinationPinName));
		}

		protected internal SequenceLink GetLinkFromDestinationPin(Pin p)
		{
			// A pin whose parent is not a project component has no findable link, so the result is
			// null.
			var c = p.Parent as IProjectComponent;
			if (c == null)
			{
				return null;
			}
			return GetLinkFromDestinationPin(c.Name, p.Name);
		}

		#region Static Helpers

		public static IBlock GetOriginBlock(Pin sourcePin)
		{
			var originPin = GetOriginPin(sourcePin);
			if (originPin == null)
			{
				return null;
			}
			return (IBlock)originPin.Parent;
		}
		
		public static Pin GetOriginPin(Pin sourcePin)
		{
			var originLink = GetOriginLink(sourcePin);
			if (originLink == null)
			{
				return null;
			}
			return originLink.SourcePin;
		}

		public static SequenceLink GetOriginLink(Pin sourcePin)
		{
			// Returns null when the pin's block is not inside a sequence, or when no link feeds
			// the pin.
			Sequence s = (sourcePin.Parent as IBlock)?.Parent as Sequence;
			if (s == null)
			{
				return null;
			}
			SequenceLink link = s.GetLinkFromDestinationPin(sourcePin);
			if (link == null)
			{
				return null;
			}
			InputsBlock inputsBlock = link.Source as InputsBlock;
			if (inputsBlock != null)
			{
				// An inputs block only passes values through, so the search continues from the
				// matching input pin.
				return GetOriginLink(inputsBlock.GetInputPinFromOutputPin(link.SourcePin));
			}
			SubTask subTask = link.Source as SubTask;
			if (subTask == null)
			{
				return link;
			}
			// For a subtask source, the search continues from the subtask's outputs-block input
			// pin with the same name as the link's source path. For example, a link from a subtask
			// pin "Result" leads to the "Result" input of its outputs block.
			return GetOriginLink(subTask.GetOutputsBlock().Inputs[link.SourcePath]);
		}

		#endregion

		private bool GroupsRunsTasks(string blockName, string pinName)
		{
			// Without the script nothing is absorbed, so every block error stops the run. With it,
			// the block name and the error message are passed, and a true result suppresses the
			// error.
			if (Scripts.GetScript("RunsTasks") != null)
			{
				return Convert.ToBoolean(RunScript("RunsTasks", blockName, pinName));
			}

			return false;
		}

		private void RemovePinLink(object o, EventArgs eventArgs)
		{
			RemoveChild((SequenceLink)o);
		}

		private bool CheckConditions()
		{
			if (Condition != null)
			{
				// Convert.ToBoolean throws for a value it cannot convert, so a bad condition
				// surfaces as an exception from Enabled.
				return Convert.ToBoolean(Condition.GetValue());
			}
			return true;
		}

		internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
		{
			errorMessage = null;

			try
			{
				CopyLinkValues(item);
			}
			catch (Exception e)
			{
				// Copy failures are logged whether or not RunsTasks absorbs them.
				s_logger.WarnException("Exception copying link for " + item.Handle.ShortName + ": " + e.Message, e);
				if (!GroupsRunsTasks(item.Handle.Name, e.Message))
				{
					errorMessage = e.Message;
				}
				Block block = item as Block;
				if (block != null)
				{
					// The block's own status records the copy error.
					block.Status.ErrorMessage = e.Message;
					block.Status.Result = BlockResultStatus.Error;
					// The failed block's status is added to the run results even though the block
					// never executes.
					blockStatus.AddChildStatus(block.Status);
				}
				return false;
			}
			return true;
		}

		internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
		{
			errorMessage = null;
			if (s_logger.IsTraceEnabled)
			{
				s_logger.Trace("Executing Block {0}.", new object[] {item.Handle.ShortName});
			}
			// Records the position of the block about to run.
			m_sequenceExecutionResults.ExecutionBreak = item.OffsetX;
			try
			{
				item.Execute();
			}
			catch (Exception e)
			{
				// An exception is turned into an error status, so the run continues the same way
				// as for a block that reports an error itself.
				item.Status.Result = BlockResultStatus.Error;
				item.Status.ErrorMessage = e.Message;
				s_logger.WarnException(string.Format("Exception executing {0}", item.Handle.Name), e);
			}
			// Every executed block's status is added to the parent results, whether it succeeded
			// or failed.
			blockStatus.AddChildStatus(item.Status);
			if (item.Status.Result == BlockResultStatus.Error)
			{
				if (!GroupsRunsTasks(item.Handle.Name, item.Status.ErrorMessage))
				{
					errorMessage = item.Status.ErrorMessage;
				}
			}
			// Returns true when the block succeeded, or when its error was absorbed by RunsTasks.
			return errorMessage == null;
		}

		protected void RemoveLinksTo(IBlock sequence)
		{
			// Cache the links before removing any of them.
			SequenceLink[] links = Links.ToArray();
			for (int i = 0; i < links.Length; i++)
			{
				if (links[i].Source == sequence)
				{
					base.RemoveChild(links[i]);
					continue;
				}
				if (links[i].Destination == sequence)
				{
					base.RemoveChild(links[i]);
				}
			}
		}

		protected void DisconnectLink(SequenceLink linkToDelete)
		{
			linkToDelete.Disconnect();
			linkToDelete.Broken -= RemovePinLink;
		}

		protected void UpdateGroupOrder()
		{
			int threadId = ThreadID;
			// Orders blocks left to right, then top to bottom; for example, blocks at (10,5),
			// (3,9) and (10,2) run as (3,9), (10,2), (10,5).
			m_sortedBlocks = Blocks.OrderBy(p => p.OffsetX).ThenBy(p => p.OffsetY).ToArray();
			m_controlRegions = m_sortedBlocks.OfType<ControlRegion>().OrderBy(p => p.OffsetX).ThenBy(p => p.OffsetY).ToArray();
			foreach (IBlock c in m_sortedBlocks)
			{
				// Resets every block's thread id before regions reassign it.
				c.ThreadID = 0;
			}
			foreach (ControlRegion controlRegion in m_controlRegions)
			{
				controlRegion.Clear();
				foreach (IBlock block in m_sortedBlocks)
				{
					// Each region takes every sorted block whose position lies inside it, so
					// regions are cleared and refilled on every reorder.
					if (!controlRegion.Contains(block.OffsetX, block.OffsetY))
					{
						continue;
					}
					if (block.Controller != null)
					{
						// A block that already had a controller is taken from it and given this
						// region's thread id.
						block.Controller.RemoveBlock(block);
						block.ThreadID = controlRegion.ThreadID;
					}
					if (controlRegion is ParallelRegion)
					{
						// Each block inside a parallel region gets its own id counting up from the
						// sequence's ThreadID. With ThreadID 0, two blocks in such a region get 1
						// and 2.
						block.ThreadID = ++threadId;
					}
					controlRegion.AddBlock(block);
				}
			}
		}

		protected void NotifyOverrun()
		{
			if (Triggered != null)
			{
				// An overrun is reported through Triggered with the trigger event, not through
				// SequenceComplete.
				Triggered(this, new TriggeredEventArgs(m_triggerEvent));
			}
		}

		public ScriptObjectCollection Scripts { get { return m_scripts; } }

		public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
		{
			Scripts.AttachScript(scriptName, script, scriptDefinition);
		}

		public void DetachScript(string scriptName)
		{
			Scripts.DetachScript(scriptName);
		}

		public IScriptDefinition GetDefinition(string scriptName)
		{
			return Scripts.GetDefinition(scriptName);
		}

		public IScriptObject GetScript(string scriptName)
		{
			return Scripts.GetScript(scriptName);
		}

		public object RunScript(string scriptName, params object[] args)
		{
			return Scripts.RunScript(scriptName, args);
		}

		protected ScriptablePoint[] GetScriptPoints()
		{
			// "RunsTasks" takes a block name and a pin name and returns a bool; GroupsRunsTasks
			// uses its result.
			var runsTasks = new ScriptablePoint("RunsTasks", "Runs Children", "", new[]
			{
				new ArgumentDescriptor("BlockName", typeof (string)),
				new ArgumentDescriptor("PinName", typeof (string))
			}, typeof (bool), false);

			var asynchronousComplete = new ScriptablePoint("AsynchronousCompleteExecute", "On Execute Complete", "", false);
			return new ScriptablePoint[]
			{
				runsTasks,
				asynchronousComplete
			};
		}

		/// <summary>
		/// Builds new script point objects on each read.
		/// </summary>
		public ScriptablePoint[] ScriptPoints { get { return GetScriptPoints(); } }

		public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

		static readonly ILogger s_logger;
	}
}
