/*
 * Looks up localized strings for this assembly through one ResourceManager that is created on
 * first use and shared by all callers. Every GetString overload fetches it through
 * ResourceManagerSingleton.Instance, and the params overload then fills the looked-up pattern with
 * the arguments using the current culture.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using Cognex.Common;
using System.Globalization;

namespace Cognex.Explorer.InSight.EZBuilderView.Internal
{
    internal class StringResources
    {
        #region Public Static Interface

        public static string GetString( string resourceId )
        {
            return ResourceManagerSingleton.Instance.GetString( resourceId );
        }

        public static string GetString( string resourceId, CultureInfo cultureInfo )
        {
            return ResourceManagerSingleton.Instance.GetString( resourceId, cultureInfo );
        }

        /// <summary>
        /// A call with only a resource id binds to the first overload, so this one is reached only
        /// when format arguments are given.
        /// </summary>
        public static string GetString( string resourceId, params object[] objects )
        {
            string unformattedResource = ResourceManagerSingleton.Instance.GetString( resourceId );

            return string.Format( CultureInfo.CurrentCulture, unformattedResource, objects );
        }

        #endregion

        #region Private Types

        private class ResourceManagerSingleton
        {
            #region Private Internal Interface

            /// <summary>
            /// The private constructor means no instances are made; only the static members are
            /// used.
            /// </summary>
            private ResourceManagerSingleton()
            {
            }

            protected static ResourceManager CreateInstance()
            {
                string libraryName = Assembly.GetExecutingAssembly().GetName().Name;

                // handle removal of ".CF" from library name
                if( libraryName.EndsWith( ".CF" ) )
                {
                    // strip off ".CF"
                    libraryName = libraryName.Substring( 0, libraryName.Length - 3 );
                }

                // Because a trailing ".CF" is removed first, an assembly named "X.CF" and one
                // named "X" build the same base name.
                string resourceBaseName = libraryName + Strings.NL( ".Resources.EZBuilderView" );

                ResourceManager resourceManager = new ResourceManager( resourceBaseName, Assembly.GetExecutingAssembly() );

                return resourceManager;
            }

            #endregion

            #region Public Interface

            public static ResourceManager Instance
            {
                get
                {
                    // The null check runs inside the lock, so concurrent first callers create only
                    // one manager.
                    lock( typeof( ResourceManagerSingleton ) )
                    {
                        if( _instance == null )
                        {
                            _instance = CreateInstance();
                        }
                    }
                    return _instance;
                }
            }

            #endregion

            #region Private Members

            /// <summary>
            /// Stays null until the first Instance access and is never reset afterwards.
            /// </summary>
            private static ResourceManager _instance = null;

            #endregion
        }

        #endregion
    }
}
