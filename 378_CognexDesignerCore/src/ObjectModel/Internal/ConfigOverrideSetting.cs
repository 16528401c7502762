/*
 * Turns configuration text lines of the form path = value into setting objects, splitting the
 * slash-separated path into a top-level component, the intermediate path elements and a final
 * property key. TryParse splits a line at its first '=', trims both halves and checks the path and
 * value before it builds a setting. The constructor does the path splitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public class ConfigOverrideSetting
    {
        private readonly string pathToPropertyKey;
        private readonly string overrideValue;
        private readonly List<string> pathElements;
        private readonly string propertyKey;
        private readonly string topLevelComponent;

        public ConfigOverrideSetting(string configPath, string configValue)
        {
            if (configPath == null)
            {
                throw new ArgumentNullException("configPath");
            }

            if (configValue == null)
            {
                throw new ArgumentNullException("configValue");
            }

            pathToPropertyKey = configPath;
            // Example: "Cam/Tool/Region/Width" gives top-level "Cam", key "Width" and elements
            // ["Region"] between them. For "Cam/Width" the elements list is empty, because Take
            // gets a count of zero.
            string[] pathToPropertyKeyElements = PathToPropertyKey.Split('/');

            topLevelComponent = pathToPropertyKeyElements.First();
            propertyKey = pathToPropertyKeyElements.Last();
            overrideValue = configValue;

            pathElements = new List<string>();
            // Skipping the first segment and taking Length - 2 leaves only the middle segments.
            // For a path with no '/', First and Last are the same segment, and the negative count
            // yields nothing.
            foreach (string s in pathToPropertyKeyElements.Skip(1).Take(pathToPropertyKeyElements.Length - 2))
            {
                PathElements.Add(s);
            }
        }

        public string OverrideValue
        {
            get
            {
                return overrideValue;
            }
        }

        public List<string> PathElements
        {
            get
            {
                return pathElements;
            }
        }

        public string PathToPropertyKey
        {
            get
            {
                return pathToPropertyKey;
            }
        }

        public string PropertyKey
        {
            get
            {
                return propertyKey;
            }
        }

        public string TopLevelComponent
        {
            get
            {
                return topLevelComponent;
            }
        }

        public static bool IsCommentOrWhitespace(string inputLine)
        {
            // A line counts as skippable when its trimmed text starts with ';' or it is empty or
            // all whitespace.
            return inputLine.Trim().StartsWith(";") || string.IsNullOrWhiteSpace(inputLine);
        }

        public static bool TryParse(string inputLine, out ConfigOverrideSetting configSetting)
        {
            string path;
            string value;
            if (inputLine == null)
            {
                throw new ArgumentNullException("inputLine");
            }

            if (!inputLine.Contains('='))
            {
                configSetting = null;
                return false;
            }

            // Only the first '=' splits the line, so "A/B = x = y" gives path "A/B" and value "x =
            // y".
            path = inputLine.Substring(0, inputLine.IndexOf('=')).Trim();
            value = inputLine.Substring(inputLine.IndexOf('=') + 1).Trim();

            // Both checks must pass. On failure configSetting is null and false is returned.
            bool inputIsValueAndPath = PathStartsWithLetter(path) && ValueIsNotNull(value);
            var setting = inputIsValueAndPath ? new ConfigOverrideSetting(path, value) : null;
            configSetting = setting;

            return inputIsValueAndPath;
        }

        private static bool PathStartsWithLetter(string path)
        {
            // A path needs at least one '/', so a lone name is rejected.
            if (!path.Contains('/'))
            {
                return false;
            }
            // Each segment, the first included, must satisfy
            // ObjectRegister.IsFullyQualifiedNameValid.
            if (path.Split('/').Any(s => !ObjectRegister.IsFullyQualifiedNameValid(s)))
            {
                return false;
            }
            if (!char.IsLetter(path.FirstOrDefault()))
            {
                return false;
            }
            if (path.EndsWith('/'.ToString()))
            {
                return false;
            }
            return true;
        }

        private static bool ValueIsNotNull(string value)
        {
            // The check is case-sensitive: any value beginning with "NULL" makes TryParse return
            // false.
            if (value.StartsWith("NULL"))
            {
                return false;
            }
            return true;
        }
    }
}
