/*
 * Takes a snapshot of the current values of the manual (non-automatic) tags from a remote
 * connection, and writes them back later. Save reads the tag descriptors and the project
 * configuration, then stores one value per manual tag name. Restore reads the configuration again
 * and writes back only the tags that are still manual. Every remote call blocks until it finishes,
 * so Save must run before Restore has anything to write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Remote;
using Cognex.Extensions;

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults
{
    internal class TagSaver
    {
        private readonly IRemoteConnection connection;
        private readonly Dictionary<string, object> savedTagValues;

        public TagSaver(IRemoteConnection connection)
        {
            this.connection = connection;
            savedTagValues = new Dictionary<string, object>();
        }

        public void Save()
        {
            var tagDescriptors = (connection.Get("sequence/data/tags").Result as object[]).Select(r => r as TagDescriptor);
            // Clearing first means a second Save replaces the earlier snapshot instead of adding
            // to it.
            savedTagValues.Clear();
            GetMemoryTagNames()?.ForEach(memoryTagName =>
            {
                // The stored value is null when no descriptor has that name.
                savedTagValues.Add(memoryTagName, tagDescriptors.FirstOrDefault(t => t.Name == memoryTagName)?.CurrentValue);
            });
        }

        public void Restore()
        {
            var memoryTagNames = GetMemoryTagNames();
            // If the configuration cannot be read, nothing is written.
            if (memoryTagNames == null)
                return;

            savedTagValues.ForEach(tag => 
            {
                if (memoryTagNames.Contains(tag.Key))
                    connection.Put("sequence/data/tags/" + tag.Key + "/currentValue", tag.Value).Wait();
            });
        }

        private IEnumerable<string> GetMemoryTagNames()
        {
            try
            {
                var memoryTagNames = new List<string>();
                (connection.Get("project/configuration").Result as ProjectContent)?.SubContents?.ForEach(a =>
                {
                    // A subcontent counts only when its "automatic" entry parses as false. "False"
                    // is added, while "True" or "yes" is skipped.
                    if (bool.TryParse(((Dictionary<string, object>)a.Content)["automatic"].ToString(), out var automatic) && !automatic)
                    {
                        memoryTagNames.Add(a.ContentPath);
                    }
                });

                return memoryTagNames;
            }
            catch
            {
                // Any failure, such as a missing "automatic" key, returns null rather than an
                // empty list.
                return null;
            }
        }
    }
}
