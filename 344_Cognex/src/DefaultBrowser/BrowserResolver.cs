/*
 * Builds a command line that opens a URL in a browser by reading the Windows registry.
 * BuildLaunchCommand first validates the URL and takes its lowercased scheme. It then picks a
 * browser key: the user's per-scheme choice under HKEY_CURRENT_USER if it appears in either
 * candidate list, otherwise the first candidate whose subkey exists under HKEY_CLASSES_ROOT. It
 * reads that subkey's default value as a command template and puts the URL into it. The candidate
 * arrays are filled once by the static constructor from string resources, and the object-typed
 * internal helpers only cast their arguments and forward the call.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Cognex.Dependency.Properties;
using Microsoft.Win32;

namespace DefaultBrowser
{
    internal static class BrowserResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BrowserResolver()
        {
            RunInitializer();
            // Both arrays start with the same resource entry, so that key is tried first whichever
            // list is chosen.
            FallbackBrowsers = new[] { (string)GetStringResource(298), (string)GetStringResource(322) };
            SchemeBrowsers = new[] { (string)GetStringResource(298), (string)GetStringResource(342) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildLaunchCommand(string url)
        {
            // Checked before the regex so a null URL raises ArgumentNullException, not a failure
            // deeper in the call chain.
            if (url == null)
            {
                throw new ArgumentNullException((string)GetStringResource(6));
            }

            if (!CheckValidUrl(url))
            {
                throw new ArgumentException((string)GetInvalidUrlMessage());
            }

            // Each occurrence of the resource string in the template is replaced with the URL;
            // when no template is found, the null-conditional call returns null instead of
            // throwing.
            return ((string)ReadCommandTemplate(FindBrowserKey(ExtractScheme(url))))
                ?.Replace((string)GetStringResource(24), url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidUrl(string url)
        {
            // A null or empty URL returns false before Regex.Match runs, so the regex never
            // receives null.
            return !IsEmpty(url) && HasMatch(Regex.Match(url,
                (string)GetStringResource(32)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadShellCommand(string browserKey)
        {
            using (var key = (RegistryKey)OpenRegistrySubKey(Registry.ClassesRoot,
                FormatString(GetStringResource(56), browserKey)))
            {
                // Passing a null value name reads the key's default value; a value that is not a
                // string also comes back as null through the as cast.
                return key == null ? null : GetRegistryValue(key, null) as string;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasShellCommand(string browserKey)
        {
            using (var key = (RegistryKey)OpenRegistrySubKey(Registry.ClassesRoot,
                string.Format((string)GetStringResource(56), browserKey)))
            {
                // Only the subkey's existence is tested, so a candidate whose subkey lacks a
                // default value can still be chosen and later yield a null command.
                return key != null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ResolveBrowserKey(string scheme)
        {
            // The user's stored choice wins only when it names a key from one of the two candidate
            // lists.
            var userChoice = (string)ReadUserCommand(scheme);
            if (CheckKnownBrowser(userChoice))
            {
                return userChoice;
            }

            string[] candidates;
            // The comparison ignores case, and the scheme picks which candidate list is searched.
            if (((string)GetStringResource(104)).Equals(scheme, StringComparison.CurrentCultureIgnoreCase))
            {
                candidates = SchemeBrowsers;
            }
            else
            {
                candidates = FallbackBrowsers;
            }

            // If no candidate has a registered subkey, the user's choice is returned even though
            // it was not recognised, and it may be null.
            return candidates.FirstOrDefault(key => HasShellCommand(key)) ?? userChoice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetScheme(string url)
        {
            // The scheme is the text before the first occurrence of the separator resource; if the
            // separator were absent, IndexOf would return -1 and Substring would throw.
            return !IsValidUrl(url)
                ? null : ((string)SubstringOf(url,
                    0, IndexOfText(
                        url, GetStringResource(116)))).ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadUserChoice(string scheme)
        {
            // A null scheme would throw here, but BuildLaunchCommand rejects invalid URLs before
            // GetScheme could return null.
            using (var key = Registry.CurrentUser.OpenSubKey(
                (string)FormatString(GetStringResource(126), scheme.ToLower())))
            {
                return key?.GetValue((string)GetStringResource(282)) as string;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsKnownBrowser(string browserKey)
        {
            // Contains uses the default string comparer, so the match is case-sensitive; Union
            // also drops the shared duplicate entry.
            return FallbackBrowsers.Union(SchemeBrowsers).Contains(browserKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringResource(int id)
        {
            return uu7nTZ4CUyR1j3Flqb.j9bRIDckKGHs396koI.NOkowkCOo(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckValidUrl(object url)
        {
            return IsValidUrl((string)url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInvalidUrlMessage()
        {
            return Resources.T9JIU560K();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExtractScheme(object url)
        {
            return GetScheme((string)url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindBrowserKey(object scheme)
        {
            return ResolveBrowserKey((string)scheme);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadCommandTemplate(object browserKey)
        {
            return ReadShellCommand((string)browserKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEmpty(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasMatch(object match)
        {
            // Match derives from Group, so the cast is valid and Success reports whether the
            // pattern matched.
            return ((Group)match).Success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenRegistrySubKey(object key, object name)
        {
            return ((RegistryKey)key).OpenSubKey((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryValue(object key, object name)
        {
            return ((RegistryKey)key).GetValue((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadUserCommand(object scheme)
        {
            return ReadUserChoice((string)scheme);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckKnownBrowser(object browserKey)
        {
            return IsKnownBrowser((string)browserKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value)
        {
            // string.IndexOf(string) compares using the current culture.
            return ((string)text).IndexOf((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object text, int start, int length)
        {
            return ((string)text).Substring(start, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunInitializer()
        {
            pkjFnraPcfDCvU4IwX.CoreRunner.mSZO1XszcbUYB();
        }

        private static readonly string[] FallbackBrowsers;
        private static readonly string[] SchemeBrowsers;
    }
}
