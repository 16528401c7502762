/*
 * Makes the native libraries available and registers native type names with TypeSystem, so that
 * native objects can be matched to managed types. The static constructor loads the libraries for
 * the current OS first, then registers an interface, factory-backed classes and constant classes.
 * A flag and a lock guard the whole sequence.
 */
using System.Runtime.InteropServices;

using Cognex.Rbbt.Interop;

namespace MivaNix.ImageFile
{
    [InitOnLoad]
    public static partial class Registration_
    {
        /// <summary>
        /// The outer check skips the lock once registration is done, and the inner check stops a
        /// second pass by a thread that waited on the lock. An exception from loading aborts the
        /// constructor before any registration, leaving the flag false. Later uses of the type then
        /// raise TypeInitializationException.
        /// </summary>
        static Registration_()
        {
            if (!registrationComplete_)
            {
                lock (registrationLock_)
                {
                    if (!registrationComplete_)
                    {

                        // Every platform other than Windows takes the dlopen path.
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            LoadLibrariesWindows();
                        }
                        else
                        {
                            LoadLibrariesLinux();
                        }


                  

                        // interfaces

                        TypeSystem.RegisterType(@"Cognex::Vision::ImageFile::IImageFileProvider", typeof(IImageFileProvider));

                        // classes

                        TypeSystem.RegisterFactory(@"Cognex::Vision::ImageFile::ImageFileBMP", typeof(ImageFileBMP), handle => new ImageFileBMP(handle));
                        // Each factory lambda builds a new managed wrapper around a given handle
                        // for objects of that native name.
                        TypeSystem.RegisterFactory(@"Cognex::Vision::ImageFile::ImageFileCDB", typeof(ImageFileCDB), handle => new ImageFileCDB(handle));
                        TypeSystem.RegisterFactory(@"Cognex::Vision::ImageFile::ImageFileJPEG", typeof(ImageFileJPEG), handle => new ImageFileJPEG(handle));
                        TypeSystem.RegisterFactory(@"Cognex::Vision::ImageFile::ImageFileOperator", typeof(ImageFileOperator), handle => new ImageFileOperator(handle));
                        TypeSystem.RegisterFactory(@"Cognex::Vision::ImageFile::ImageFilePNG", typeof(ImageFilePNG), handle => new ImageFilePNG(handle));
                        TypeSystem.RegisterFactory(@"Cognex::Vision::ImageFile::ImageFileTIFF", typeof(ImageFileTIFF), handle => new ImageFileTIFF(handle));
                        TypeSystem.RegisterFactory(@"Cognex::Vision::ImageFile::ImageFileTool", typeof(ImageFileTool), handle => new ImageFileTool(handle));

                        // The exception type gets a factory as well, so a native exception object
                        // can be wrapped like any other class.
                        TypeSystem.RegisterFactory(@"Cognex::Vision::ImageFile::ImageFileException", typeof(ImageFileException), handle => new ImageFileException(handle));

                        // constant classes

                       TypeSystem.RegisterType(@"Cognex::Vision::ImageFile::ImageFileModeConstants", typeof(ImageFileModeConstants));
                        // Constant classes are registered by type only, with no factory, because
                        // no instances are built from handles.
                        TypeSystem.RegisterType(@"Cognex::Vision::ImageFile::ImageFileCurrentRecordConstants", typeof(ImageFileCurrentRecordConstants));
                        TypeSystem.RegisterType(@"Cognex::Vision::ImageFile::ImageFileLastRunRecordDiagConstants", typeof(ImageFileLastRunRecordDiagConstants));
                        TypeSystem.RegisterType(@"Cognex::Vision::ImageFile::ImageFileLastRunRecordConstants", typeof(ImageFileLastRunRecordConstants));
                        TypeSystem.RegisterType(@"Cognex::Vision::ImageFile::ImageFileExceptionCodes", typeof(ImageFileExceptionCodes));

                        // The flag is set only after every registration has returned.
                        registrationComplete_ = true;
                    }
                }
            }
        }
        private static bool registrationComplete_ = false;
        /// <summary>
        /// Static field initializers run before the static constructor body, so the lock object
        /// exists although it is declared below the constructor.
        /// </summary>
        private static object registrationLock_ = new object();
    }
}
