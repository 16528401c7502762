#region using statements

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

#endregion

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// TelvarenUrl class.
    /// </summary>
    /// <remarks>Extends the standard Uri class to include TELVAREN specifics.
    /// Include support for "System" host name support. This adds the name parameter to the URL
    /// and signifies that the system can be reference by name rather than host name.
    /// </remarks>
    public class TelvarenUrl : Uri
    {
        /// <summary>
        /// The default name system host name.
        /// </summary>
        public static string NamedSystemHost = "System";

        /// <summary>
        /// The parameter name for the username parameter of Url's.
        /// </summary>
        public static string UsernameParameter = "username";

        /// <summary>
        /// The parameter name for the password parameter of Url's.
        /// </summary>
        public static string PasswordParameter = "password";

        /// <summary>
        /// Cached path; empty means "not built yet", so Path rebuilds it on each read if the
        /// segments join to an empty string.
        /// </summary>
        private string _path = "";
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();
        private bool _parametersParsed;

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="url">The url string.</param>
        public TelvarenUrl(string url)
            : base(url)
        {
        }

        /// <summary>
        /// Gets the hostname portion of the Url.
        /// </summary>
        public new string Host
        {
            get
            {
                string host;

                // For the "system" host the real system name comes from the name query parameter;
                // without one, the literal "system" is returned.
                if ("system".Equals(base.Host.ToLower()))
                {
                    host = Parameters.ContainsKey("name") ? Parameters["name"] : "system";
                }
                else
                {
                    host = base.Host;
                }

                // Unescaped because CreateNamedSystemUrl escapes the name; for example
                // name=My%20Cam gives "My Cam".
                return UnescapeDataString(host);
            }
        }

        /// <summary>
        /// Gets the query portion of the Url without the leading '?'.
        /// </summary>
        public new string Query
        {
            get
            {
                // Uri.Query includes the leading '?', which is stripped here so splitting on '&'
                // yields clean pairs.
                if (base.Query.StartsWith("?"))
                {
                    return base.Query.Substring(1);
                }
                return base.Query;
            }
        }

        /// <summary>
        /// Gets the path portion of the Url.
        /// </summary>
        public new string Path
        {
            get
            {
                // Joins the segments, for example "/", "a/", "b" become "/a/b".
                if (_path == "")
                {
                    foreach (string segment in base.Segments)
                    {
                        _path += segment;
                    }
                }
                return _path;
            }
        }

        /// <summary>
        /// Gets the dictionary of paramter values.
        /// </summary>
        public Dictionary<string, string> Parameters
        {
            get
            {
                // Parsed once, on first access; after that the dictionary is the only copy, and
                // edits through Username or Password change only the dictionary, not the Uri.
                if (!_parametersParsed && Query.Length > 0)
                {
                    _parametersParsed = true;
                    string[] allKeyValues = Query.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string keyValue in allKeyValues)
                    {
                        // Values are stored still escaped; a repeated key keeps its last value.
                        string[] KeyValue = keyValue.Split(new char[] { '=' });
                        // A pair with no '=' is stored with an empty value.
                        _parameters[KeyValue[0]] = KeyValue.Length > 1 ? KeyValue[1] : string.Empty;
                    }
                }
                return _parameters;
            }
        }

        /// <summary>
        /// Gets or sets the Username in the Query.
        /// </summary>
        public string Username
        {
            get
            {
                return Parameters.ContainsKey(UsernameParameter) ? UnescapeDataString(Parameters[UsernameParameter]) : null;
            }
            set
            {
                // Setting null removes the parameter rather than storing null, so ToString omits
                // it.
                if (value == null)
                {
                    Parameters.Remove(UsernameParameter);
                }
                else
                {
                    Parameters[UsernameParameter] = EscapeDataString(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Password in the Query.
        /// </summary>
        public string Password
        {
            get
            {
                return Parameters.ContainsKey(PasswordParameter) ? UnescapeDataString(Parameters[PasswordParameter]) : null;
            }
            set
            {
                if (value == null)
                {
                    Parameters.Remove(PasswordParameter);
                }
                else
                {
                    Parameters[PasswordParameter] = EscapeDataString(value);
                }
            }
        }

        /// <summary>
        /// Overridden ToString method to reflect host name use and
        /// to filter only to system, path, and query.
        /// </summary>
        /// <returns>The string representation of the <see cref="TelvarenUrl"/></returns>
        /// <remarks><see cref="GetComponents(UriComponents,UriFormat)"/></remarks>
        public override string ToString()
        {
            string host;
            // A named system always prints as NamedSystemHost, with its name carried in the
            // parameters.
            if (IsNamedSystem())
            {
                host = NamedSystemHost;
            }
            else
            {
                host = Host;
            }

            var buffer = new StringBuilder(string.Format("{0}://{1}", Scheme, host));

            // Uri reports -1 only when the scheme has no default port; for a known scheme its
            // default port is appended even if the text never held one.
            if (Port != -1)
            {
                buffer.Append(":");
                buffer.Append(Port);
            }

            if (Path != null && !Path.Equals("") && !Path.Equals("/"))
            {
                buffer.Append(Path);
            }

            bool first = true;

            // Rebuilt from the dictionary, so parameter edits and removals show up in the output;
            // values are appended as stored, without further escaping.
            foreach (string key in Parameters.Keys)
            {
                if (first)
                {
                    buffer.Append("?");
                    first = false;
                }
                else
                {
                    buffer.Append("&");
                }

                buffer.Append(key);
                buffer.Append("=");
                buffer.Append(Parameters[key]);
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Cast this <see cref="TelvarenUrl"/> to a <see cref="TelvarenConnectionString"/>.
        /// </summary>
        /// <returns>The resulting <see cref="TelvarenConnectionString"/> from the <see cref="TelvarenUrl"/>.</returns>
        public TelvarenConnectionString ToConnectionString()
        {
            var connectionString = new TelvarenConnectionString();
            foreach (string key in Parameters.Keys)
            {
                connectionString[key] = Parameters[key];
            }
            // These keys are set after the copied parameters and override any query parameters
            // with the same names.
            connectionString["type"] = Scheme;
            connectionString["host"] = Host;
            // Username or Password can be null here when the query lacks them.
            connectionString["username"] = Username;
            connectionString["password"] = Password;

            return connectionString;
        }

        /// <summary>
        /// Determine if the named system flag is being used or not.
        /// </summary>
        /// <returns>True if the host name is being used as the "named system" designator,
        /// false otherwise.</returns>
        /// <remarks>If the host is the value of <see cref="NamedSystemHost"/>, then
        /// the hostname may be an alias and a search for the system needs to be performed
        /// for system discovery.</remarks>
        public bool IsNamedSystem()
        {
            // Matches the literal "system" case-insensitively, regardless of the current value of
            // NamedSystemHost.
            return "system".Equals(base.Host.ToLower());
        }


        /// <summary>
        /// Determines if the passed system connection string is a Url or not.
        /// </summary>
        /// <param name="connectionString">Any system specific connection string.</param>
        /// <returns>True if it is a valid Url, false otherwise.</returns>
        public static bool IsUrl(string connectionString)
        {
            var regex = new Regex(@"^[^:]+://[^?:]+(:\d+)?[^?:]*(\?[^:]*)?$");
            Match match = regex.Match(connectionString);
            return match.Success;
        }

        /// <summary>
        /// Gets a connection string from the designated string that is possibly a url format.
        /// </summary>
        /// <param name="connectionString">Possible url string.</param>
        /// <returns>The resulting connection string.</returns>
        public static TelvarenConnectionString GetConnectionString(string connectionString)
        {
            // Strings that are not URLs go to TelvarenConnectionString's own parsing.
            return IsUrl(connectionString) ? new TelvarenUrl(connectionString).ToConnectionString() : new TelvarenConnectionString(connectionString);
        }

        /// <summary>
        /// Create a "named system" url from the prefix and name.
        /// </summary>
        /// <param name="prefix">The url prefix. (ex: RemotePanel or ptp)</param>
        /// <param name="name">The display name of the system.</param>
        /// <returns>The url string.</returns>
        public static string CreateNamedSystemUrl(string prefix, string name)
        {
            string escapeName = EscapeDataString(name);

            // A prefix given with "://" still works, because the separator is removed before being
            // added back.
            return string.Format("{0}://{1}?name={2}", prefix.Replace("://", string.Empty), NamedSystemHost, escapeName);
        }
    }
}
