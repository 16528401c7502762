/*
 * Keeps a process-wide map from mode name to authenticator type; types are registered under a
 * name, then created by that name through their parameterless constructor.
 */
namespace Cognex.Designer.Authentication.Internal;

using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Database;

public abstract class UserAuthentication {
    private static readonly Dictionary<string, Type> _authenticators = new();

    public static string[] AuthenticationModes => _authenticators.Keys.ToArray();

    public static UserAuthenticator CreateAuthenticator(string name) {
        // An unknown name throws KeyNotFoundException, and the cast fails unless the registered
        // type is a UserAuthenticator.
        return (UserAuthenticator)Activator.CreateInstance(_authenticators[name]);
    }

    public static Type GetAuthenticationType(string name) {
        return _authenticators[name];
    }

    /// <summary>
    /// Registration of authenticator type.
    /// </summary>
    /// <param name="name">Name of the type.</param>
    /// <param name="authenticatorType">Type of the authenticator.</param>
    public static void RegisterAuthenticator(string name, Type authenticatorType) {
        // Registering the same name with the same type again does nothing; reusing a name with
        // another type makes Add throw.
        if (_authenticators.ContainsKey(name) && _authenticators[name] == authenticatorType) {
            return;
        }
        _authenticators.Add(name, authenticatorType);
    }
}
