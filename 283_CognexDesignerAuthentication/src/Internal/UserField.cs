/*
 * Describes one user field: its name, its database column, its value type and a default value
 * converted to that type.
 */
namespace Cognex.Designer.Authentication.Internal;

using System;
using System.Runtime.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;

[DataContract(Name = "UserField")]
public class UserField
{
    private string _databaseColumnName;
    private object _defaultValue;
    private string _name;
    private Type _type;

    [DataMember]
    public string DatabaseColumnName
    {
        // A null or empty column name falls back to Name, so a field named Role maps to the Role
        // column by default.
        get => string.IsNullOrEmpty(_databaseColumnName) ? Name : _databaseColumnName;
        set => _databaseColumnName = value;
    }

    [DataMember]
    public object DefaultValue
    {
        get
        {
            if (Type != null)
            {
                // Converts on each read and stores the result, so a default read before Type is
                // set stays unconverted.
                _defaultValue = ConvertEx.ChangeType(_defaultValue, Type, null, true);
            }
            return _defaultValue;
        }
        set => _defaultValue = value;
    }

    [DataMember]
    public string Name
    {
        get => _name;
        set => _name = value;
    }

    public Type Type
    {
        get => _type;
        set => _type = value;
    }

    /// <summary>
    /// Type itself is not a DataMember; it is serialized through this name and restored from it.
    /// </summary>
    [DataMember]
    public string TypeName {
        get => SystemTypeResolver.TypeToName(Type);
        set => Type = SystemTypeResolver.TypeFromName(value);
    }
}
