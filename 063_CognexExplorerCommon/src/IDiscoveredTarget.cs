using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// This interface is one used externally to pass the targets discovered by some kind of client database to the
    /// managing services that implement it.
    /// </summary>
    public interface IDiscoveredTarget
    {
        /// <summary>
        /// Text shown to the user; Identifier, not this, is the key used to look a target up.
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// Durable key for the target; GetTarget, CreateReport and SetUserData all take this
        /// string.
        /// </summary>
        string Identifier { get; }
        int TypeFlag { get; }

        /// <summary>
        /// Indicates whether the target is a user defined target.
        /// Changes to user defined targets are saved locally. 
        /// When a user deletes a user-defined target, it is removed from the database immediately, but can be restored using the user interface.
        /// 
        ///  Version numbers are not support on User Defined Targets.However, they can be included via Attributes using the following entries. 
        ///  
        ///     Attribute Key    Attribute Value
        ///     ----------   --------------
        ///     "$MAJOR"     Integer value of the major release
        ///     "$MINOR"     Integer value of the minor release
        ///     "$MICRO"     Integer value of the micro release
        ///     
        /// E.g.
        ///     m_target.Attributes.Add("$MAJOR", version.Major);
        ///     m_target.Attributes.Add("$MINOR", version.Minor);
        ///     m_target.Attributes.Add("$MICRO", version.Build);
        ///    
        /// </summary>
        bool IsUserDefinedTarget { get; }
        /// <summary>
        /// User defined targets carry no version here; read "$MAJOR", "$MINOR" and "$MICRO" from
        /// Attributes instead, for example 3, 1 and 0.
        /// </summary>
        Version Version { get; }
        /// <summary>
        /// Mutable dictionary; keys beginning with "$" are used for version parts, so avoid them
        /// for other data.
        /// </summary>
        Dictionary<string, object> Attributes { get; }
    }
}
