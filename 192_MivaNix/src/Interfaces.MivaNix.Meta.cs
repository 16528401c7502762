// The interfaces of the MivaNix.Meta namespace that the callers of these parts name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.Meta
{
    public interface IHaveFakePropertyMeta
    {
    }

    public interface IMemberMeta : Cognex.Rbbt.IObject
    {
        string Name { get; }

        bool IsFake { get; }

        bool IsClass { get; }

        string FormatNameForPath();
    }

    public interface IPropertyMeta
    {
        bool IsReadOnly { get; }

        TypeMeta PropertyType { get; }

        string Name { get; }

        bool IsStatic { get; }
    }
}
