using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

using Cognex.Designer.Sequences.Internal;

#pragma warning disable 1591

namespace Cognex.Designer.Sequences.IDE.Internal
{
	/// <summary>
	/// provides data for the <see cref="Task.MouseDown"/> event.
	/// </summary>
	public class TaskMouseDownEventArgs : EventArgs
	{
		/// <summary>
		/// All fields are readonly, so an instance cannot be changed after it is constructed.
		/// </summary>
		private readonly Point location;
		private readonly MouseButtonEventArgs originalArgs;
		private readonly Sequence sequence;

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskMouseDownEventArgs"/> class.
		/// </summary>
		/// <param name="sequence">The sequence.</param>
		/// <param name="args">The original <see cref="MouseButtonEventArgs"/> from the inner widgets of the <see cref="Task"/>.</param>
		/// <param name="location">The location.</param>
		public TaskMouseDownEventArgs(Sequence sequence, MouseButtonEventArgs args, Point location)
		{
			// The arguments are stored as given, with no null checks.
			this.location = location;
			this.originalArgs = args;
			this.sequence = sequence;
		}

		public Point Location
		{
			get
			{
				return this.location;
			}
		}

		/// <summary>
		/// Gets the original <see cref="MouseButtonEventArgs"/> from the inner widgets of the <see cref="Task"/>.
		/// </summary>
		public MouseButtonEventArgs OriginalEvent
		{
			get
			{
				return this.originalArgs;
			}
		}

		/// <summary>
		/// Gets the <see cref="Sequence"/> of the <see cref="Task"/>.
		/// </summary>
		public Sequence Sequence
		{
			get
			{
				return this.sequence;
			}
		}
	}
}
