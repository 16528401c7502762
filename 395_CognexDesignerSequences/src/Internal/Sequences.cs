/*
 * Carries the outcome of a sequence run to event handlers: SequenceCompleteEventArgs wraps a
 * SequenceExecutionResults object, which extends BlockStatus with an execution break value, a
 * completion flag and a partial-run flag. The result properties have public getters but internal
 * setters, so only code in this assembly fills them in.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Implementation.Contexts.Project;
using Cognex.Designer.Implementation.Contexts.Sessions;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Scripting;
using System.Runtime.Serialization;
using Cognex.Designer.Utils;
using Newtonsoft.Json;
using Cognex.Designer.Core.Events;
using System.Diagnostics.SymbolStore;
using Cognex.Diagnostics;
using Cognex.Designer.Implementation.Contexts.Application;
using Cognex.ServiceLocator;
namespace Cognex.Designer.Sequences.Internal
{
	/// <summary>
	/// Holds the results reference passed to its constructor and exposes it read-only, so handlers
	/// cannot swap it for another object.
	/// </summary>
	public class SequenceCompleteEventArgs : EventArgs
	{
		private readonly SequenceExecutionResults _results;
		public SequenceExecutionResults Results
		{
			get
			{
				return _results;
			}
		}
		public SequenceCompleteEventArgs(SequenceExecutionResults sequenceResults)
		{
			_results = sequenceResults;
		}
	}
	[DataContract(Name = "SequenceExecutionResults")]
	public sealed class SequenceExecutionResults : BlockStatus
	{
		private double _denormalizedExecutionBreak;
		private bool _isComplete;
		private bool _isPartialRun;
		/// <summary>
		/// DataMember puts each property into the data contract named above, so the three values
		/// are serialized together with whatever BlockStatus contributes.
		/// </summary>
		[DataMember]
		public double ExecutionBreak
		{
			get
			{
				return _denormalizedExecutionBreak;
			}
			internal set
			{
				_denormalizedExecutionBreak = value;
			}
		}
		[DataMember]
		public bool IsComplete
		{
			get
			{
				return _isComplete;
			}
			internal set
			{
				_isComplete = value;
			}
		}
		[DataMember]
		public bool PartialRun
		{
			get
			{
				return _isPartialRun;
			}
			internal set
			{
				_isPartialRun = value;
			}
		}
		/// <summary>
		/// The internal parameterless constructor marked JsonConstructor lets Json.NET create
		/// instances when deserializing, while other assemblies cannot construct one directly.
		/// </summary>
		[JsonConstructor]
		internal SequenceExecutionResults()
		{
		}
	}
}
