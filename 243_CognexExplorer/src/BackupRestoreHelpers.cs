/*
 * Checks backup folder paths and lists the subfolders of a base directory that look like backups.
 * ValidateBackupPath turns path exceptions into an error message returned through its ref
 * parameter. GetBackupDirectories skips any subfolder whose inspection throws, so neither method
 * passes file system errors on to its caller.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace Cognex.Explorer
{
    internal static class BackupRestoreHelpers
    {
        /// <summary>
        /// Returns true with an empty message when the path is well formed and either ignoreExists
        /// is set or the folder exists; otherwise it returns false with a message. Null, or a bare
        /// drive such as "C:", is reported as an invalid format.
        /// </summary>
        public static bool ValidateBackupPath( string folder, ref string errorMsg, bool ignoreExists )
        {
            try
            {
                // Will throw if empty or too long; minimal checking
                if( folder == null || folder.Length == 2 && folder[ 1 ] == Path.VolumeSeparatorChar )
                {
                    throw new ArgumentException( );
                }

                // The DirectoryInfo constructor throws for empty, malformed or overlong paths, and
                // the catch blocks below turn those exceptions into messages.
                var info = new DirectoryInfo( folder );

                if( ignoreExists || info.Exists )
                {
                    errorMsg = string.Empty;
                    return true;
                }

                errorMsg = Resources.Explorer.FolderDoesNotExist;
            }
            catch( PathTooLongException ) // Too long
            {
                errorMsg = Resources.Explorer.OptionsBackupFolderNameTooLongError;
            }
            catch( ArgumentException ) // Illegal path format
            {
                errorMsg = Resources.Explorer.OptionsBackupFolderInvalidFormatError;
            }
            catch( NotSupportedException ) // Illegal path format
            {
                errorMsg = Resources.Explorer.OptionsBackupFolderInvalidFormatError;
            }

            return false;
        }

        /// <summary>
        /// Returns the full paths of the immediate subfolders that hold a backup.dat or proc.set
        /// file, in any case. If the path has a dot, the text after the last dot must parse as an
        /// integer: "cam.3" is kept, while "cam.old" and "cam." are dropped. A missing base folder
        /// gives an empty array.
        /// </summary>
        public static string[] GetBackupDirectories( string baseDir )
        {
            var dirs = new ArrayList( );

            if( Directory.Exists( baseDir ) )
            {
                string[] all = Directory.GetDirectories( baseDir );

                if( all != null )
                {
                    for( int i = 0; i < all.Length; i++ )
                    {
                        try
                        {
                            string dir = all[ i ];
                            string proc = Path.Combine( dir, @"proc.set" );
                            string[] files = Directory.GetFiles( dir );

                            if( files != null )
                            {
                                bool found = false;

                                for( int j = 0; j < files.Length; j++ )
                                {
                                    string file = Path.GetFileName( files[ j ] );
                                    // The name is lower-cased first, so "Backup.DAT" also counts.
                                    string lcfile = file.ToLower( CultureInfo.CurrentCulture );

                                    //
                                    // If there's either a backup.dat or a proc.set
                                    // file then it's most likely a network backup...
                                    //

                                    if( lcfile.Equals( @"backup.dat" ) || lcfile.Equals( @"proc.set" ) )
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                if( found )
                                {
                                    int extpos = dir.LastIndexOf( '.' );

                                    if( extpos != -1 )
                                    {
                                        if( extpos + 1 < dir.Length )
                                        {
                                            string num = dir.Substring( extpos + 1 );

                                            try
                                            {
                                                // The parse serves only as a check and its value is
                                                // discarded; a failure falls into the empty catch,
                                                // which leaves the folder out.
                                                int defnum = int.Parse( num,
                                                                        CultureInfo.CurrentCulture );

                                                dirs.Add( dir );
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        dirs.Add( dir );
                                    }
                                }
                            }
                        }
                        catch( Exception )
                        {
                        }
                    }
                }
            }

            var retVal = (string[]) dirs.ToArray( typeof (string) );
            return retVal;
        }
    }
}
