using System;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Math;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display
{
	/// <summary>
	/// Playback result status class that only represents the status level of the result.
	/// </summary>
	internal class SolmetorPlaybackResultStatus : ITelvarenTaskResult
	{
		/// <summary>
		/// Initializes a new SolmetorPlaybackResultStatus object having the specified status level.
		/// </summary>
		/// <param name="statusLevel">Status level of result.</param>
		public SolmetorPlaybackResultStatus(TelvarenStatusLevel statusLevel)
		{
			// Only StatusLevel is implemented, and every other member throws
			// NotSupportedException. Callers may read nothing but StatusLevel from these objects.
			mStatusLevel = statusLevel;
		}

		#region ITelvarenTaskResult Members
		/// <summary><see cref="ITelvarenTaskResult.SequenceNumber">See base class</see></summary>
		public long SequenceNumber
		{
			get { throw new NotSupportedException(); }
		}

		/// <summary><see cref="ITelvarenTaskResult.Timestamp">See base class</see></summary>
		public DateTime Timestamp
		{
			get { throw new NotSupportedException(); }
		}
		#endregion

		#region ITelvarenToolResult Members
		/// <summary><see cref="ITelvarenToolResult.StatusLevel">See base class</see></summary>
		public TelvarenStatusLevel StatusLevel
		{
			get { return mStatusLevel; }
		}

		/// <summary><see cref="ITelvarenToolResult.StatusMessage">See base class</see></summary>
		public string StatusMessage
		{
			get { throw new NotSupportedException(); }
		}
		#endregion

		#region ITelvarenReferenceCount Members
		/// <summary><see cref="ITelvarenReferenceCount.AddReference">See base class</see></summary>
		public int AddReference()
		{
			throw new NotSupportedException();
		}
		#endregion

		#region IDisposable Members
		/// <summary><see cref="IDisposable.Dispose">See base class</see></summary>
		public void Dispose()
		{
			// Dispose throws too, so these objects must not be disposed or placed in a using
			// block.
			throw new NotSupportedException();
		}
		#endregion

		#region Private fields
		private TelvarenStatusLevel mStatusLevel;
		#endregion
	}
}
