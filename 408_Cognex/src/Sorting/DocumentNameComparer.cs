/*
 * Orders documents by Name with culture-sensitive string comparison, for LoadDocuments.
 */
using System.Collections.Generic;
using Documents;

namespace Sorting
{
    internal class DocumentNameComparer : IComparer<Document>
    {
        public int Compare(Document x, Document y)
        {
            return x.Name.CompareTo(y.Name);
        }
    }
}
