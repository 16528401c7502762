/*
 * Maps a function-table entry path to a help page URL. GetHelpTopic picks the most specific name
 * in the path (function, then category, then group) and strips everything but letters from it to
 * form a page file name. It then swaps that name for a redirect target if the embedded XML lists
 * one, and prefixes a fixed topic folder. The redirects are read from an assembly resource on the
 * first lookup and shared by every later call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Cognex.Extensions;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Helper class used to resolve a help content URL for a given function/path.
    /// </summary>
    public sealed class SolmetorFunctionHelpResolver
    {
        /// <summary>
        /// The pattern matches runs of non-letters, including empty matches, so replacing them with
        /// nothing keeps only ASCII letters; for example, "Find Blobs 2" becomes "FindBlobs".
        /// </summary>
        private static readonly Regex InvalidCharactersRegex = new Regex( "[^a-zA-Z]*", RegexOptions.IgnoreCase );

        private const string ResourceName = "Cognex.InSight.Resources.HelpRedirects.xml";

        /// <summary>
        /// The resource is not read until the first redirect lookup, and Lazy's default thread-safe
        /// mode builds the dictionary only once.
        /// </summary>
        private static readonly Lazy<Dictionary<string, string>> LazyRedirects = new Lazy<Dictionary<string, string>>( LoadRedirectDictionary );

        private static Dictionary<string, string> LoadRedirectDictionary()
        {
            Assembly currentAssembly = typeof (SolmetorFunctionHelpResolver).Assembly;
            using (Stream resourceStream = currentAssembly.GetManifestResourceStream( ResourceName ))
            using (StreamReader sr = new StreamReader( resourceStream ))
            {
                var redirectXml = sr.ReadToEnd();
                // Redirect elements missing either the Topic or the Value attribute are skipped
                // rather than failing the load.
                var redirects = from elements in XElement.Parse( redirectXml ).Elements( "Redirect" )
                                let topic = elements.Attribute( "Topic" )
                                let value = elements.Attribute( "Value" )
                                where topic != null && value != null
                                select new { Topic = topic.Value, Value = value.Value };

                // Keys compare case-insensitively, so two Topic values differing only in case
                // count as duplicates and make ToDictionary throw on first use.
                var redirectMap = redirects.ToDictionary(
                    redirect => redirect.Topic,
                    redirect => redirect.Value,
                    StringComparer.OrdinalIgnoreCase );

                return redirectMap;
            }
        }


        /// <summary>
        /// Determines the InSight Explorer help topic which should be used to reference the given path.
        /// </summary>
        /// <param name="path">Full path of the help which we would like to retrieve.</param>
        public static String GetHelpTopic( SolmetorFunctionTableEntryPath path )
        {
            if( path == null )
            {
                // A null path returns this placeholder as is, without the topic folder prefix.
                return "/topic_does_not_exist.htm";
            }

            string topicPath = DetermineRelativeTopicPath( path );
            string redirectedTopicPath = ApplyTopicPathRedirect( topicPath );
            
            string helpTopic = String.Format( "/isvce_Topics/ISVCE_Project/Tasks/toolblock_is/spreadsheet/visiontools/{0}", redirectedTopicPath );
            return helpTopic;
        }

        private static string DetermineRelativeTopicPath( SolmetorFunctionTableEntryPath path )
        {
            string topicPath;
            if( path.FunctionName != null )
            {
                topicPath = RemoveNonAlphaCharacters( path.FunctionName ) + ".htm";
            }
            else if( path.CategoryName != null )
            {
                topicPath = RemoveNonAlphaCharacters( path.CategoryName ) + ".htm";
            }
            else
            {
                // The group case appends "Functions", so group "Math" gives "MathFunctions.htm"; a
                // null GroupName here makes Regex.Replace throw.
                topicPath = RemoveNonAlphaCharacters( path.GroupName ) + "Functions.htm";
            }
            return topicPath;
        }

        private static string RemoveNonAlphaCharacters( string subPath )
        {
            return InvalidCharactersRegex.Replace( subPath, String.Empty );
        }

        private static string ApplyTopicPathRedirect( string topic )
        {
            // The lookup key includes the ".htm" suffix, and a matching redirect value replaces
            // the whole file name.
            return LazyRedirects.Value.TryGetValue( topic, out string redirect ) ? redirect : topic;
        }
    }
}
