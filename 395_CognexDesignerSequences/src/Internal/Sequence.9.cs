using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Util;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Regions;

namespace Cognex.Designer.Sequences.Internal
{
	/// <summary>
	/// Class that manages blocks and links in a sequence.
	/// </summary>
	[Managed]
	public partial class Sequence : ProjectComponentContainer, IBlock, IEventSource, IScriptableObject, IExportable
	{
		/// <summary>
		/// Logger instance for this class.
		/// </summary>
		private static readonly ILogger Logger = LogManager.GetLogger(typeof (Sequence));

		/// <summary>
		/// Event that occurs after the last block has finished execution
		/// </summary>
		public event EventHandler<SequenceCompleteEventArgs> SequenceComplete;

		/// <summary>
		/// Event that occurs when a trigger happens and is not ignored by the sequence
		/// </summary>
		public event EventHandler<TriggeredEventArgs> Triggered;

		/// <summary>
		/// Returns all Blocks for a Sequence
		/// </summary>
		/// <value>
		/// The collection of IBlocks.
		/// </value>
		IEnumerable<IBlock> IBlock.Children
		{
			get { return Blocks; }
		}

		/// <summary>
		/// Returns all Blocks for a Sequence
		/// </summary>
		/// <value>
		/// The Blocks.
		/// </value>
		public IEnumerable<IBlock> Blocks
		{
			get { return ChildComponents.OfType<IBlock>(); }
		}

		/// <summary>
		/// Returns all Links in a Sequence
		/// </summary>
		/// <value>
		/// The Links.
		/// </value>
		public IEnumerable<SequenceLink> Links
		{
			get { return ChildComponents.OfType<SequenceLink>(); }
		}

		/// <summary>
		/// Gets or sets the comments.
		/// </summary>
		/// <value>
		/// The comments.
		/// </value>
		[SavedAttribute]
		public virtual string Comment { get; set; }

