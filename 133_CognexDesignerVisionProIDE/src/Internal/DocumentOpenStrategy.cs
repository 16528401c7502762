using System.Composition;
using System.Linq;
using Cognex.Designer.HMI.IDE.TestMode;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.TestMode;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// Opens the documents of the test mode: the HMI test host and, once asked for, the web HMI test host. The
    /// test mode controller opens them again when the user closes them while the test runs.
    /// </summary>
    [Export(typeof(IDocumentOpenStrategy))]
    [Shared]
    internal sealed class DocumentOpenStrategy : IDocumentOpenStrategy
    {
        private readonly IDocumentManager documentManager;
        private TestHostDocument testHostDocument;

        [ImportingConstructor]
        public DocumentOpenStrategy(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;
        }

        /// <summary>The HMI test host document, made the first time it is asked for.</summary>
        public DocumentEditor TestHostDocument
        {
            get
            {
                if (this.testHostDocument == null)
                {
                    this.testHostDocument = new TestHostDocument { ContentId = nameof(TestHostDocument) };
                }
                return this.testHostDocument;
            }
        }

        /// <summary>The web HMI test host document; null until <see cref="OpenWebTestHostDocument"/> made it.</summary>
        public DocumentEditor TestWebHmiDocument { get; private set; }

        /// <summary>The designer has one set of test documents for every view.</summary>
        public bool Supports(IUserView view)
        {
            return true;
        }

        /// <summary>
        /// Opens the test documents whose content ids are listed (all of them without a list); the web test host
        /// only once it was made.
        /// </summary>
        public void OpenDocuments(OpenDocuments documentsToOpen = null)
        {
            foreach (DocumentEditor document in new[] { this.TestHostDocument, this.TestWebHmiDocument })
            {
                if (document != null && (documentsToOpen == null || documentsToOpen.Documents.Any(d => d.Item1 == document.ContentId)))
                {
                    this.documentManager.OpenDocument(document);
                }
            }
        }

        /// <summary>Makes the web HMI test host document (once), titled with the document's name, and opens it.</summary>
        public void OpenWebTestHostDocument(string docName)
        {
            if (this.TestWebHmiDocument == null)
            {
                this.TestWebHmiDocument = new WebTestHostDocument { ContentId = nameof(WebTestHostDocument) };
            }
            if (!string.IsNullOrEmpty(docName))
            {
                this.TestWebHmiDocument.Title = docName;
            }
            this.documentManager.OpenDocument(this.TestWebHmiDocument);
        }
    }
}
