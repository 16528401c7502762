/*
 * Declares the read-only description each adapter supplies: its group and unique id, its own and
 * host versions, bitness, discovery support, release date, languages, help file and entry point.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Explorer.Adapters
{
    public interface IAdapter
    {
        String AdapterGroup { get; }
        String UniqueId { get; }
        Version Version { get; }
        Version HostVersion { get; }
        Boolean SupportsDiscovery { get; }
        Boolean Is32Bit { get; }
        String EntryPoint { get; }
        DateTime ReleaseDate { get; }
        String GetEntryPointPath();
        List<String> SupportedLanguages { get; }
        String HelpFile { get; }
    }
}
