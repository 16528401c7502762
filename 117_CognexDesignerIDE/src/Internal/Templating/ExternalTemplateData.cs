using System;
using System.Collections.Generic;
using System.IO;

namespace Cognex.Designer.IDE.Internal.Templating
{
    /// <summary>
    /// How a template file is stored: plain, behind a password, with external data beside the
    /// template (a zip of entries), or both.
    /// </summary>
    [Flags]
    public enum TemplateFileFormat
    {
        Simple = 0,
        Password = 1,
        ExternalData = 2,
        ExternalDataAndPassword = Password | ExternalData
    }

    /// <summary>
    /// Loads the external data that a template carries beside its own content.
    /// </summary>
    public interface IExternalTemplateDataLoader
    {
        IExternalTemplateDataContainer LoadExternalData();
    }

    /// <summary>
    /// The loaded external data: its entries, until disposed.
    /// </summary>
    public interface IExternalTemplateDataContainer : IDisposable
    {
        IEnumerable<IExternalTemplateDataEntry> GetEntries();
    }

    /// <summary>
    /// One named entry of a template's external data.
    /// </summary>
    public interface IExternalTemplateDataEntry
    {
        string Name { get; }

        Stream OpenStream();
    }
}
