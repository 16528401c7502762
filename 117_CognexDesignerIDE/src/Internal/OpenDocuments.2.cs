/*
 * Keeps the open document paths with their last activation times for data-contract serialization.
 * New paths start at the earliest time, activation updates set or add a time, and the ordered view
 * lists the most recent first. Update merges two lists, keeping the later time per path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Internal
{
    [DataContract(Name = "OpenDocuments")]
    public class OpenDocuments
    {
        [DataMember]
        public List<(string Path, DateTime LastActivation)> Documents;

        public OpenDocuments()
        {
            Documents = new List<(string, DateTime)>();
        }

        public OpenDocuments(IList<string> documents)
        {
            Documents = new List<(string, DateTime)>();
            // Documents is already an empty list when this throws.
            if (documents == null)
            {
                throw new ArgumentException("Documents cannot be null");
            }

            foreach (string document in documents)
            {
                // MinValue sorts these after any activated document.
                Documents.Add((document, DateTime.MinValue));
            }
        }

        [IgnoreDataMember]
        public IList<string> DocumentsInLastActivationOrder
        {
            get
            {
                // OrderByDescending is stable, so documents with equal times keep their list
                // order.
                return Documents.OrderByDescending(p => p.LastActivation).Select(p => p.Path).ToList();
            }
        }

        public void UpdateLastActivationTime(string document, DateTime lastActivationTime)
        {
            // Paths are matched with an exact, case-sensitive string comparison.
            int index = Documents.FindIndex(p => p.Path == document);
            if (index < 0)
            {
                Documents.Add((document, lastActivationTime));
            }
            else
            {
                Documents[index] = (document, lastActivationTime);
            }
        }

        public void Update(OpenDocuments openDocuments)
        {
            var newList = Documents;
            // Takes the incoming list itself, so both objects share it; paths found only in the
            // old list are dropped.
            Documents = openDocuments.Documents;

            foreach (var element in newList)
            {
                var index = Documents.FindIndex(p => p.Path == element.Path);
                if (index < 0)
                {
                    continue;
                }

                // Example: old time 10:05 against incoming 10:00 for one path keeps 10:05; a tie
                // keeps the incoming entry.
                if (element.LastActivation > Documents[index].LastActivation)
                {
                    Documents[index] = element;
                }
            }
        }
    }
}
