using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents.Internal;
using Cognex.Designer.Implementation.Tags;

namespace Cognex.Designer.IDE.Internal.Actions
{
    /// <summary>
    /// Saves the project's memory tags to a CSV file and loads them back (the tag manager's Save/Load CSV entries).
    /// One line a tag after a header: name, type name, comment, persistent, read-only.
    /// </summary>
    public static class TagExporter
    {
        private const string Header = "Name,Type,Comment,Persistent,ReadOnly";

        public static void Export(string fileName, IEnumerable<MemoryTag> tags)
        {
            var text = new StringBuilder();
            text.AppendLine(Header);
            foreach (var tag in tags)
            {
                text.AppendLine(string.Join(",", new[] { tag.Name, SystemTypeResolver.TypeToName(tag.DataType), tag.Comment ?? string.Empty, tag.IsPersistent.ToString(), tag.IsReadOnly.ToString() }.Select(Quote)));
            }

            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Adds the file's tags that the tag list lacks and replaces the type and comment of those it has (names compare
        /// without case). Without an open tag editor (tags null) the tags go straight into the project's tag service.
        /// Returns the imported rows; a row with no name or an unsupported type stops the import before anything changes.
        /// </summary>
        public static IList<MemoryTagViewModel> Import(string fileName, out long importTimeInMs, ISupportedTypes supportedTypes, TagsViewModel tags)
        {
            var stopwatch = Stopwatch.StartNew();
            var rows = new List<string[]>();
            var errors = new List<string>();
            var lines = File.ReadAllLines(fileName);
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                {
                    continue;
                }

                var fields = Split(lines[i]);
                var type = fields.Count > 1 ? SystemTypeResolver.TypeFromName(fields[1]) : null;
                if (fields[0].Trim().Length == 0)
                {
                    errors.Add(string.Format("Line {0}: no name", i + 1));
                }
                else if (type == null || !supportedTypes.IsTypeSupported(type))
                {
                    errors.Add(string.Format("Line {0}: type '{1}' is not supported", i + 1, fields.Count > 1 ? fields[1] : string.Empty));
                }
                else
                {
                    rows.Add(fields.ToArray());
                }
            }

            if (errors.Count > 0)
            {
                throw new InvalidDataException(IDE.Properties.Resources.OneOrMoreErrorsOccurredDuringTheImportProcess + Environment.NewLine + string.Join(Environment.NewLine, errors));
            }

            if (tags == null)
            {
                tags = new TagsViewModel(Enumerable.Empty<MemoryTagViewModel>()) { Service = Host.Register.GetAll<MemoryTagService>().FirstOrDefault() };
            }

            var imported = new List<MemoryTagViewModel>();
            foreach (var fields in rows)
            {
                var vm = tags.Tags.FirstOrDefault(t => string.Equals(t.Name, fields[0].Trim(), StringComparison.OrdinalIgnoreCase));
                bool isNew = vm == null;
                if (isNew)
                {
                    vm = new MemoryTagViewModel { Name = fields[0].Trim() };
                }

                vm.DataType = SystemTypeResolver.TypeFromName(fields[1]);
                vm.Comment = fields.Length > 2 ? fields[2] : string.Empty;
                if (isNew)
                {
                    vm.IsPersistent = fields.Length > 3 && bool.TryParse(fields[3], out bool persistent) && persistent;
                    vm.IsReadOnly = fields.Length > 4 && bool.TryParse(fields[4], out bool readOnly) && readOnly;
                    // Adding the row stores it in the tag service.
                    tags.Tags.Add(vm);
                }
                else
                {
                    tags.OnValidationCompleted(true, vm);
                }

                imported.Add(vm);
            }

            stopwatch.Stop();
            importTimeInMs = stopwatch.ElapsedMilliseconds;
            return imported;
        }

        private static string Quote(string field)
        {
            return field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>The fields of a CSV line: commas separate, a quoted field may hold commas and doubled quotes.</summary>
        private static List<string> Split(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }

            fields.Add(field.ToString());
            return fields;
        }
    }
}
