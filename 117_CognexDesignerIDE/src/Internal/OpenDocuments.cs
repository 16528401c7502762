/*
 * Keeps a list of document paths, each paired with the time it was last activated, and can be
 * serialized as a data contract. Paths given at construction start at DateTime.MinValue, so any
 * recorded activation sorts ahead of them. Queries order by descending activation time. Update
 * adopts another instance's list but keeps an entry from the replaced list when its time is newer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Internal
{
	[DataContract(Name = "OpenDocuments")]
	public class OpenDocuments
	{
		[DataMember]
		public List<(string Path, DateTime LastActivationTime)> Documents;

		public OpenDocuments()
			: this(null)
		{
		}

		public OpenDocuments(IList<string> documents)
		{
			this.Documents = new List<(string Path, DateTime LastActivationTime)>();

			if (documents == null)
				return;

			foreach (var document in documents)
			{
				this.Documents.Add((document, DateTime.MinValue));
			}
		}

		[IgnoreDataMember]
		public bool HasDocuments => this.Documents != null && this.Documents.Any();

		[IgnoreDataMember]
		public string LastActiveDocument => this.Documents.Any() ? this.Documents.OrderByDescending(p => p.LastActivationTime).First().Path : null;

		[IgnoreDataMember]
		public IList<string> DocumentsInLastActivationOrder => this.Documents.OrderByDescending(p => p.LastActivationTime).Select(p => p.Path).ToList();

		public void UpdateLastActivationTime(string document, DateTime lastActivationTime)
		{
			var path = document;

			if (string.IsNullOrEmpty(path))
				return;

			// Matching uses exact, case-sensitive string equality, so differently cased paths
			// become separate entries.
			var index = this.Documents.FindIndex(p => p.Path == path);

			if (index < 0)
				this.Documents.Add((path, lastActivationTime));
			else
				this.Documents[index] = (path, lastActivationTime);
		}

		public void Update(OpenDocuments openDocuments)
		{
			var old = this.Documents;
			// Paths present only in the replaced list are dropped; for example, old A at 10:05 and
			// new A at 10:00 keeps 10:05.
			this.Documents = openDocuments.Documents;

			foreach(var doc in old)
			{
				var oldPathIndex = this.Documents.FindIndex(p => p.Path == doc.Path);
				// keep the session time if it is more recent.
				if (oldPathIndex >= 0 && doc.LastActivationTime > this.Documents[oldPathIndex].LastActivationTime)
					this.Documents[oldPathIndex] = doc;
			}
		}
	}
}
