/*
 * Ties device communication to whether this service is enabled. On enable, it subscribes each tag
 * that carries the subscribe extension to that tag's source object at the tag's update rate,
 * starts each distinct source, starts the poll manager and then raises CommsEnabled. On disable,
 * it runs these steps in reverse: it stops polling, unsubscribes the tags, stops the sources and
 * then raises CommsDisabled. A failure for one tag or one source is logged and skipped, so the
 * remaining tags and sources are still processed.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Devices.Internal.Control.Polling;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cognex.Designer.Devices.Internal.Control
{
  [Layer(ApplicationLayer.Transport, -500000.0)]
  public class DeviceTagController : ApplicationService
  {
    /// <summary>
    /// The controller owns this poll manager; Start, Stop and GetAllAccessors only forward to it.
    /// </summary>
    private readonly DevicePollManager pollManager = new DevicePollManager();
    public const string Name = "DeviceTagController";
    private static readonly ILogger logger = LogManager.GetLogger(typeof (DeviceTagController));
    /// <summary>
    /// One shared instance serves as the lookup key for TagExtender.GetTagsWithExtension in both
    /// subscription methods, so adding and removing see the same set of tags.
    /// </summary>
    internal static readonly SubscribeExtension SubscribeExt = new SubscribeExtension();

    #region Events

    private EventHandler commsDisabledEvent;

    /// <summary>
    /// The CommsDisabled event occurs when the application service is disabled.
    /// </summary>
    public event EventHandler CommsDisabled
    {
      add
      {
        // Lock-free add: read the current delegate, try to swap in the combined one, and retry if
        // another thread changed the field in between, which shows up as CompareExchange returning
        // something other than the comparand.
        EventHandler eventHandler = commsDisabledEvent;
        EventHandler comparand;
        do
        {
          EventHandler eventHandler1 = comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange(ref commsDisabledEvent, eventHandler1 + value, comparand);
        }
        while (eventHandler != comparand);
      }
      remove
      {
        EventHandler eventHandler = commsDisabledEvent;
        EventHandler comparand;
        do
        {
          EventHandler source = comparand = eventHandler;
          // Same retry loop for removal; subtracting a handler that is not in the list leaves the
          // list unchanged.
          eventHandler = Interlocked.CompareExchange(ref commsDisabledEvent, source - value, comparand);
        }
        while (eventHandler != comparand);
      }
    }

    private EventHandler commsEnabledEvent;

    /// <summary>
    /// The CommsEnabled event occurs when the application service is enabled.
    /// </summary>
    public event EventHandler CommsEnabled
    {
      add
      {
        EventHandler eventHandler = commsEnabledEvent;
        EventHandler comparand;
        do
        {
          EventHandler eventHandler1 = comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange(ref commsEnabledEvent, eventHandler1 + value, comparand);
        }
        while (eventHandler != comparand);
      }
      remove
      {
        EventHandler eventHandler = commsEnabledEvent;
        EventHandler comparand;
        do
        {
          EventHandler source = comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange(ref commsEnabledEvent, source - value, comparand);
        }
        while (eventHandler != comparand);
      }
    }

    #endregion

    /// <summary>
    /// Returns whatever the poll manager reports, with no filtering here.
    /// </summary>
    public DeviceAddressAccessor[] GetAllAccessors()
    {
      return pollManager.GetAccessors();
    }

    #region ApplicationService implementation

    /// <summary>
    /// Returns the name of the service for logging.
    /// </summary>
    protected override string GetServiceName()
    {
      return nameof (DeviceTagController);
    }

    protected override void OnStart()
    {
    }

    protected override void OnStop()
    {
    }

    /// <summary>
    /// Tags are subscribed before polling starts, and CommsEnabled fires only after both, so
    /// listeners see communications already running.
    /// </summary>
    protected override void OnEnabled()
    {
      base.OnEnabled();
      this.AddTagSubscriptions();
      this.Start();
      // Copying the field to a local first means a handler removed on another thread between the
      // null check and the call cannot turn the call into a null invocation.
      EventHandler commsEnabled = this.commsEnabledEvent;
      if (commsEnabled == null)
        return;
      commsEnabled((object) this, EventArgs.Empty);
    }

    /// <summary>
    /// Mirror of OnEnabled: polling stops before subscriptions are torn down, and CommsDisabled is
    /// raised last.
    /// </summary>
    protected override void OnDisabled()
    {
      base.OnDisabled();
      this.Stop();
      this.RemoveTagSubscriptions();
      EventHandler commsDisabled = this.commsDisabledEvent;
      if (commsDisabled == null)
        return;
      commsDisabled((object) this, EventArgs.Empty);
    }
    #endregion

    private void RemoveTagSubscriptions()
    {
      // Collects each distinct subscription source so it is stopped once, after all of its tags
      // are unsubscribed, however many tags share it.
      List<ISubscribableObject> subscribableObjectList = new List<ISubscribableObject>();
      foreach (IMemoryTag tagsWithExtension in TagExtender.GetTagsWithExtension((TagExtension) DeviceTagController.SubscribeExt))
      {
        try
        {
          if (DeviceTagController.logger.IsTraceEnabled)
            DeviceTagController.logger.Trace("Removing tag subscriptions to '{0}'.", new object[] { tagsWithExtension.Address });
          // The cast expects every extended tag to have an AddressedSource; any other source type
          // throws, the catch logs it, and the loop moves on to the next tag.
          AddressedSource source = (AddressedSource) tagsWithExtension.Source;
          ISubscribableObject subscriptionSource = source.SubscriptionSource;
          if (subscriptionSource != null)
          {
            subscriptionSource.Unsubscribe(source.SourcePath);
            if (!subscribableObjectList.Contains(subscriptionSource))
              subscribableObjectList.Add(subscriptionSource);
          }
        }
        catch (Exception ex)
        {
          DeviceTagController.logger.InfoException(
            "An unexpected error occurred removing tag subscriptions to '" + tagsWithExtension.Path + "'.", ex);
        }
      }
      // Errors from stopping a source are logged as warnings, while per-tag errors are logged at
      // info level; one failing source does not keep the others from stopping.
      foreach (ISubscribableObject subscribableObject in subscribableObjectList)
      {
        try
        {
          subscribableObject.Stop();
        }
        catch (Exception ex)
        {
          DeviceTagController.logger.WarnException(
            "An unexpected error occurred stopping '" + subscribableObject.Handle.Name + "' during removal of tag subscriptions.", ex);
        }
      }
    }

    private void AddTagSubscriptions()
    {
      List<ISubscribableObject> subscribableObjectList = new List<ISubscribableObject>();
      foreach (IMemoryTag tagsWithExtension in TagExtender.GetTagsWithExtension((TagExtension) DeviceTagController.SubscribeExt))
      {
        try
        {
          if (DeviceTagController.logger.IsTraceEnabled)
            DeviceTagController.logger.Trace("Adding tag subscription to '{0}'.", new object[] { tagsWithExtension.Address });
          AddressedSource source = (AddressedSource) tagsWithExtension.Source;
          ISubscribableObject subscriptionSource = source.SubscriptionSource;
          if (subscriptionSource != null)
          {
            // A zero or negative rate falls back to the field default, so a rate of 0 becomes 1000
            // for Subscribe, while a rate of 250 is passed unchanged.
            int updateRate = (int) tagsWithExtension.GetExtension(SubscribeExtension.UpdateRateField);
            if (updateRate <= 0)
              updateRate = (int) SubscribeExtension.UpdateRateField.DefaultValue;
            subscriptionSource.Subscribe(source.SourcePath, updateRate);
            if (!subscribableObjectList.Contains(subscriptionSource))
              subscribableObjectList.Add(subscriptionSource);
          }
        }
        catch (Exception ex)
        {
          DeviceTagController.logger.InfoException(
            "An unexpected error occurred adding a tag subscription to " + tagsWithExtension.Address, ex);
        }
      }
      // Each source is started only once, after every tag that uses it has been subscribed.
      foreach (ISubscribableObject subscribableObject in subscribableObjectList)
      {
        try
        {
          subscribableObject.Start();
        }
        catch (Exception ex)
        {
          DeviceTagController.logger.WarnException(
            "An unexpected error occurred starting " + subscribableObject.Handle.Name, ex);
        }
      }
    }

    private void Stop()
    {
      pollManager.Stop();
    }

    private void Start()
    {
      pollManager.Start();
    }
  }
}
