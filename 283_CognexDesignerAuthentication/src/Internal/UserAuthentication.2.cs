/*
 * Keeps a process-wide registry from mode name to authenticator type; registered names are listed
 * as modes and instantiated by name through a parameterless constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Cognex.Designer.Authentication.Internal
{
	public abstract class UserAuthentication
	{
		static readonly Dictionary<string, Type> _mapAuthenticatorTypes;

		static UserAuthentication()
		{
			_mapAuthenticatorTypes = new Dictionary<string, Type>();
		}

		public static string[] AuthenticationModes => _mapAuthenticatorTypes.Keys.ToArray();

		public static UserAuthenticator CreateAuthenticator(string name) => (UserAuthenticator)Activator.CreateInstance(_mapAuthenticatorTypes[name]);

		public static Type GetAuthenticationType(string name) => _mapAuthenticatorTypes[name];

		public static void RegisterAuthenticator(string name, Type authenticatorType)
		{
			// Registering the same name with the same type again is ignored; the same name with a
			// different type reaches Add and throws.
			if (_mapAuthenticatorTypes.ContainsKey(name) && _mapAuthenticatorTypes[name] == authenticatorType)
				return;

			_mapAuthenticatorTypes.Add(name, authenticatorType);
		}
	}
}
