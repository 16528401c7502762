/*
 * Reads single values and column lists from an MSI package's tables through the Windows Installer
 * database API. Each call opens the package by path, runs one SQL query and disposes the database,
 * so nothing stays open between calls. Failures are caught and become null, zero or an empty
 * array; four of the six readers log the exception first.
 */
using Iceberg.Utils.Log;
using Microsoft.Deployment.WindowsInstaller;
using System;
using System.Linq;
using Cognex.ServiceLocator;

namespace Iceberg.Utils
{
    public class MsiTableHelper
    {
        private static readonly IFileLogger Logger = Locator.Current.GetInstance<IFileLogger>();

        /// <summary>
        /// Returns the Value of the matching Property row, or null when the result is not a string
        /// or any step throws, with nothing logged.
        /// </summary>
        public static string GetPropertyValue(string msi, string name)
        {
            try
            {
                using (var db = new Database(msi))
                {
                    return db.ExecuteScalar("SELECT `Value` FROM `Property` WHERE `Property` = ?", new Record(name)) as String;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The int cast throws when the column value is not a boxed int. That exception, like any
        /// other here, is logged and turned into 0.
        /// </summary>
        public static int GetFeatureIntegerAttribute(string msi, string featureId, string attribute)
        {
            try
            {
                using (var db = new Database(msi))
                {
                    // The column name is passed through Identifier because it is placed into the
                    // SQL text, while the feature id is bound as a parameter through the Record.
                    return (int)db.ExecuteScalar($"SELECT `{Identifier(attribute)}` FROM `Feature` WHERE `Feature` = ?", new Record(featureId));
                }
            }
            catch (Exception e)
            {
                Logger.Error($"Unable to get the integer value of \"{attribute}\" attribute of the \"{featureId}\" feature from msi database.\n {e}");
                return 0;
            }
        }

        public static string GetFeatureAttribute(string msi, string featureId, string attribute)
        {
            try
            {
                using (var db = new Database(msi))
                {
                    return db.ExecuteScalar($"SELECT `{Identifier(attribute)}` FROM `Feature` WHERE `Feature` = ?", new Record(featureId)) as String;
                }
            }
            catch (Exception e)
            {
                Logger.Error($"Unable to get the \"{attribute}\" attribute of the \"{featureId}\" feature from msi database.\n {e}");
                return null;
            }
        }

        public static string[] GetTable(string msi, string tableName, string idColumn)
        {
            try
            {
                using (var db = new Database(msi))
                {
                    // Each value is cast to string, so a non-string column makes the cast throw
                    // and the method log and return an empty array.
                    return db.ExecuteQuery($"SELECT `{Identifier(idColumn)}` FROM `{Identifier(tableName)}`").Cast<string>().ToArray();
                }
            }
            catch (Exception e)
            {
                Logger.Error($"Unable to get the table value from msi database.\n {e}");
                return new string[] { };
            }
        }

        public static string[] GetColumnsFromTable(string msi, string tableName, params string[] columns)
        {
            try
            {
                using (var db = new Database(msi))
                {
                    // A missing table returns empty here without an exception or log entry.
                    if (!db.Tables.Contains(tableName))
                    {
                        return Array.Empty<string>();
                    }
                    // The values of all requested columns come back in one flat array, row by row;
                    // for example, columns A and B over two rows give A1, B1, A2, B2.
                    return db.ExecuteQuery($"SELECT `{string.Join("`, `", columns.Select(Identifier))}` FROM `{Identifier(tableName)}`").Cast<string>().ToArray();
                }
            }
            catch (Exception e)
            {
                Logger.Error($"Unable to get the table value from msi database.\n {e}");
                return Array.Empty<string>();
            }
        }

        public static string GetRegistryKey(string msi, string name)
        {
            try
            {
                using (var db = new Database(msi))
                {
                    // Returns the Key of a Registry row whose Name matches, or null on a
                    // non-string result or any exception, without logging.
                    return db.ExecuteScalar("SELECT `Key` FROM `Registry` WHERE `Name` = ?", new Record(name)) as String;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Strips backticks so a name cannot close the backtick-quoted identifier it is placed in;
        /// null stays null.
        /// </summary>
        private static string Identifier(string name)
        {
            return name?.Replace("`", string.Empty);
        }
    }
}
