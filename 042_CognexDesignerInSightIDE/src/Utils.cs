/*
 * Collects small IDE helpers. One generates a unique name by appending a counter. Another checks
 * that every open document allows a project change. A third forwards a key-down event to the
 * InSight display interop, falling back to the current document's presentation source.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.InSight;
using Cognex.Designer.IDE.Documents;
using Cognex.InSight.Controls.Display;
using Cognex.ServiceLocator;
using System.Drawing.Drawing2D;
using System.Windows;
using Cognex.Extensions;
using System.Windows.Media.Animation;

namespace Cognex.Designer.InSight.IDE
{
    public static class NameHelper
    {
        /// <summary>
        /// Tries baseName, then baseName1, baseName2 and so on until the predicate returns false;
        /// with "Tool" and "Tool1" taken, the result is "Tool2". A predicate that returns true for
        /// every name keeps the loop running forever.
        /// </summary>
        public static string GenerateUniqueName(string baseName, Predicate<string> doesNameAlreadyExist)
        {
            string name = baseName;
            int count = 1;

            while (doesNameAlreadyExist(name))
            {
                name = baseName + count.ToString();
                count++;
            }

            return name;
        }
    }

    internal static class ProjectChangeChecker
    {
        /// <summary>
        /// Stops at the first refusing document; documents without IProjectChangeAllowed are
        /// ignored, so no open documents yields true.
        /// </summary>
        public static bool CheckIfProjectChangeIsAllowed(this IDocumentManager manager)
        {
            // Validate all documents which provide IProjectChangeAllowed.
            foreach (var editor in manager.CurrentDocuments)
            {
                var item = editor as IProjectChangeAllowed;

                if (item != null)
                {
                    if (!item.IsProjectChangeAllowed)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }

    public abstract class DesignerWpfDisplayInterop
    {
        public static void PlumbKeyDownEvent(System.Windows.Forms.KeyEventArgs self, System.Windows.FrameworkElement visualItem)
        {
            PresentationSource source = visualItem.ToPresentationSource();

            // If the element itself has no presentation source, the current document editor's
            // source is used; with no document manager or document, null is passed on.
            if (source == null)
            {
                IDocumentManager documentManager = Locator.Current.GetInstance<IDocumentManager>();

                DocumentEditor editor = documentManager?.CurrentDocument;
                source = editor?.ToPresentationSource();
            }

            Cognex.InSight.Controls.Display.WpfDisplayInterop.PlumbKeyDownEvent(self, visualItem, source);
        }
    }
}
