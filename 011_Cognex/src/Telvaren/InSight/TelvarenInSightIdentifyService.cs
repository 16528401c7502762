/*
 * Runs In-Sight identification as a background asynchronous method. BeginIdentify stores the
 * duration and returns this object as the async handle. DoTask runs a CogNamer identify against
 * the stored host with that duration and the abort event.
 */
using System;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.InSight
{
	public class TelvarenInSightIdentifyService : TelvarenAsyncMethodBackgroundThread, ITelvarenSystemIdentifyService
	{
		private readonly string _address;
		/// <summary>
		/// Set by BeginIdentify and read by DoTask, so it must be set before the task runs.
		/// </summary>
		private TimeSpan _duration;

		public TelvarenInSightIdentifyService(string hostName)
			: base(null)
		{
			_address = hostName;
			
		}

		#region ITelvarenSystemIdentifyService Members

		public ITelvarenAsyncMethod BeginIdentify(TimeSpan duration)
		{
			_duration = duration;
			return this;
		}

		#endregion
		protected override void DoTask(object state)
		{
			new TelvarenCogNamerIdentifyService(_address).Identify(_duration, this.AbortEvent);
		}
	}
}
