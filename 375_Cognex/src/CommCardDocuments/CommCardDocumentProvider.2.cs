/*
 * Supplies editors for communication card components. It accepts a subject only when the base
 * check passes and no path is given, builds a PrioEventEditorWindow titled with the card's handle
 * name, pairs it with a CommCardPropertyEditor for properties and offers no toolbox content.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.UI.Utils;

namespace CommCardDocuments
{
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Devices.IO;
    using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
    using Cognex.Designer.Editor.Modes;

    /// <summary>
    /// Provides the optimal editor for the PrecisionIO custom device since it implements CanOpen.
    /// </summary>
    [Shared]
    [Export(typeof(IDocumentProvider))]
    class CommCardDocumentProvider : DocumentProvider<ICommunicationCardComponent>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanOpen(IApplicationComponent subject, string path) {
    		// Both checks must hold, so a path of "" or "   " can open, while any non-blank path
    		// makes CanOpen false.
    		return base.CanOpen(subject, path) && string.IsNullOrWhiteSpace(path);
    	}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path) {
    	    ICommunicationCard card = subject as ICommunicationCard;
    		// The window and the property editor share the provider's ModeProvider.
    		PrioEventEditorWindow editor = new PrioEventEditorWindow(card, ModeProvider);
    		editor.Title = card.Handle.Name;
    		return editor;
    	}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override EditorContent GetPropertyEdit()
        {
            return new CommCardPropertyEditor(ModeProvider);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override EditorContent GetToolboxEdit()
        {
            // Returning null supplies no toolbox content.
            return null;
        }
    }
}
