/*
 * Turns communications on and off for every tag that carries the subscribe extension. On enable,
 * each tag is subscribed to its source's subscription source at its update rate, each distinct
 * source is started once, the poll manager is started, and CommsEnabled is raised. On disable, the
 * same steps run in reverse and CommsDisabled is raised. A failure on one tag or source is logged
 * and skipped, so the rest still proceed.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Subscriptions;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Devices.Internal.Control.Polling;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.Devices.Internal.Control
{
	[Layer(ApplicationLayer.Cells, -500000)]
	public class DeviceTagController : ApplicationService
	{
		public const string Name = "DeviceTagController";

		private static readonly ILogger mLogger = LogManager.GetLogger(typeof (DeviceTagController));
		/// <summary>
		/// Created in the constructor and started and stopped alongside enable and disable;
		/// GetAllAccessors returns its accessors.
		/// </summary>
		private readonly DevicePollManager mPollManager;

		internal static readonly SubscribeExtension SubscribeExt = new SubscribeExtension();

		public DeviceTagController()
		{
			mPollManager = new DevicePollManager();
		}

		public event EventHandler CommsDisabled;

		public event EventHandler CommsEnabled;

		public DeviceAddressAccessor[] GetAllAccessors()
		{
			return mPollManager.GetAccessors();
		}

		protected override string GetServiceName()
		{
			return Name;
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		protected override void OnEnabled()
		{
			base.OnEnabled();

			// Tags are subscribed and their sources started before the poll manager starts, and
			// both happen before CommsEnabled is raised.
			StartPolling();

			mPollManager.Start();

			var handler = CommsEnabled;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		protected override void OnDisabled()
		{
			base.OnDisabled();

			// The poll manager stops before subscriptions are cleared, the reverse of the order
			// used on enable.
			mPollManager.Stop();

			ClearSubscriptions();

			var handler = CommsDisabled;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void ClearSubscriptions()
		{
			var tags = TagExtender.GetTagsWithExtension(SubscribeExt);
			// Collects each distinct subscription source so that it is stopped once, even when
			// several tags share it.
			var sources = new List<ISubscribableObject>();
			foreach (var tag in tags)
			{
				try
				{
					if (mLogger.IsTraceEnabled)
					{
						mLogger.Trace("Stopping {0}", tag.Address);
					}

					// A source that is not an AddressedSource throws here; the catch below logs it
					// and moves on to the next tag.
					var source = (AddressedSource) tag.Source;
					ISubscribableObject subscriptionSource = source.SubscriptionSource;

					if (subscriptionSource != null)
					{
						subscriptionSource.Unsubscribe(source.SourcePath);

						if (!sources.Contains(subscriptionSource))
						{
							sources.Add(subscriptionSource);
						}
					}
				}
				catch (Exception exception)
				{
					mLogger.InfoException("Error Stop "+ tag.Path, exception);
				}
			}

			foreach (var source in sources)
			{
				try
				{
					source.Stop();
				}
				catch (Exception exception)
				{
					mLogger.WarnException("Error Stopping " + source.Handle.Name, exception);
				}
			}
		}

		private void StartPolling()
		{
			var tags = TagExtender.GetTagsWithExtension(SubscribeExt);
			var sources = new List<ISubscribableObject>();

			foreach (var tag in tags)
			{
				try
				{
					if (mLogger.IsTraceEnabled)
					{
						mLogger.Trace("Starting {0}", tag.Address);
					}

					var source = (AddressedSource) tag.Source;
					ISubscribableObject subscriptionSource = source.SubscriptionSource;
					if (subscriptionSource == null)
					{
						continue;
					}

					int updateRate = (int) tag.GetExtension(SubscribeExtension.UpdateRateField);
					// A rate of zero or less falls back to the field's default, so a rate of 0
					// subscribes at DefaultValue.
					if (updateRate <= 0)
					{
						updateRate = (int) SubscribeExtension.UpdateRateField.DefaultValue;
					}

					subscriptionSource.Subscribe(source.SourcePath, updateRate);

					if (!sources.Contains(subscriptionSource))
					{
						sources.Add(subscriptionSource);
					}
				}
				catch (Exception exception)
				{
					mLogger.InfoException("Error Start " + tag.Address, exception);
				}
			}

			// Sources start only after every tag is subscribed; a failed start is logged as a
			// warning and the remaining sources still start.
			foreach (var source in sources)
			{
				try
				{
					source.Start();
				}
				catch (Exception exception)
				{
					mLogger.WarnException("Error Starting "+source.Handle.Name, exception);
				}
			}
		}
	}
}
