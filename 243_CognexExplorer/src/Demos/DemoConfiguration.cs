/*
 * Reads a demo configuration XML file into a DemoConfiguration and reports every problem it finds
 * instead of stopping at the first one. LoadFromFile hands the file to the private
 * DemoConfigLoader. The loader parses the file once in its constructor. In Load it fills each
 * property from the XML root, puts a fallback value in place of anything invalid, and adds an
 * Error to the shared Result. Any exception from reading or parsing becomes a single InvalidFile
 * error. Callers use the enums and the Error struct to inspect these errors and react to them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.Explorer.InSight;

namespace Cognex.Explorer.Demos
{
    [XmlRoot("DemoConfiguration")]
    public class DemoConfiguration
    {
        public enum ViewType
        {
            Spreadsheet,
            EasyBuilder,
            CustomView
        }

        public enum ErrorType
        {
            None,
            InvalidFile,
            InvalidView,
            InvalidEmulator,
            JobDoesNotExist,
            ImageFileDoesNotExist,
            NoPermission,
            VersionMismatch,
            InvalidVersion
        }

        /// <summary>
        /// Pairs an ErrorType with an optional exception. Equality and hashing use only ErrorType,
        /// so with the implicit conversion a bare ErrorType can find any matching Error in a
        /// collection, whatever its AdditionalInfo holds.
        /// </summary>
        public struct Error
        {
            public ErrorType ErrorType { get; set; }

            public Exception AdditionalInfo { get; set; }

            public static implicit operator Error(ErrorType type)
            {
                return new Error { ErrorType = type };
            }

            public override bool Equals(object rhs)
            {
                return (rhs is Error) && Equals((Error)rhs);               
            }

            public bool Equals(Error rhsError)
            {
                return rhsError.ErrorType == ErrorType;
            }

            public override int GetHashCode()
            {
                return (int)ErrorType;
            }
        }

        /// <summary>
        /// These element and attribute names match the ones DemoConfigLoader reads by hand through
        /// XElement.
        /// </summary>
        [XmlElement("Emulator")]
        public EmulatorMode EmulatorModel { get; set; }

        [XmlElement("View")]
        public ViewType View { get; set; }

        [XmlElement("Job")]
        public string JobFilePath { get; set; }

        [XmlElement("PlaybackDirectory")]
        public string PlaybackDirectory { get; set; }

        [XmlElement("Image")]
        public string ImagePath { get; set; }

        [XmlAttribute("minimum-version")]
        public string MinimumVersion { get; set; }

        public static Result<DemoConfiguration, Error> LoadFromFile(string filename)
        {
            // A null filename, a missing file and malformed XML all throw from the loader
            // constructor and end here as one InvalidFile error that carries the exception.
            try
            {
                return new DemoConfigLoader(filename).Load();
            }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex);
                return Result<DemoConfiguration, Error>.FromError(new Error
                        {
                            AdditionalInfo = ex,
                            ErrorType = ErrorType.InvalidFile
                        });

            }
        }

        private class DemoConfigLoader
        {
            /// <summary>
            /// Directory of the configuration file, used to resolve relative paths found inside it.
            /// </summary>
            private readonly string mRootDirectory;
            private readonly XElement mXmlRoot;
            private DemoConfiguration mConfig;
            private Result<DemoConfiguration, Error> mResult;

            public DemoConfigLoader(string filename)
            {
                if (filename == null)
                {
                    throw new ArgumentNullException("filename");
                }

                // Path.GetFullPath runs first so that a bare filename such as "a.demo.ise"
                // resolves against the current directory instead of giving an empty directory
                // name.
                var dir = new DirectoryInfo(Path.GetDirectoryName(Path.GetFullPath(filename)));
                mRootDirectory = dir.FullName;
                
                mXmlRoot = XDocument.Parse(File.ReadAllText(filename)).Root;
            }
            /// <summary>
            /// The Result is created holding the configuration first, and every later check only
            /// adds errors, so the caller gets a filled configuration even when errors are present.
            /// Invalid enum values fall back to Standard and Spreadsheet.
            /// </summary>
            public Result<DemoConfiguration, Error> Load()
            {
                mConfig = new DemoConfiguration();
                mResult = new Result<DemoConfiguration, Error>(mConfig);

                // A missing Emulator element counts as "Standard", while a missing View element
                // has no default string.
                var emulatorStr = GetElementAsString("Emulator", "Standard");
                var emulatorMode = emulatorStr.TryParse<EmulatorMode>(true);
                if (!emulatorMode.HasValue)
                {
                    mResult.AddError(ErrorType.InvalidEmulator);
                }
                mConfig.EmulatorModel = emulatorMode ?? EmulatorMode.Standard;

                var validView = GetElementAsString("View", null);
                var viewType = validView.TryParse<ViewType>(true);
                if (!viewType.HasValue)
                {
                    mResult.AddError(ErrorType.InvalidView);
                }
                mConfig.View = viewType ?? ViewType.Spreadsheet;

                mConfig.ImagePath = GetElementAsPath("Image");
                mConfig.JobFilePath = GetElementAsPath("Job");
                mConfig.PlaybackDirectory = GetElementAsPath("PlaybackDirectory");
                mConfig.MinimumVersion = GetAttribute("minimum-version", null);

                // The job is required: a missing element and a path that cannot be found both give
                // JobDoesNotExist. The image is optional and is only checked when given, and
                // PlaybackDirectory is not checked at all.
                if (mConfig.JobFilePath == null || !FilePathIsValidAndExists(mConfig.JobFilePath))
                {
                    mResult.AddError(ErrorType.JobDoesNotExist);
                }

                if (mConfig.ImagePath != null && !FilePathIsValidAndExists(mConfig.ImagePath))
                {
                    mResult.AddError(ErrorType.ImageFileDoesNotExist);
                }

                if (mConfig.MinimumVersion != null)
                {
                    try
                    {
                        var version = Assembly.GetExecutingAssembly().GetName().Version;
                        var substituteVersion = new Version(version.Major, version.Minor, version.Revision);
                        var reqVersion = new Version(mConfig.MinimumVersion);
                        
                        if (reqVersion > substituteVersion)
                        {
                            mResult.AddError(ErrorType.VersionMismatch);
                        }
                    }
                    catch
                    {
                        mResult.AddError(ErrorType.InvalidVersion);
                    }
                }

                return mResult;
            }

            private string GetAttribute(string attributeName, string defaultValue = null)
            {
                var xAttribute = mXmlRoot.Attribute(attributeName);
                if (xAttribute == null)
                {
                    return defaultValue;
                }
                return xAttribute.Value;
            }

            private string GetElementAsString(string name, string defaultValue = null)
            {
                // Only the first element with the given name directly under the root is read, and
                // its Value is all of its text content.
                var element = mXmlRoot.Elements(name).FirstOrDefault();
                if (element == null)
                {
                    return defaultValue;
                }
                return element.Value;
            }

            /// <summary>
            /// Relative paths are taken relative to the configuration file's folder. For example,
            /// "jobs\a.job" in C:\demos\x.demo.ise becomes C:\demos\jobs\a.job. Rooted paths and
            /// null pass through unchanged.
            /// </summary>
            private string GetElementAsPath(string name)
            {
                var path = GetElementAsString(name);
                if (path != null)
                {
                    if (!Path.IsPathRooted(path))
                    {
                        path = Path.Combine(mRootDirectory, path);
                    }
                }
                return path;
            }

            /// <summary>
            /// Any exception from File.Exists counts as a missing file, so path problems become the
            /// caller's error code instead of escaping Load.
            /// </summary>
            private static bool FilePathIsValidAndExists(string path)
            {
                if (path == null)
                {
                    return false;
                }

                try
                {
                    return File.Exists(path);
                }
                catch (Exception)
                {
                }

                return false;
            }
        }
    }
}
