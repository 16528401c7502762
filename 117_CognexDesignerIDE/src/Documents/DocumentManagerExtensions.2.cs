using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.IDE.Documents
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	/// <summary>
	/// Extension methods for IDocumentManager
	/// </summary>
	public static class DocumentManagerExtensions
	{
		/// <summary>
		/// Closes all documents but the indicated one
		/// </summary>
		/// <param name="documentManager">The document manager</param>
		/// <param name="editorToKeepOpen">The document that we don't want to close.  Can pass in null to close all documents</param>
		public static void CloseAllButThis(this IDocumentManager documentManager, DocumentEditor editorToKeepOpen)
		{
			// Passing null as the editor to keep closes every document that can close. The list is
			// copied with ToArray before closing, because each close changes CurrentDocuments
			// while it is being read.
			var docsToClose = documentManager.CurrentDocuments.Except(new[] { editorToKeepOpen }).Where(de => de.CloseCommand.CanExecute(null)).ToArray();
			for (int i = 0; i < docsToClose.Length; ++i)
			{
				docsToClose[i].CloseCommand.Execute(null);
			}
		}

		/// <summary>
		/// Closes each of the specified documents (if they are open and can be closed)
		/// </summary>
		/// <param name="documentManager">DocumentManager</param>
		/// <param name="documentEditors">List of DocumentEditors to close</param>
		public static void CloseMultiple(this IDocumentManager documentManager, List<DocumentEditor> documentEditors)
		{
			// Copied first so that closing does not alter the sequence being looped over;
			// documents whose close command is disabled are skipped.
			foreach (var de in documentEditors.Where(de => de.CloseCommand.CanExecute(null)).ToArray())
			{
				de.CloseCommand.Execute(null);
			}
		}

		/// <summary>
		/// Applies any unsaved changes
		/// </summary>
		/// <param name="documentManager">DocumentManager</param>
		/// <param name="docsNotSaved">An existing list containing DocumentEditors to apply unsaved changes to</param>
		/// <param name="result">The SaveDialogResult (Save, DontSave or Cancel)</param>
		/// <returns>True if changes are applied, false if changes are not applied (user cancelled, not necessarily an error)</returns>
		public static bool ApplyUnsavedChanges(this IDocumentManager documentManager, List<DocumentEditor> docsNotSaved = null, SaveDialogResult result = SaveDialogResult.Unknown)
		{
			// With no list given, every open document with unsaved content is used.
			if (docsNotSaved == null)
				docsNotSaved = documentManager.CurrentDocuments.Where(d => d.ContentChanged).ToList();
			if (docsNotSaved.Count == 0)
				return true;

			// The dialog is shown only when the caller has not already chosen a result.
			if (result == SaveDialogResult.Unknown)
				result = UnsavedChangesDialog.ShowUnsavedChanges(docsNotSaved.Select(d => (string)d.Title).ToArray());

			// apply changes
			switch (result)
			{
				case SaveDialogResult.Save:
					return DoSaveOrDiscardBatch(docsNotSaved, d => d.ApplyChanges(), Resources.FailedToSaveChangesToOneOrMoreOfTheFollowing);
				case SaveDialogResult.DontSave:
					return DoSaveOrDiscardBatch(docsNotSaved, d => d.DiscardChanges(), Resources.FailedToDiscardChangesToOneOrMoreOfTheFollowing);
				case SaveDialogResult.Cancel:
					return false;
				// Unknown or any other value counts as not applied, the same as Cancel.
				default:
					return false;
			}
		}

		private static bool DoSaveOrDiscardBatch(IEnumerable<DocumentEditor> docsNotSaved, Predicate<DocumentEditor> saveOrDiscardMethod, string errorMsg)
		{
			var errorDocEditors = new List<DocumentEditor>();
			foreach (var d in docsNotSaved)
			{
				try
				{
					// A false return or an exception both count as a failure, and the loop carries
					// on with the remaining documents.
					if (!saveOrDiscardMethod(d))
						errorDocEditors.Add(d);
				}
				catch (Exception)
				{
					errorDocEditors.Add(d);
				}
			}
			if (errorDocEditors.Count > 0)
			{
				// The message text is built first and then used as the format string, with the new
				// line as argument 0.
				MessageBoxHelper.ShowError(string.Format(errorMsg + string.Join(Environment.NewLine, errorDocEditors.Select(d => (string)d.Title)).Replace("{", "{{").Replace("}", "}}") + Resources._00PleaseSeeErrorsAndOutputWindowForMore, Environment.NewLine), Resources.Error);
				var errorDoc = errorDocEditors.First();
				// The first failed document is brought forward later through its own dispatcher.
				errorDoc.Dispatcher.BeginInvoke(new Action(errorDoc.Activate));
				return false;
			}
			return true;
		}
	}
}
