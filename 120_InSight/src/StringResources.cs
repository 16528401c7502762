/*
 * Looks up localized text in the assembly's embedded "Strings" resource. One ResourceManager is
 * created on first use and shared. The overload with arguments formats the looked-up text using
 * the current culture.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

internal class StringResources
{
   public static string GetString( string resourceId, params object[] objects )
   {
      string format = ResourceManagerSingleton.Instance.GetString( resourceId );
      // ResourceManager returns null for an unknown id, and string.Format throws on a null format.
      return string.Format( CultureInfo.CurrentCulture, format, objects );
   }

   public static string GetString( string resourceId )
   {
      return ResourceManagerSingleton.Instance.GetString( resourceId );
   }

   private class ResourceManagerSingleton
   {
      private static ResourceManager _instance;

      private ResourceManagerSingleton()
      {
      }

      protected static ResourceManager CreateInstance()
      {
         // The base name is the assembly's simple name followed by ".Strings".
         return new ResourceManager( Assembly.GetExecutingAssembly().GetName().Name + ".Strings",
                                     Assembly.GetExecutingAssembly() );
      }

      public static ResourceManager Instance
      {
         get
         {
            // Every access takes this lock, so the manager is created only once even under
            // concurrent first calls.
            lock ( typeof( ResourceManagerSingleton ) )
            {
               if ( _instance == null )
               {
                  _instance = CreateInstance();
               }
            }
            return _instance;
         }
      }
   }
}
