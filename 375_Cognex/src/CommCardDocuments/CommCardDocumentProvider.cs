/*
 * Supplies the document for communication card components and opens only for blank paths. It
 * creates a Precision IO event editor window titled with the card's handle name, supplies a card
 * property editor, and provides no toolbox editor. The static helpers take object parameters and
 * cast inside, so each one throws when given an argument of the wrong type.
 */
using System.Composition;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace CommCardDocuments
{
	[Shared]
	[Export(typeof(IDocumentProvider))]
	internal class CommCardDocumentProvider : DocumentProvider<ICommunicationCardComponent>
	{
		public override bool CanOpen(IApplicationComponent subject, string path)
		{
			// Both the base subject check and a blank path must hold; the Precision IO menu item
			// passes "", so its request qualifies.
			return base.CanOpen(subject, path) && IsBlankPath(path);
		}

		public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
		{
			var communicationCard = subject as ICommunicationCard;
			// The provider's mode provider is passed to this window and to the property editor
			// alike.
			return  new PrioEventEditorWindow((IPrecisionIOEventProvider)communicationCard, (IDevEnvModeProvider)GetModeProvider(this))
			{
				Title = (string)GetHandleName(GetHandle(communicationCard))
			};
		}

		protected override EditorContent GetPropertyEdit()
		{
			return new CommCardPropertyEditor((IDevEnvModeProvider)GetModeProvider(this));
		}

		protected override EditorContent GetToolboxEdit()
		{
			// Returning null supplies no toolbox editor for this document.
			return null;
		}

		internal static bool IsBlankPath(object path)
		{
			// Null, empty and whitespace-only paths all count as blank; a non-string path makes
			// the cast throw.
			return string.IsNullOrWhiteSpace((string)path);
		}

		internal static object GetModeProvider(object provider)
		{
			return ((DocumentProvider<ICommunicationCardComponent>)provider).ModeProvider;
		}

		internal static object GetHandle(object component)
		{
			return ((IApplicationComponent)component).Handle;
		}

		internal static object GetHandleName(object handle)
		{
			return ((Handle)handle).Name;
		}
	}
}
