/*
 * A base view that listens for tool result changes and passes each new result to an overridable
 * Refresh. The constructor looks up the result service and subscribes; Dispose unsubscribes.
 * Errors raised while handling a result are logged through Trace, not rethrown.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.DataMan {

	internal class DataManViewBase : TelvarenAggregateView {
		#region Fields
		protected ITelvarenServiceProvider _services;
		protected ITelvarenToolResultService _toolResultService;
		#endregion

		#region Constructor
		protected DataManViewBase(ITelvarenServiceProvider services)
			: this(services, null) { }

		protected DataManViewBase(ITelvarenServiceProvider services, TelvarenNamedItem name)
			: base(name) {
			_services = services;
			// The service may be absent; then no subscription is made and ResultChanged never
			// runs.
			_toolResultService = (ITelvarenToolResultService)services.GetService(typeof(ITelvarenToolResultService));
			if (_toolResultService != null) {
				_toolResultService.ResultChanged += this.ResultChanged;
			}
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing) {
			if (disposing && _toolResultService != null) {
				_toolResultService.ResultChanged -= this.ResultChanged;
				// Nulling the field makes any late event a no-op through the null check in
				// ResultChanged.
				_toolResultService = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region TelvarenView Methods
		protected override void UpdateSubViewBounds(Cognex.Telvaren.View.ITelvarenView view) {
			return;
		}
		#endregion

		#region Result management

		private void ResultChanged(object sender, EventArgs e) {
			try {
				if (_toolResultService != null) {
					TelvarenReferenceHandle<ITelvarenToolResult> result = new TelvarenReferenceHandle<ITelvarenToolResult>();
					try {
						result.Set(_toolResultService.Result);
						this.Refresh(result.Get());
					}
					finally {
						// Runs even if Refresh throws, so the handle does not keep the result past
						// the call.
						result.Set(null);
					}
				}
			}
			catch (Exception ex) {
				System.Diagnostics.Trace.TraceError("DataManViewBase.ResultChanged: {0}", ex);
			}
		}

		/// <summary>
		/// Subclasses override this to redraw from the result; the base does nothing.
		/// </summary>
		protected virtual void Refresh(ITelvarenToolResult result) { }
		#endregion
	}
}