		/// <summary>
		/// Gets or sets the condition expression.
		/// </summary>
		/// <value>
		/// The condition expression.
		/// </value>
		[SavedAttribute]
		public Cognex.Designer.Core.Expressions.ExpressionData Condition { get; set; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="Sequence" /> is enabled.
		/// </summary>
		/// <value>
		///   <c>true</c> if enabled; otherwise, <c>false</c>.
		/// </value>
		public bool Enabled
		{
			get
			{
				return IsConditionMet();
			}
		}

		/// <summary>
		/// Get execution time, in ms.
		/// </summary>
		/// <value>
		/// execution time in ms.
		/// </value>
		[PublishedAttribute]
		public double ExecutionTime
		{
			get
			{
				return Status == null ? 0 : Status.ProcessingTime;
			}
			private set
			{
				// This setter needs a status object. Execute always creates one before setting it.
				Status.ProcessingTime = value;
				OnPropertyChanged(() => ExecutionTime);
			}
		}

		/// <summary>
		/// Gets the events for use by top-level Conditions.
		/// </summary>
		/// <value>
		/// The events.
		/// </value>
		/// <remarks>
		/// Right now this only allows us to have an overrun event.
		/// </remarks>
		public IEvent[] Events
		{
			get
			{
				// An overrun event is offered only when the system supports frame grabbers.
				// Otherwise top-level conditions see no events.
				if (systemInformation.IsFeatureSupported(SystemFeatures.FrameGrabber))
				{
					return new[] { overrunEvent };
				}

				return new IEvent[0];
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="IControlRegion"/> that is responsible for scheduling the Sequence.
		/// </summary>
		public IControlRegion Controller { get; set; }

		/// <summary>
		/// Gets a value indicating whether the sequence is currently running.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is running; otherwise, <c>false</c>.
		/// </value>
		[PublishedAttribute]
		public bool IsRunning
		{
			get
			{
				return isRunning;
			}

			private set
			{
				isRunning = value;
				OnPropertyChanged("IsRunning");
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has error.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has error; otherwise, <c>false</c>.
		/// </value>
		[PublishedAttribute]
		public bool HasError
		{
			get
			{
				if (Status != null)
				{
					// Any result other than NotRun counts as an error here, not only Error.
					return Status.Result != BlockResultStatus.NotRun;
				}

				return false;
			}

			private set
			{
				// This setter needs a status object. Execute always creates one before setting it.
				Status.Result = value ? BlockResultStatus.Error : BlockResultStatus.NotRun;
				OnPropertyChanged("HasError");
			}
		}

		/// <summary>
		/// Gets or sets the inputs.
		/// </summary>
		/// <value>
		/// The inputs.
		/// </value>
		public virtual PinCollection Inputs 
		{ 
			get
			{
				return inputs;
			}

			set
			{
				
			}
		}

		/// <summary>
		/// Gets or sets the outputs.
		/// </summary>
		/// <value>
		/// The outputs.
		/// </value>
		public virtual PinCollection Outputs 
		{ 
			get
			{
				return outputs;
			}

			set
			{
				
			}
		}

		/// <summary>
		/// Gets or sets the X offset for the Sequence.
		/// </summary>
		/// <value>
		/// The X offset for the Sequence.
		/// </value>
		[SavedAttribute]
		public double OffsetX
		{
			get
			{
				return offsetX;
			}

			set
			{
				offsetX = value;
				OnPropertyChanged("OffsetX");
			}
		}

		/// <summary>
		/// Gets or sets the Y offset for the Sequence.
		/// </summary>
		/// <value>
		/// The Y offset for the Sequence.
		/// </value>
		[SavedAttribute]
		public double OffsetY
		{
			get
			{
				return offsetY;
			}

			set
			{
				offsetY = value;
				OnPropertyChanged("OffsetY");
			}
		}

		/// <summary>
		/// Gets or sets the parent Sequence.
		/// </summary>
		/// <value>
		/// The parent Sequence.
		/// </value>
		IApplicationComponent IBlock.Parent
		{
			get
			{
				return parent;
			}

			set
			{
				parent = value;
			}
		}

		#region IBlock Members

		/// <summary>
		/// Gets the current status of the Block.
		/// </summary>
		/// <value>
		/// The status.
		/// </value>
		BlockStatus IBlock.Status
		{
			get
			{
				return Status;
			}
		}

		/// <summary>
		/// Gets the status data from the sequence's execution.
		/// </summary>
		public SequenceExecutionResults Status { get; private set; }

		/// <summary>
		/// Gets or sets the Block's thread ID.
		/// </summary>
		/// <value>
		/// The thread ID, 0 if the Block has not been scheduled.
		/// </value>
		public int ThreadID { get; set; }

		#endregion

		/// <summary>
		/// Adds the link between the specified Blocks/Pins.
		/// </summary>
		/// <param name="source">The source Block.</param>
		/// <param name="sourcePath">The source path.</param>
		/// <param name="destination">The destination Block.</param>
		/// <param name="destinationPath">The destination path.</param>
		/// <exception cref="ArgumentNullException">If any parameters are null</exception>
		/// <exception cref="ArgumentException">If Blocks or Pins are not valid</exception>
		public void AddLink(IBlock source, string sourcePath, IBlock destination, string destinationPath)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			else if (sourcePath == null)
			{
				throw new ArgumentNullException("sourcePath");
			}
			else if (destination == null)
			{
				throw new ArgumentNullException("destination");
			}
			else if (destinationPath == null)
			{
				throw new ArgumentNullException("destinationPath");
			}

			// The pin checks come before the containment checks, so a missing pin is reported even
			// when the block belongs to another sequence.
			if (!source.Outputs.ContainsKey(sourcePath))
			{
				throw new ArgumentException("sourcePath");
			}
			else if (!destination.Inputs.ContainsKey(destinationPath))
			{
				throw new ArgumentException("destinationPath");
			}

			if (!Blocks.Contains(source))
			{
				throw new ArgumentException("Invalid source, not contained by Sequence.", "source");
			}
			else if (!Blocks.Contains(destination))
			{
				throw new ArgumentException("Invalid destination, not contained by Sequence.", "destination");
			}

			SequenceLink link = new SequenceLink(linkOwner);
			link.Source = source;
			link.SourcePath = sourcePath;
			link.Destination = destination;
			link.DestinationPath = destinationPath;

			// Only one link may end at a given input pin, so an existing link to the same
			// destination pin is replaced rather than added beside it. This check matches names
			// case-sensitively.
			if (HasLinkTo(link.DestinationName, destinationPath))
			{
				SequenceLink existingLink = GetLinkFromDestinationPin(link.DestinationName, destinationPath);
				RemoveChild(existingLink);
			}

			AddChild(link);

			// Clearing the pin's operation means the linked value, not an operation set on the
			// pin, supplies the input from now on.
			if (link.DestinationPin != null)
			{
				link.DestinationPin.Operation = null;
			}

			// A failed first copy only logs. The link is kept, and the data is copied again before
			// the destination block runs.
			try
			{
				link.CopyData();
			}
			catch (Exception ex)
			{
				Logger.DebugException("Link copy failed", ex);
			}
		}

		/// <summary>
		/// Determines whether the specified pin on the specified block is connected to anything.
		/// </summary>
		/// <param name="blockName">Name of the block.</param>
		/// <param name="pinName">Name of the pin.</param>
		/// <returns>
		///   <c>true</c> if the specified block name is link connected; otherwise, <c>false</c>.
		/// </returns>
		public bool IsLinkConnected(string blockName, string pinName)
		{
			foreach (SequenceLink link in Links)
			{
				// Names and paths are compared ignoring case here, unlike HasLinkTo and
				// GetLinkFromDestinationPin, which compare exactly.
				if (string.Compare(link.SourceName, blockName, true) == 0 &&
					string.Compare(link.SourcePath, pinName, true) == 0)
				{
					return true;
				}
				else if (string.Compare(link.DestinationName, blockName, true) == 0 &&
						 string.Compare(link.DestinationPath, pinName, true) == 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Copies the link values from the outputs to the inputs for incoming links for the Block.
		/// </summary>
		/// <param name="destination">The destination.</param>
		public void CopyLinkValues(IBlock destination)
		{
			foreach (SequenceLink link in Links)
			{
				// if destination matches
				if (link.Destination == destination)
				{
					link.CopyData();
				}
			}
		}

		// Guards the overrun check and the claim of a run, so two triggers on different threads
		// cannot both start one.
		private readonly object runLock = new object();

		/// <summary>
		/// Executes sequences blocks in their listed order.
		/// </summary>
		public void Execute()
		{
			string errMessage = null;

			if (Logger.IsDebugEnabled)
			{
				Logger.Debug(Resources.StartingExecutingSequenceLogMessage, Handle.Name);
			}

			// sequences can no longer overrun themselves
			bool alreadyRunning;
			lock (runLock)
			{
				alreadyRunning = isRunning;
				isRunning = true;
			}
			if (alreadyRunning)
			{
				NotifyOverrun();
				return;
			}

			// A fresh status object is created after the overrun check, so an overrun call leaves
			// the status of the run still in progress alone.
			Status = new SequenceExecutionResults(this);

			try
			{
				IsRunning = true;

				// start timing
				sw.Restart();

				// When the order has not been built, no block runs and IsComplete stays false, but
				// the completion steps below still run.
				if (Sorted != null)
				{
					// execute each block
					foreach (IBlock item in Sorted)
					{
						// only execute enabled blocks that are not scheduled by a region
						if (item.Controller == null && item.Enabled && string.IsNullOrEmpty(errMessage))
						{
							// compute inputs
							if (TryCopyLinkValues(item, Status, out errMessage))
							{
								// run if we should
								TryExecute(item, Status, out errMessage);
							}
						}
					}

					// The run counts as complete only when no block error was left unhandled by
					// the OnSequenceNameChange script.
					if (string.IsNullOrEmpty(errMessage))
					{
						Status.IsComplete = true;
					}
				}

				IsRunning = false;
			}
			catch (Exception ex)
			{
				Logger.WarnException(Resources.SequenceExecutionErrorMessage, ex);

				IsRunning = false;

				errMessage = ex.Message;
			}
			finally
			{
				// Completion work runs after success and after failure. Its own exceptions are
				// swallowed, so a failing script or SequenceComplete handler never reaches the
				// caller of Execute.
				IsRunning = false;

				try
				{
					// The OnSequenceComplete script runs before pin results are captured and
					// before timing is read, so time spent in the script counts toward
					// ExecutionTime.
					RunScript("OnSequenceComplete");

					Status.InputPinResults = PinResultCollection.FromPins(Inputs.Values);
					Status.OutputPinResults = PinResultCollection.FromPins(Outputs.Values);

					OnExecuteComplete();

					TimeSpan elapsed = sw.Elapsed;
					double block_time = elapsed.TotalMilliseconds;

					ExecutionTime = block_time;

					if (!string.IsNullOrEmpty(errMessage))
					{
						HasError = true;

						// handle completion
						Status.ErrorMessage = errMessage;
					}
					else
					{
						HasError = false;
					}

					// ExecutionTime is set a second time after HasError, so property-change
					// listeners see the time again once the error state is final.
					ExecutionTime = block_time;

					if (SequenceComplete != null)
					{
						SequenceComplete(this, new SequenceCompleteEventArgs(Status));
					}

					if (Logger.IsTraceEnabled)
					{
						Logger.Trace(Resources.FinishedExecutingSequenceLogMessage, Handle.Name);
					}
				}
				catch (Exception ex)
				{
					Logger.WarnException(Resources.SequenceExecutionErrorMessage, ex);
				}
			}
		}

		/// <summary>
		/// Prepare the sequence to run.
		/// </summary>
		public virtual void CompleteInitialization()
		{
			Prepare();
		}

		/// <summary>
		/// Fills the pin operations.
		/// </summary>
		public virtual void FillPinOperations()
		{
		}

		/// <summary>
		/// Prepares this instance for execution.
		/// </summary>
		public void Prepare()
		{
		}

		/// <summary>
		/// Removes the links to a sequence pin.
		/// </summary>
		/// <param name="sequencePin">The sequence pin.</param>
		public void RemoveLinks(Pin sequencePin)
		{
			// This has to be an array of links because we're going to remove entries from the Links collection
			SequenceLink[] linkArray = Links.ToArray();
			for (int i = 0; i < linkArray.Length; i++)
			{
				SequenceLink link = linkArray[i];
				// For an input pin, only links ending at it are removed. For an output pin, only
				// links starting at it are removed.
				if (sequencePin.IsInput)
				{
					if (link.Destination == sequencePin.Parent && link.DestinationPath == sequencePin.Name)
					{
						RemoveChild(link);
					}
				}
				else if (link.Source == sequencePin.Parent && link.SourcePath == sequencePin.Name)
				{
					RemoveChild(link);
				}
			}
		}

		/// <summary>
		/// Updates the order.
		/// </summary>
		public void UpdateOrder()
		{
			UpdateGroupOrder();
		}

		/// <summary>
		/// Determines whether this instance can export.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance can export; otherwise, <c>false</c>.
		/// </returns>
		public virtual bool CanExport()
		{
			return true;
		}

		/// <summary>
		/// Exports this object into a exportable, consumable object.
		/// </summary>
		/// <returns>
		/// The exportable, consumable object.
		/// </returns>
		public virtual ProjectContent Export()
		{
			return ProjectContentFactories.ToContent(this, null, true);
		}

		/// <summary>
		/// Determines whether this instance can contain the specified block.
		/// </summary>
		/// <param name="childType">The child Type.</param>
		/// <returns>Returns <c>true</c> if the entity can contain <paramref name="childType"/>.</returns>
		public override bool CanContain(Type childType)
		{
			// Sequences and tasks cannot be nested inside a sequence.
			return base.CanContain(childType)
				&& (childType != typeof(Sequence))
				&& (childType != typeof(Sequences.Internal.Task));
		}

		/// <summary>
		/// Invoked when a child entity is added to the entity.
		/// </summary>
		/// <remarks>
		/// This method is used to set up associations between an entity and its children.
		/// </remarks>
		/// <param name="component">The child entity.</param>
		protected override void OnAddChild(IProjectComponent component)
		{
			base.OnAddChild(component);

			IBlock block = component as IBlock;
			if (block != null)
			{
				block.Parent = this;
			}
		}

		/// <summary>
		/// Invoked when a child component has been registered with the entity.
		/// </summary>
		/// <remarks>
		/// This method is used to set up associations between an entity and its children.
		/// </remarks>
		/// <param name="component">The child entity.</param>
		protected override void OnRegisterChild(IProjectComponent component)
		{
			base.OnRegisterChild(component);

			IBlock block = component as IBlock;
			if (block != null)
			{
				// A newly registered block is initialised and then placed into the execution order
				// and regions right away.
				block.CompleteInitialization();
				UpdateGroupOrder();
			}

			SequenceLink childLink = component as SequenceLink;
			if (childLink != null)
			{
				// A link that cannot connect is removed again at once, so the sequence never holds
				// a link without a Broken handler.
				try
				{
					childLink.Connect(Handle.Name);
					childLink.Broken += SequenceChildLinkBroken;
				}
				catch (Exception)
				{
					RemoveChild(childLink);
				}
			}
		}

		/// <summary>
		/// Called when the registration is done on this component and all its children.
		/// </summary>
		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();

			// Scripts are bound to the handle only after all children are registered.
			Scripts.ScriptOwnerHandle = Handle;
		}

		/// <summary>
		/// Invoked when a child component has been removed from the entity.
		/// </summary>
		/// <remarks>
		/// This method is used to clean-up other associations maintained by the entity.
		/// </remarks>
		/// <param name="component">The child entity.</param>
		protected override void OnRemoveChild(IProjectComponent component)
		{
			IBlock childBlock = component as IBlock;
			if (childBlock != null)
			{
				// Links touching the block are removed first, while it is still a child, and the
				// order is rebuilt after it is gone.
				RemoveLinksTo(childBlock);

				base.OnRemoveChild(component);

				UpdateGroupOrder();
			}

			SequenceLink childLink = component as SequenceLink;
			if (childLink != null)
			{
				// Removing a link also detaches its Broken handler, so a link that has been
				// removed cannot remove itself again.
				base.OnRemoveChild(component);

				// make sure to unattach handlers
				DisconnectLink(childLink);
			}
		}

		/// <summary>
		/// Called when the sequence is complete and reset.
		/// </summary>
		protected virtual void OnExecuteComplete()
		{
		}

		/// <summary>
		/// Checks that a linked pin (blockname, pinname) actually exists
		/// </summary>
		/// <param name="blockName">Block name</param>
		/// <param name="pinName">Pin name</param>
		/// <returns>
		///   <c>true</c> if a link ends at the specified pin; otherwise, <c>false</c>.
		/// </returns>
		private bool HasLinkTo(string blockName, string pinName)
		{
			return Links.Any(sequenceLink => string.Equals(sequenceLink.DestinationName, blockName) && string.Equals(sequenceLink.DestinationPath, pinName));
		}

		/// <summary>
		/// Gets the link from a given pin.
		/// </summary>
		/// <param name="destinationBlockName">Destination block.</param>
		/// <param name="destinationPinName">Destination Pin.</param>
		/// <returns>The link from a given pin.</returns>
		protected internal SequenceLink GetLinkFromDestinationPin(string destinationBlockName, string destinationPinName)
		{
			return Links.FirstOrDefault(sequenceLink => string.Equals(sequenceLink.DestinationName, destinationBlockName) &&
												 string.Equals(sequenceLink.DestinationPath, destinationPinName));
		}

		/// <summary>
		/// Gets the link from a given pin.
		/// </summary>
		/// <param name="p">The Pin.</param>
		/// <returns>The link from a given pin.</returns>
		protected internal SequenceLink GetLinkFromDestinationPin(Pin p)
		{
			IProjectComponent iBlock = p.Parent as IProjectComponent;

			if (iBlock == null)
			{
				return null;
			}

			return GetLinkFromDestinationPin(iBlock.Name, p.Name);
		}

        /// <summary>
		///  Given a pin, look to all the links to see if its destination.
		///  If so, go back up to the source pin until you reach a pin on a sequence that has no
        ///  link to it.
		/// </summary>
		/// <param name="sourcePin">The source pin from a being shorted output.</param>
		/// <returns>The shorted source/input block.</returns>
		public static IBlock GetOriginBlock(Pin sourcePin)
		{
			Pin possibleShortedInput = GetOriginPin(sourcePin);

			if (possibleShortedInput == null)
			{
				return null;
			}
			else
			{
				// The origin pin's parent is assumed to be a block. A parent of any other type
				// throws here.
				return (IBlock)possibleShortedInput.Parent;
			}
		}

		/// <summary>
		///  Given a pin, look to all the links to see if its destination.
		///  If so, go back up to the source pin until you reach a pin on a sequence that has no
		///  link to it.
		/// </summary>
		/// <param name="sourcePin">The source pin from a being shorted output.</param>
		/// <returns>The shorted origin source pin.</returns>
		public static Pin GetOriginPin(Pin sourcePin)
		{
			SequenceLink shortedLink = GetOriginLink(sourcePin);

			if (shortedLink == null)
			{
				return null;
			}
			else
			{
				return shortedLink.SourcePin;
			}
		}

		/// <summary>
		///  Given a pin, look to all the links to see if its destination.
		///  If so, go back up to the source pin until you reach a pin on a sequence that has no
		///  link to it.
		/// </summary>
		/// <param name="sourcePin">The source pin from a being shorted output.</param>
		/// <returns>The shorted origin LINK.</returns>
		public static SequenceLink GetOriginLink(Pin sourcePin)
		{
			IBlock parentBlock = sourcePin.Parent;
			// A pin whose block is not directly inside a Sequence has no origin link.
			Sequence parentSequence = (parentBlock == null) ? null : parentBlock.Parent as Sequence;

			if (parentBlock == null || parentSequence == null)
			{
				return null;
			}

			// A link ends here when the pin has no incoming link. Through an InputsBlock, the
			// search follows the matching input pin one level further up.
			SequenceLink firstLink = parentSequence.GetLinkFromDestinationPin(sourcePin);

			if (firstLink == null)
			{
				return null;
			}

			InputsBlock block = firstLink.Source as InputsBlock;

			if (block == null)
			{
				return firstLink;
			}

			return GetOriginLink(block.GetInputPinFromOutputPin(firstLink.SourcePin));
		}

        /// <summary>
        /// Invokes OnSequenceNameChange with the specified name.
        /// </summary>
        /// <param name="blockName">The name to use when invoking the script.</param>
        /// <param name="message">The message to use when invoking the script.</param>
        /// <returns>true or false</returns>
        private bool RunSequenceNameChangeScript(string blockName, string message)
		{
            // Without an OnSequenceNameChange script this returns false, so every error stops the
            // sequence.
            if (Scripts.GetScript("OnSequenceNameChange") != null)
			{
				return Convert.ToBoolean(RunScript("OnSequenceNameChange", blockName, message));
			}

			return false;
		}

		/// <summary>
		/// Handles the <see cref="E:SequenceChildLinkBroken" />.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> that contains the event data.</param>
		private void SequenceChildLinkBroken(object sender, System.EventArgs e)
		{
			RemoveChild((SequenceLink)sender);
		}

		/// <summary>
		/// Evaluates the condition expression.
		/// </summary>
		/// <returns>
		///   <c>true</c> if there is no condition or the condition is met; otherwise, <c>false</c>.
		/// </returns>
		private bool IsConditionMet()
		{
			if (Condition != null)
			{
				// A condition whose value cannot be converted to bool throws from here, and that
				// exception reaches callers of Enabled.
				return Convert.ToBoolean(Condition.GetValue());
			}

			return true;
		}

		/// <summary>
		/// Try copy link values.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="blockStatus">The block status.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns>Returns error value.</returns>
		internal bool TryCopyLinkValues(IBlock item, BlockStatus blockStatus, out string errorMessage)
		{
			bool result;

			errorMessage = null;

			try
			{
				// copy inputs into the block's variables
				CopyLinkValues(item);
				result = true;
			}
			catch (Exception ex)
			{
				Logger.WarnException("Failed to copy data for Block #" + item.Handle.ShortName + ". " + ex.Message, ex);

				// If an OnSequenceNameChange script exists and returns true, the error is treated
				// as handled and errorMessage stays null, so execution goes on with the next
				// block.
				if (!RunSequenceNameChangeScript(item.Handle.Name, ex.Message))
				{
					errorMessage = ex.Message;	
				}

				var block = item as Block;

				if (block != null)
				{
					// The block's own status records the copy error.
					block.Status.ErrorMessage = ex.Message;
					block.Status.Result = BlockResultStatus.Error;

					blockStatus.AddChildStatus(block.Status);
				}

				result = false;
			}

			return result;
		}

		/// <summary>
		/// Try execute.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="blockStatus">The block status.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns>Returns true or false.</returns>
		internal bool TryExecute(IBlock item, BlockStatus blockStatus, out string errorMessage)
		{
			errorMessage = null;

			if (Logger.IsTraceEnabled)
			{
				Logger.Trace("Executing Block #{0}.", item.Handle.ShortName);
			}

			// The block's horizontal position is recorded before it runs, so after a stop it shows
			// where execution broke off.
			Status.ExecutionBreak = item.OffsetX;

			// attempt to run
			try
			{
				// Exceptions from a block are turned into an Error result on its status. Only the
				// script decides whether that error stops the sequence.
				item.Execute();
			}
			catch (Exception ex)
			{
				item.Status.Result = BlockResultStatus.Error;
				item.Status.ErrorMessage = ex.Message;

				Logger.WarnException(string.Format("Failed to run Block #{0}.", item.Handle.Name), ex);
			}

			blockStatus.AddChildStatus(item.Status);

			// The script is asked only for blocks whose result is Error. A true return suppresses
			// the message, so TryExecute returns true.
			if (item.Status.Result == BlockResultStatus.Error && !RunSequenceNameChangeScript(item.Handle.Name, item.Status.ErrorMessage))
			{
				errorMessage = item.Status.ErrorMessage;
			}

			return errorMessage == null;
		}

		/// <summary>
		/// Removes links to block.
		/// </summary>
		/// <param name="sequence">The sequence.</param>
		protected void RemoveLinksTo(IBlock sequence)
		{
			// remove each link that starts or ends at this block
			SequenceLink[] currentLinks = Links.ToArray();
			foreach (SequenceLink link in currentLinks)
			{
				// Continue skips the destination check so a link that starts and ends at this
				// block is not removed twice.
				if (link.Source == sequence)
				{
					RemoveChild(link);
					continue;
				}

				if (link.Destination == sequence)
				{
					RemoveChild(link);
				}
			}
		}

		/// <summary>
		/// Disconnects the link.
		/// </summary>
		/// <param name="linkToDelete">The link to delete.</param>
		protected void DisconnectLink(SequenceLink linkToDelete)
		{
			linkToDelete.Disconnect();
			linkToDelete.Broken -= SequenceChildLinkBroken;
		}

		/// <summary>
		/// Updates the ordering of the blocks and control regions.
		/// </summary>
		protected void UpdateGroupOrder()
		{
			// Numbering of parallel threads starts from this sequence's own ThreadID, and each
			// block placed in a parallel region gets the next number. For example, with ThreadID
			// 2, three blocks in parallel regions get 3, 4 and 5.
			int num = ThreadID;
			// Blocks run in on-screen order, left to right and then top to bottom; a block with
			// equal OffsetX but smaller OffsetY runs first. Execute walks this array, so moving a
			// block on screen changes when it runs.
			Sorted = this.Blocks.OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).ToArray();
			// Control regions are taken from the already sorted blocks, so region placement is
			// decided in the same left-to-right order that execution uses.
			controlRegions = Sorted.OfType<ControlRegion>().OrderBy(b => b.OffsetX).ThenBy(b => b.OffsetY).ToArray();

			IBlock[] blocks = Sorted;
			foreach (var block in blocks)
			{
				// Every block is reset to thread 0 (not scheduled) before the regions claim them
				// again, so a block that has moved out of all regions is no longer scheduled by
				// one.
				block.ThreadID = 0;
			}

			ControlRegion[] cr = controlRegions;
			for (int i = 0; i < cr.Length; i++)
			{
				ControlRegion region = cr[i];
				// Each region is emptied and rebuilt from the current block positions on every
				// update.
				region.Clear();

				blocks = Sorted;
				for (int q = 0; q < blocks.Length; q++)
				{
					IBlock block = blocks[q];

					if (!region.Contains(block.OffsetX, block.OffsetY))
					{
						continue;
					}

					// A block inside several regions is taken from its earlier controller, so the
					// last matching region in sorted order ends up owning it.
					IControlRegion controller = block.Controller;
					if (controller != null)
					{
						controller.RemoveBlock(block);
						block.ThreadID = region.ThreadID;
					}

					// In a parallel region each block gets its own thread number, overriding the
					// region's thread ID taken above.
					if (region is ParallelRegion)
					{
						block.ThreadID = ++num;
					}

					region.AddBlock(block);
				}
			}
		}

		#region Event Members


		/// <summary>
		/// Notifies the overrun.
		/// </summary>
		protected void NotifyOverrun()
		{
			if (Triggered != null)
			{
				Triggered(this, new TriggeredEventArgs(overrunEvent));
			}
		}

		#endregion

		#region Script Members

		/// <summary>
		/// Gets the script points.
		/// </summary>
		/// <returns>ScriptPoint Array</returns>
		protected ScriptablePoint[] GetScriptPoints()
		{
			//Implementation specific script methods
			ScriptablePoint sensorBusy = new ScriptablePoint(
				"OnSequenceNameChange",
				Resources.OnSequenceNameChangeScript,
				string.Empty,
				new[]
				{
						new ArgumentDescriptor(Resources.StringTypeArgument, typeof(string)),
						new ArgumentDescriptor(Resources.StringTypeArgument, typeof(string))
				},
				typeof(bool),
				false);

			ScriptablePoint sensorCapture = new ScriptablePoint(
				"OnSequenceComplete",
				Resources.OnSequenceCompleteScript,
				string.Empty,
				false);
			
			return new[]
			{
				sensorBusy
				, sensorCapture
			}; 
		}

		/// <summary>
		/// Gets the Script Objects.
		/// </summary>
		/// <value>
		/// The objects.
		/// </value>
		public ScriptObjectCollection Scripts { get; private set; }

		/// <summary>
		/// Attaches the script.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <param name="script">The script.</param>
		/// <param name="scriptDefinition">The script definition.</param>
		public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
		{
			Scripts.AttachScript(scriptName, script, scriptDefinition);
		}

		/// <summary>
		/// Detaches the script.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		public void DetachScript(string scriptName)
		{
			Scripts.DetachScript(scriptName);
		}

		/// <summary>
		/// Gets the script definition.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <returns>The script definition.</returns>
		public IScriptDefinition GetDefinition(string scriptName)
		{
			return Scripts.GetDefinition(scriptName);
		}

		/// <summary>
		/// Gets the script.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <returns>The script.</returns>
		public IScriptObject GetScript(string scriptName)
		{
			return (IScriptObject)Scripts.GetScript(scriptName);
		}

		/// <summary>
		/// Runs the script.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <param name="args">The arguments.</param>
		/// <returns>an object value.</returns>
		public object RunScript(string scriptName, params object[] args)
		{
			return Scripts.RunScript(scriptName, args);
		}

		/// <summary>
		/// An array of ScriptablePoint objects that will be exposed as specific points for usable scripts.
		/// </summary>
		/// <value>
		/// Script Point Array
		/// </value>
		public ScriptablePoint[] ScriptPoints
		{ 
			get
			{
				// A new array is built on every read.
				return(GetScriptPoints());
			}
		}

		/// <summary>
		/// Occurs when [scripts modified].
		/// </summary>
		public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

		/// <summary>
		/// Fires the scripts modified event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ScriptReferenceModifiedEventArgs"/> instance containing the event data.</param>
		private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			if (ScriptsModified != null)
			{
				ScriptsModified(this, e);
			}

		}

		#endregion
	}
}
