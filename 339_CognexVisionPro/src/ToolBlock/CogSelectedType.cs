/*
 * Wraps an assembly-qualified type name and resolves it through CogTypeResolveUtils on each call,
 * giving back a Type, a display name or an assembly name. It also keeps a most-recently-used list
 * of these names in the application settings, newest first and capped at eight, and saves the
 * settings only when that list changes. Because it is serializable and holds only a string, an
 * instance can be passed by value between AppDomains.
 */
using System;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup.Properties;

namespace Cognex.VisionPro.ToolBlock
{
    [Serializable]
    public class CogSelectedType
    {
        #region Private Instance Fields

        private string mAssemblyQualifiedName;

        #endregion
        #region Public Constructors

        public CogSelectedType(string assemblyQualifiedName)
        {
            // Null and empty names are both rejected, so every instance holds a non-empty string.
            // Whether it names a real type is not checked until one of the resolve methods runs.
            if (string.IsNullOrEmpty(assemblyQualifiedName))
                throw new ArgumentException("assemblyQualifiedName cannot be null");

            mAssemblyQualifiedName = assemblyQualifiedName;
        }

        #endregion
        #region Public Instance Methods

        /// <summary>
        /// Nothing is cached, so each call resolves the stored name again.
        /// </summary>
        public Type GetProperType()
        {
            return CogTypeResolveUtils.ResolveType(mAssemblyQualifiedName);
        }

        public string GetTypeDisplayName()
        {
            return CogTypeResolveUtils.GetTypeDisplayName(mAssemblyQualifiedName);
        }

        public string GetAssemblyName()
        {
            return CogTypeResolveUtils.GetAssemblyName(mAssemblyQualifiedName);
        }

        #endregion

        #region Public Instance Properties

        public string AssemblyQualifiedName
        {
            get { return mAssemblyQualifiedName; }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Example: with the list A,B,C, calling this for B gives B,A,C. With eight entries, a new
        /// name D is inserted at index 0, making nine, and the entry at index 8, the oldest, is
        /// dropped.
        /// </summary>
        public void AddToRecentlyUsed()
        {
            // The setting is null until something has been stored, so it is created here before
            // Contains is called on it.
            if (Settings.Default.RecentlyUsedTypes == null)
                Settings.Default.RecentlyUsedTypes = new System.Collections.Specialized.StringCollection();

            if (Settings.Default.RecentlyUsedTypes.Contains(mAssemblyQualifiedName) == false)
            {
                // Insert at beginning
                Settings.Default.RecentlyUsedTypes.Insert(0, mAssemblyQualifiedName);

                // Remove past 8
                while (Settings.Default.RecentlyUsedTypes.Count > 8)
                {
                    Settings.Default.RecentlyUsedTypes.RemoveAt(8);
                }
                Settings.Default.Save();
            }
            else
            {
                // Move to beginning
                int index = Settings.Default.RecentlyUsedTypes.IndexOf(mAssemblyQualifiedName);

                // Only do if not already at the beginning
                if (index != 0)
                {
                    // The entry is taken from the list before it is moved, so the stored string is
                    // reused rather than this instance's copy.
                    string entry = Settings.Default.RecentlyUsedTypes[index];
                    Settings.Default.RecentlyUsedTypes.RemoveAt(index);
                    Settings.Default.RecentlyUsedTypes.Insert(0, entry);
                    // Nothing is saved when the name is already first, because the order has not
                    // changed.
                    Settings.Default.Save();
                }
            }
        }
        #endregion
    }
}
