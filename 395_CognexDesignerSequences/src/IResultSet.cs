/*
 * Describes a named, timestamped result that exposes its payload through GetData and nests child
 * results by string key in SubRecords.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences
{
    public interface IResultSet
    {
        System.Type DataType { get; }

        string Description { get; }

        string Name { get; }

        System.Collections.Generic.Dictionary<string, IResultSet> SubRecords { get; }

        System.DateTime Timestamp { get; }

        object GetData();
    }
}
