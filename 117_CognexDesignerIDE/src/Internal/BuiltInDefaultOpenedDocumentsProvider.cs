using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.IDE.Internal
{
	[Export(typeof(BuiltInDefaultOpenedDocumentsProvider))]
	internal class BuiltInDefaultOpenedDocumentsProvider : IDefaultOpenedDocumentsProvider
	{
		[ImportingConstructor]
		public BuiltInDefaultOpenedDocumentsProvider(IDocumentManager documentManager)
		{
			this.documentManager = documentManager;
		}

		public OpenDocuments GetDefaultDocumentsToOpen(IUserView view, DevEnvMode mode)
		{
			// Only Run (test) mode opens documents by default; every other mode gets an empty set.
			if (mode != DevEnvMode.Run)
			{
				return new OpenDocuments();
			}
			// In Run (test) mode, reopens the current documents that are visible in test mode, by
			// content id.
			return new OpenDocuments(this.documentManager.CurrentDocuments.Where((DocumentEditor doc) => doc.IsVisibleInTestMode).Select((DocumentEditor doc) => doc.ContentId).ToList<string>());
		}

		/// <summary>
		/// No documents are required, so the list passes through unchanged.
		/// </summary>
		public OpenDocuments ForceRequiredDocumentOpened(IUserView view, OpenDocuments documents)
		{
			return documents;
		}

		public void FilterOpenedDocuments(OpenDocuments documents)
		{
		}

		private readonly IDocumentManager documentManager;
	}
}
