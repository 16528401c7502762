/*
 * Gathers and restores extra data that belongs to cell templates through a set of pluggable
 * handlers. On export, every handler receives the cells inside the range and appends its entries
 * to one shared list held by a loader. The loader then exposes those entries with names prefixed
 * by the handler name and a slash. On import, each entry name is split at its first slash back
 * into a handler name and an entry name, and the entries are grouped and passed to the handler
 * with that name. Cleanup lets each handler release whatever it prepared.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.UI.Utils;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Properties;

namespace Cognex.InSight.Controls.Display.Internal
{
    using Resources = Cognex.InSight.Controls.Display.Properties.Resources; // the namespace Cognex.InSight.Controls.Display.Resources would hide it

    [Export]
    [Shared]
    public class CellTemplateExternalDataImportAndExporter
    {
        readonly IBackgroundWaiter waiter;
        readonly Dictionary<string, ICellTemplateDataExporterImporter> importExportHandlers;

        [ImportingConstructor]
        public CellTemplateExternalDataImportAndExporter([ImportMany] IEnumerable<ICellTemplateDataExporterImporter> handlers, IBackgroundWaiter waiter)
        {
            this.waiter = waiter;
            // ToDictionary throws if two handlers share a HandlerName, so names must be unique;
            // they also become the first part of every stored entry name.
            this.importExportHandlers = handlers.ToDictionary(h => h.HandlerName);
        }

        public IExternalTemplateDataLoader StartExport(SolmetorInSight insight, SolmetorCellRange range)
        {
            var loader = new ExternalTemplateDataLoader(this.waiter);
            // Only cells whose location lies in the range are passed on; a range with no cells
            // still calls every handler, with an empty array.
            var cells = insight.Results.Cells.Cast<SolmetorCell>().Where(c => range.Contains(c.Location)).ToArray();
            foreach (var handler in this.importExportHandlers.Values)
            {
                handler.PrepareExternalData(insight, cells, loader.Entries);
            }
            return loader;
        }

        public void StartImport(SolmetorInSight insight, SolmetorCellRange range, IExternalTemplateDataLoader externalDataLoader)
        {
            // Disposing the container ends the wait message shown by LoadExternalData, and the
            // using block does this even when a handler throws.
            using (var task = externalDataLoader.LoadExternalData())
            {
                // TryCreate returns null for names without a slash, and those entries are dropped
                // here.
                var entries = task.GetEntries().Select(RestoredEntry.TryCreate).Where(it => it != null);
                foreach (var entryGroup in entries.ToLookup(it => it.HandlerName))
                {
                    // A group whose handler name is not registered here is skipped without error.
                    if (this.importExportHandlers.TryGetValue(entryGroup.Key, out var handler))
                    {
                        handler.PrepareImportData(insight, range, entryGroup);
                    }
                }
            }
        }

        public void Cleanup()
        {
            foreach (var handler in this.importExportHandlers.Values)
                handler.Cleanup();
        }

        private class ExternalTemplateDataLoader : IExternalTemplateDataLoader, IExternalTemplateDataContainer, IDisposable
        {
            private readonly IBackgroundWaiter backgroundWaiter;
            private IDisposable waitMessageDisposable;
            private readonly List<ICellTemplateExternalDataEntry> entries;

            public ExternalTemplateDataLoader(IBackgroundWaiter backgroundWaiter)
            {
                this.entries = new List<ICellTemplateExternalDataEntry>();
                this.backgroundWaiter = backgroundWaiter;
            }

            public IExternalTemplateDataContainer LoadExternalData()
            {
                // The wait message stays up until Dispose, and the method returns the loader
                // itself, so GetEntries reads the same list that the handlers filled during
                // export.
                this.waitMessageDisposable = (IDisposable)this.backgroundWaiter.Wait(Resources.ExportingCellTemplateWaitingMessage);
                return this;
            }

            public List<ICellTemplateExternalDataEntry> Entries => this.entries;

            public IEnumerable<IExternalTemplateDataEntry> GetEntries() => this.Entries.Select(e => new ExternalTemplateDataEntry(e));

            public void Dispose()
            {
                // The null check lets Dispose run even if LoadExternalData was never called.
                this.waitMessageDisposable?.Dispose();
            }
        }

        private class ExternalTemplateDataEntry : IExternalTemplateDataEntry
        {
            private readonly ICellTemplateExternalDataEntry wrappedEntry;

            public ExternalTemplateDataEntry(ICellTemplateExternalDataEntry data)
            {
                this.wrappedEntry = data;
            }

            /// <summary>
            /// For example, handler "Images" and entry "a/b.png" give "Images/a/b.png".
            /// </summary>
            public string Name => string.Format("{0}/{1}", this.wrappedEntry.HandlerName, wrappedEntry.Name);

            public Stream OpenStream() => this.wrappedEntry.OpenStream();
        }

        // ReSharper disable once MemberCanBePrivate.Global -- accessed via reflection, should not be renamed!
        internal class RestoredEntry : ICellTemplateExternalDataEntry
        {
            private readonly IExternalTemplateDataEntry wrappedEntry;
            private readonly string name;
            private readonly string handlerName;

            private RestoredEntry(string handlerName, string name, IExternalTemplateDataEntry wrappedEntry)
            {
                this.name = name;
                this.handlerName = handlerName;
                this.wrappedEntry = wrappedEntry;
            }

            public string Name => this.name;

            public string HandlerName => this.handlerName;

            public Stream OpenStream() => this.wrappedEntry.OpenStream();

            public static RestoredEntry TryCreate(IExternalTemplateDataEntry templateEntry)
            {
                // Splitting into at most two parts keeps any later slashes in the entry name, so
                // "Images/a/b.png" yields handler "Images" and name "a/b.png". This reverses the
                // name built by ExternalTemplateDataEntry.
                var parts = templateEntry.Name.Split(new[] { '/' }, 2);
                return parts.Length == 2 ? new RestoredEntry(parts[0], parts[1], templateEntry) : null;
            }
        }
    }
}
