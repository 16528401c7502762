/*
 * A serializable description of a point where a user script can run: its id, display name,
 * description, argument descriptors, return type, and default references, imports and code.
 * Initialization registers it with the type resolver under the name Scripting.ScriptablePoint. It
 * only holds data: each property reads and writes its backing field with no checks.
 */
using System;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.Scripting;

[Serializable]
public class ScriptablePoint
{
    private ArgumentDescriptor[] _runParameters;
    private string _description;
    private string _displayName;
    private string _id;
    /// <summary>
    /// False after every constructor; only the setter changes it.
    /// </summary>
    private bool _isDefinitionEditable;
    private Type _returnType;
    private bool _IsFrequent;

    /// <summary>
    /// No constructor sets these three arrays, so they stay null until assigned.
    /// </summary>
    private string[] _DefaultReferences;
    private string[] _DefaultImports;
    private string[] _DefaultCode;

    public ScriptablePoint()
    {
        // Starts with an empty argument array, while the id, names, description and return type
        // stay null.
        _runParameters = [];
    }

    public ScriptablePoint(string id, string displayName, string description, bool isFrequent = false)
    {
        _runParameters = [];
        _id = id;
        _displayName = displayName;
        _description = description;
        _IsFrequent = isFrequent;
    }

    public ScriptablePoint(string id, string displayName, string description, ArgumentDescriptor[] runParameters, Type returnType, bool isFrequent = false)
    {
        _id = id;
        // Stores the given array as it is, so passing null leaves Arguments null.
        _runParameters = runParameters;
        _description = description;
        _displayName = displayName;
        _returnType = returnType;
        _IsFrequent = isFrequent;
    }

    public ArgumentDescriptor[] Arguments
    {
        get => _runParameters;
        set => _runParameters = value;
    }

    public string[] DefaultReferences
    {
        get => _DefaultReferences;
        set => _DefaultReferences = value;
    }

    public string[] DefaultImports
    {
        get => _DefaultImports;
        set => _DefaultImports = value;
    }

    public string[] DefaultCode
    {
        get => _DefaultCode;
        set => _DefaultCode = value;
    }

    public string Id
    {
        get => _id;
        set => _id = value;
    }

    public bool IsDefinitionEditable
    {
        get => _isDefinitionEditable;
        set => _isDefinitionEditable = value;
    }

    public string DisplayName
    {
        get => _displayName;
        set => _displayName = value;
    }

    public string Description
    {
        get => _description;
        set => _description = value;
    }

    public Type ReturnType
    {
        get => _returnType;
        set => _returnType = value;
    }

    public bool IsFrequent
    {
        get => _IsFrequent;
        set => _IsFrequent = value;
    }
}
