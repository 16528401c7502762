/*
 * Prints a FlowDocument once the user accepts the print dialog. It serializes the document to
 * XAML, loads it back as a new object, and prints that copy's paginator under a fixed job name.
 * Nothing is printed if the dialog is cancelled or if the loaded object is not an
 * IDocumentPaginatorSource.
 */
using System.IO;

using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Xml;

namespace Iceberg.Utils
{
    internal class Printer
    {
        public void Print(FlowDocument flowDocument)
        {
            PrintDialog printDialog = new PrintDialog();

            if (printDialog.ShowDialog() == true)
            {
                var xamlString = XamlWriter.Save(flowDocument);
                StringReader stringReader = new StringReader(xamlString);
                XmlReader xmlReader = XmlReader.Create(stringReader);
                IDocumentPaginatorSource idpSource =
                    XamlReader.Load(xmlReader) as IDocumentPaginatorSource;

                if (idpSource != null)
                {
                    printDialog.PrintDocument(idpSource.DocumentPaginator, "Cognex License Agreement");
                }
            }
        }
    }
}
