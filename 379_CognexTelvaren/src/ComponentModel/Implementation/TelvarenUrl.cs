using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// A URL that can also be represented as a TelvarenConnectionString.
    /// 
    /// This is a transition class.
    /// </summary>
    public class TelvarenUrl : Uri
    {
        /// <summary>
        /// Checks if a given string seems to be conformed to 'scheme://host' pattern
        /// </summary>
        public static bool IsUrl(string connectionString)
        {
            Regex pattern = new Regex(@"^[^:]+://[^?:]+(:\d+)?[^?:]*(\?[^:]*)?$");

            return (pattern.Match(connectionString).Success);
        }

        /// <summary>
        /// Given a string will convert it to a TelvarenConnectionString if it is not already
        /// </summary>
        public static TelvarenConnectionString GetConnectionString(string connectionString)
        {
            if(IsUrl(connectionString))
            {
                // URL forms are turned into key/value connection strings, so both forms end up as
                // the same type.
                return new TelvarenUrl(connectionString).ToConnectionString();
            }
            else
            {
                return new TelvarenConnectionString(connectionString);
            }
        }

        /// <summary>
        /// Create a URL string for a "named" system -- often a live hardware device
        /// </summary>
        /// <param name="prefix">the protocol identifier</param>
        /// <param name="name">the host name</param>
        /// <returns>a properly formatted URL name</returns>
        public static string CreateNamedSystemUrl(string prefix, string name)
        {
            string nameEscaped = Uri.EscapeDataString(name);

            return string.Format("{0}://{1}?name={2}",
                prefix.Replace("://",string.Empty),
                NamedSystemHost,
                nameEscaped);
        }

        /// <summary>
        /// Is this URL for a "named" system?
        /// </summary>
        /// <returns>true if the URL describes a named system, false otherwise</returns>
        public bool IsNamedSystem()
        {
            // Compared against lower case, so the "System" host written by CreateNamedSystemUrl is
            // recognised.
            return "system".Equals(base.Host.ToLower());
        }

        /// <summary>
        /// URL constructor
        /// </summary>
        /// <param name="url">a URL. MUST be proper URL. throws otherwise.</param>
        public TelvarenUrl(string url)
            : base(url)
        {
        }

        /// <summary>
        /// Host portion of the URL. Unescaped.
        /// </summary>
        public new string Host
        {
            get
            {
                string h;
                // For a named system the real name lives in the "name" parameter, not the host;
                // without that parameter the literal "system" is returned.
                if ("system".Equals(base.Host.ToLower()))
                {
                    if (Parameters.ContainsKey("name"))
                    {
                        h = Parameters["name"];
                    }
                    else
                    {
                        h = "system";
                    }
                } else
                {
                    h = base.Host;                   
                }
                return Uri.UnescapeDataString(h);
            }
        }

        /// <summary>
        /// Returns query string portion of the URL. The leading question mark is removed if present.
        /// </summary>
        public new string Query
        {
            get
            {
                // Uri.Query keeps the leading '?'; it is dropped here so Parameters can split the
                // text directly.
                return base.Query.StartsWith("?") ? base.Query.Substring(1) : base.Query;
            }
        }

        /// <summary>
        /// Path and query string portions of the URL.
        /// </summary>
        public new string Path
        {
            get
            {
                // The path is cached on first read by joining Segments; an empty result is rebuilt
                // on every read.
                if (_path.Equals(""))
                {
                    foreach (string p in Segments)
                    {

                        _path += p;
                    }
                }
                return _path;
            }
        }

        /// <summary>
        /// Dictionary of each name/value parameter from the URL's query string portion.
        /// </summary>
        public Dictionary<string, string> Parameters
        {
            get
            {
                // Parsed only while the dictionary is empty. A repeated name keeps its last value,
                // and a part with no '=' gets an empty value.
                if (_parameters.Count == 0 && Query.Length > 0)
                {
                    // Name/value pairs are separated by '&' characters
                    string[] parameters = Query.Split('&');
                    foreach (string parameter in parameters)
                    {
                        // Name and value are separated by '=' character
                        string[] parameterParts = parameter.Split('=');
                        _parameters[parameterParts[0]] = parameterParts.Length > 1 ? parameterParts[1] : string.Empty;
                    }
                }
                return _parameters;
            }
        }

        /// <summary>
        /// Get or set the username, returning null if it isn't set.
        /// </summary>
        public string Username
        {
            get
            {
                // Reads through Parameters, so the dictionary is filled from the query first.
                if (Parameters.ContainsKey(UsernameParameter))
                {
                    return _parameters[UsernameParameter];
                }

                // If the username is not in the URL, return null instead
                return null;
            }
            set
            {
                if (value == null)
                {
                    Parameters.Remove(UsernameParameter);
                }
                else
                {
                    // Stored among the query parameters, so ToString and ToConnectionString
                    // include it.
                    Parameters[UsernameParameter] = value;
                }
            }
        }

        /// <summary>
        /// Get or set the password, returning null if it isn't set.
        /// </summary>
        public string Password
        {
            get
            {
                if (Parameters.ContainsKey(PasswordParameter))
                {
                    return _parameters[PasswordParameter];
                }

                // If the password is not in the URL, return null instead
                return null;
            }
            set
            {
                if (value == null)
                {
                    Parameters.Remove(PasswordParameter);
                }
                else
                {
                    Parameters[PasswordParameter] = value;
                }
            }
        }

        /// <summary>
        /// Produces a string version of the URL
        /// </summary>
        /// <returns>the url as a string</returns>
        public override string ToString()
        {
            string host;
            if (IsNamedSystem())
            {
                // A named system is written back with the "System" host, while the name stays in
                // the query.
                host = NamedSystemHost;
            }
            else
            {
                host = Host;
            }

            string result = String.Format("{0}://{1}", Scheme, host);

            // Uri.Port is -1 only when no port is known.
            if (Port != -1)
            {
                result += ":";
                result += Port;
            }

            if (Path != null && !Path.Equals("") && !Path.Equals("/"))
            {
                result += Path;
            }

            bool addDelimiter = true;
            // The first parameter is preceded by '?' and later ones by '&'; values are written out
            // as stored, without escaping.
            foreach (string paramKey in Parameters.Keys)
            {
                if (addDelimiter)
                {
                    result += "?";
                    addDelimiter = false;
                }
                else
                {
                    result += "&";
                }

                result += paramKey;
                result += "=";
                result += Parameters[paramKey];
            }
            return result;
        }

        /// <summary>
        /// Converts the URL to an equivilent TelvarenConnectionString
        /// </summary>
        /// <returns>a TelvarenConnectionString for this URL</returns>
        public TelvarenConnectionString ToConnectionString()
        {
            TelvarenConnectionString conn = new TelvarenConnectionString();

            foreach (string key in Parameters.Keys)
            {
                conn[key] = Parameters[key];
            }

            // These four keys are set after the parameter copy, so they override any query
            // parameter of the same name; a missing username or password is stored as null.
            conn["type"] = Scheme;
            conn["host"] = Host;
            conn["username"] = Username;
            conn["password"] = Password;

            return conn;
        }

        /// <summary>
        /// Default host for system names
        /// </summary>
        public static string NamedSystemHost = "System";

        /// <summary>
        /// The URL parameter name for the username
        /// </summary>
        public static string UsernameParameter = "username";

        /// <summary>
        /// The URL parameter name for the password
        /// </summary>
        public static string PasswordParameter = "password";

        string _path = "";
        readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();
    }
}
