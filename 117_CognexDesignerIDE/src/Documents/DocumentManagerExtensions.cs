/*
 * Extension methods that act on an IDocumentManager's open editors: one closes every editor except
 * a given one, and one saves pending edits. ApplyUnsavedChanges gathers changed editors when no
 * list is passed and shows UnsavedChangesDialog only when no choice is passed. It then saves each
 * editor, reports all failures in one error box and activates the first failed editor.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.Internal.Windows;

namespace Cognex.Designer.IDE.Documents
{
    ///<summary>
    /// Extension methods over IDocumentManager interface for common user actions over the opened documents. 
    ///</summary>  
    public static class DocumentManagerExtensions
    {

        ///<summary>Close all document editors but the provided one.</summary>        
        public static void CloseAllButThis(this IDocumentManager documentManager, DocumentEditor editorToKeepOpen)
        {
            // ToList takes a snapshot, so the loop does not enumerate CurrentDocuments itself
            // while editors are being closed.
            foreach (var document in documentManager.CurrentDocuments.ToList())
            {
                // If the editor to keep is not among the open documents, every editor is closed.
                if (document.Equals(editorToKeepOpen))
                    continue;
                document.CloseCommand.Execute(null);
            }
        }


        /// <summary>
        /// Save all unsaved changes, this will prompt the user to save or don't save docs when no result is given.
        /// If the user cancels, or any document fails to save, it returns false.
        /// </summary>      
        public static bool ApplyUnsavedChanges(this IDocumentManager documentManager, List<DocumentEditor> docsNotSaved = null, SaveDialogResult result = SaveDialogResult.Unknown)
        {
            // A null list means all editors whose ContentChanged is true.
            if (docsNotSaved == null)
                docsNotSaved = documentManager.CurrentDocuments.Where(d => d.ContentChanged).ToList();

            // An empty list returns true without showing any dialog.
            if (docsNotSaved.Count == 0)
                return true;

            // A caller that already knows the choice can pass it to skip the dialog.
            if (result == SaveDialogResult.Unknown)
                result = UnsavedChangesDialog.ShowUnsavedChanges(docsNotSaved.Select(d => d.Title).ToArray());

            switch (result)
            {
                case SaveDialogResult.Save:
                    var failedToSave = new List<DocumentEditor>();
                    foreach (var doc in docsNotSaved)
                    {
                        // A save that throws is counted as a failure, so the remaining documents
                        // are still attempted.
                        try
                        {
                            if (!doc.ApplyChanges())
                                failedToSave.Add(doc);
                        }
                        catch (Exception)
                        {
                            failedToSave.Add(doc);
                        }                                                
                    }
                    if (failedToSave.Count > 0)
                    {
                        MessageBoxHelper.ShowError(string.Format(Resources.FailedToSaveChangesToOneOrMoreOfTheFollowing, Environment.NewLine) + String.Join(Environment.NewLine,  failedToSave.Select(d => d.Title)) + string.Format(Resources._00PleaseSeeErrorsAndOutputWindowForMore, Environment.NewLine),
                                    Resources.Error);
                        var firstDocSaveFailed = failedToSave.First();
                        // BeginInvoke queues the activation on the editor's dispatcher instead of
                        // running it at once.
                        firstDocSaveFailed.Dispatcher.BeginInvoke((Action)firstDocSaveFailed.Activate);
                        return false;
                    }
                    break;
                case SaveDialogResult.DontSave:
                    return true;
                case SaveDialogResult.Cancel:
                    return false;
                // Any other result, including Unknown, is handled like Cancel.
                default:
                    return false;
            }

            // Reached only after Save when every document saved.
            return true;
        }
    }
}
