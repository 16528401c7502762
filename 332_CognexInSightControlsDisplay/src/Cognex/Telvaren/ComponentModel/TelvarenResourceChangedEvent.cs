using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Serialization;
using Cognex.Common;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Extensions;

namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// This class provides an event that can be hooked up to a TelvarenResource
    /// </summary>
    public class TelvarenResourceChangedEvent
    {
        #region Fields
        /// <summary>
        /// _ sensor resource associated with the event
        /// </summary>
        readonly ITelvarenResource mResource;

        /// <summary>
        /// _ path for which we provide this event
        /// </summary>
        readonly string mPath;
        #endregion

        /// <summary>
        /// Constructor, adds the event within the singleton TelvarenResource that handles 
        /// all the resource messages from ISP
        /// </summary>
        /// <param name="resource">TelvarenResource whose portion of the event handler this event points to</param>
        /// <param name="path">Path in the resource tree we care about, only api::Results.* </param>
        public TelvarenResourceChangedEvent(ITelvarenResource resource, string path)
        {
            mResource = resource;
            mPath = path;
            // The handler is registered as soon as the object exists and stays registered until
            // RemoveEventHandler is called, so the resource keeps this object reachable until
            // then.
            mResource.AddEventHandler(mPath, OnResourceChanged);
        }

        #region Events
        /// <summary>
        /// Generic event generated when path we are interested in changes
        /// </summary>
        public event EventHandler Changed;
        #endregion
        
        #region Event Triggers
        /// <summary>
        /// Responsible for firing the changed event.
        /// Essentially this is triggered when a resource changes
        /// </summary>
        /// <param name="sender">Probably should be ourself but we want to stay consistent</param>
        /// <param name="e">
        /// The event arguments are really not relevant because we always return
        /// all the changed information from the resource.  This is mostly for   
        /// consistency
        /// </param>
        protected virtual void OnChanged(object sender, EventArgs e)
        {
            // Changed is read twice here, so a handler removed between the check and the call on
            // another thread can leave a null delegate to invoke.
            if (Changed != null)
            {
                // The sender passed in is dropped and this wrapper is raised as the sender, so
                // subscribers can tell which path fired.
                Changed(this, e);
            }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Resource level event handler, manages all the messages coming in about resource changes
        /// This is where the rubber really meets the road as far as making sure that the events 
        /// intended for us are filtered out and other are passed along
        /// </summary>
        /// <param name="sender">Probably just the resource object itself</param>
        /// <param name="e">Additional data</param>
        void OnResourceChanged(object sender, TelvarenResourceEventArgs e)
        {
            // Every message for the registered path is forwarded unfiltered, and the resource
            // arguments are passed through unchanged.
            OnChanged(sender, e);
        }
        #endregion

        /// <summary>
        /// Utility function, if you want to remove the event handler, but don't really
        /// want to mess with the resource itself.  This guy does it for you.
        /// </summary>
        public bool RemoveEventHandler()
        {
            // Only the handler this object registered is removed, so other subscribers on the same
            // path keep receiving messages.
            return mResource.TryRemoveEventHandler(mPath, OnResourceChanged);
        }
    }

    /// <summary>
    /// This class provides an event that can be hooked up to a TelvarenResource
    /// This contains a TelvarenJSONString that can be parsed directly into the type given
    /// </summary>
    public class TelvarenResourceChangedEvent<T>
    {
        #region Fields
        /// <summary>
        /// _ sensor resource associated with the event
        /// </summary>
        readonly ITelvarenResource mResource;

        /// <summary>
        /// _ path for which we provide this event
        /// </summary>
        readonly string mPath;
        #endregion

        /// <summary>
        /// Constructor, adds the event within the singleton TelvarenResource that handles 
        /// all the resource messages from ISP
        /// </summary>
        /// <param name="resource">TelvarenResource whose portion of the event handler this event points to</param>
        /// <param name="path">Path in the resource tree we care about, only api::Results.* </param>
        public TelvarenResourceChangedEvent(ITelvarenResource resource, string path)
        {
            mResource = resource;
            mPath = path;
            mResource.AddEventHandler(mPath, OnResourceChanged);
        }

        #region Events
        /// <summary>
        /// Generic event generated when path we are interested in changes
        /// </summary>
        public event ValueEventHandler<T> Changed;
        #endregion
        
        #region Event Triggers
        /// <summary>
        /// Responsible for firing the changed event.
        /// Essentially this is triggered when a resource changes
        /// </summary>
        /// <param name="sender">Probably should be ourself but we want to stay consistent</param>
        /// <param name="e">
        /// The event arguments are really not relevant because we always return
        /// all the changed information from the resource.  This is mostly for   
        /// consistency
        /// </param>
        protected virtual void OnChanged(object sender, ValueEventArgs<T> e)
        {
            if (Changed != null)
            {
                Changed(this, e);
            }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Resource level event handler, manages all the messages coming in about resource changes
        /// This is where the rubber really meets the road as far as making sure that the events 
        /// intended for us are filtered out and other are passed along
        /// </summary>
        /// <param name="sender">Probably just the resource object itself</param>
        /// <param name="e">Additional data</param>
        void OnResourceChanged(object sender, TelvarenResourceEventArgs e)
        {
            // An empty or missing payload raises no event, so subscribers never see a default T
            // for a message that carried nothing.
            if (e == null || e.Count == 0)
                return;

            try
            {
                // Only the first entry is read, and any entry that is not a JSON string is
                // silently ignored.
                TelvarenJSONString json = e[0] as TelvarenJSONString;
                if (json == null)
                    return;

                // Parsing can throw on malformed or mismatched JSON, which is why the whole
                // conversion sits inside the try block.
                T value = TelvarenResourceExtensions.Parse<T>(json.ToString());

                OnChanged(sender, new ValueEventArgs<T>(value));
            }
            catch (Exception ex)
            {
                // A parse failure, or an exception from a subscriber, is traced and swallowed so
                // that it never reaches the resource's dispatch loop.
                TelvarenTrace.Comm.Isp.Error.TraceException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Utility function, if you want to remove the event handler, but don't really
        /// want to mess with the resource itself.  This guy does it for you.
        /// </summary>
        public bool RemoveEventHandler()
        {
            return mResource.TryRemoveEventHandler(mPath, OnResourceChanged);
        }
    }
}
