/*
 * Gives DataMan views a shared refresh path. The constructor looks up the tool result service from
 * the given provider and subscribes to its ResultChanged event. Each event then hands the
 * service's current result to the virtual Refresh, which subclasses override. Dispose(true)
 * unsubscribes and drops the service reference, so the service keeps no delegate into a disposed
 * view.
 */
using System;
using System.Windows.Forms ;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.DataMan
{
    internal class DataManViewBase : TelvarenAggregateView
    {
        protected DataManViewBase(ITelvarenServiceProvider services) : this(services, null)
        {
        }

        protected DataManViewBase(ITelvarenServiceProvider services, TelvarenNamedItem name) : base(name)
        {
            _services = services;
            // The cast throws if the provider returns an object of another type; a null result
            // leaves the view without result updates.
            _toolResultService = (ITelvarenToolResultService) services.GetService(typeof (ITelvarenToolResultService));

            if (_toolResultService != null)
            {
                _toolResultService.ResultChanged += ResultChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (_toolResultService != null))
            {
                _toolResultService.ResultChanged -= ResultChanged;
                _toolResultService = null;
            }

            base.Dispose(disposing);
        }

        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
        }

        /// <summary>
        /// All exceptions are caught and traced, so a failing Refresh override never reaches the
        /// event source.
        /// </summary>
        private void ResultChanged(object sender, EventArgs e)
        {
            try
            {
                // Guards against an event raised after Dispose has set the field to null.
                if (_toolResultService != null)
                {
                    TelvarenReferenceHandle<ITelvarenToolResult> result = new TelvarenReferenceHandle<ITelvarenToolResult>();

                    try
                    {
                        result.Set(_toolResultService.Result);

                        Refresh(result.Get());
                    }
                    finally
                    {
                        // Runs even when Refresh throws, so the handle does not keep the result
                        // after this call.
                        result.Set(null);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("DataManViewBase.ResultChanged: {0}", ex);
            }
        }

        /// <summary>
        /// Does nothing by default; it is called once per ResultChanged with the service's current
        /// result.
        /// </summary>
        protected virtual void Refresh(ITelvarenToolResult result)
        {
        }

        protected ITelvarenServiceProvider _services;
        protected ITelvarenToolResultService _toolResultService;
    }
}
