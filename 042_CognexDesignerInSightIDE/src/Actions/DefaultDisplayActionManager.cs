/*
 * Exposes the IDE's current document to display actions as an IDisplayActionTarget and forwards
 * change subscriptions to the document manager supplied through MEF composition.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;

namespace Cognex.Designer.InSight.IDE.Actions
{
    [Export(typeof(IDisplayActionManager))]
    public class DefaultDisplayActionManager : IDisplayActionManager
    {
        private readonly IDocumentManager m_DocumentManager;

        // The field was never set: the manager the composition hands over is kept.
        [ImportingConstructor]
        public DefaultDisplayActionManager(IDocumentManager documentManager)
        {
            this.m_DocumentManager = documentManager;
        }

        /// <summary>
        /// The as-cast yields null whenever the current document does not implement
        /// IDisplayActionTarget.
        /// </summary>
        public IDisplayActionTarget CurrentDocument => this.m_DocumentManager.CurrentDocument as IDisplayActionTarget;

        public event EventHandler<EventArgs> CurrentDocumentChanged
        {
            // Each handler is wrapped in a new EventHandler; the wrappers made in add and remove
            // share target and method, so they compare equal and unsubscribing still detaches.
            add { this.m_DocumentManager.CurrentDocumentChanged += new EventHandler(value); }
            remove { this.m_DocumentManager.CurrentDocumentChanged -= new EventHandler(value); }
        }
    }
}
