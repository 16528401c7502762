/*
 * Keeps editor preferences as one serialized file per key inside a folder below the user's private
 * data folder, and is exported through MEF as a single shared IEditorPreferences. The folder path
 * is worked out once in the constructor and used by every method. StoreValue creates the folder on
 * demand and writes through the injected ISerializer, while RetrieveValue, HasValue and
 * RemoveValue turn the key into the same path. Most of the static helpers cast their object
 * arguments and forward one call to the framework or to the injected services.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;

namespace Cognex.Designer.Editor.WPF
{
    [Export(typeof(IEditorPreferences))]
    [Shared]
    internal partial class FileEditorPreferences : IEditorPreferences
    {
        private readonly IApplicationFolders applicationFolders;

        /// <summary>
        /// StoreValue writes each file with this serializer and RetrieveValue reads it back with
        /// the same one, so both ends of a key use one format.
        /// </summary>
        private readonly ISerializer serializer;

        /// <summary>
        /// Full path of the preferences folder, fixed at construction; each key is used directly as
        /// a file name inside it.
        /// </summary>
        private string folder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ImportingConstructor]
        public FileEditorPreferences(IApplicationFolders applicationFolders, ISerializer serializer)
        {
            XTsQ9ELnSXMPTeaI3N.h87g2e6o0GZ3iEBKwE.PUdQpLIzfAyM3();
            lq1xaY2nOdZGZ00Kab(this);
            this.applicationFolders = applicationFolders;
            this.serializer = serializer;
            // Joins the private user data folder, requested with create set to true, and a
            // constant name; the preferences folder itself is created only when StoreValue first
            // finds it missing.
            this.folder = (string)FileEditorPreferences.CombinePath(FileEditorPreferences.GetUserDataFolder(applicationFolders, true), FileEditorPreferences.GetString(0));
        }

        // The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
        // constructor has already run, so there is nothing for it to do.
        private static void lq1xaY2nOdZGZ00Kab(object instance)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StoreValue(string key, object value)
        {
            // Creating the folder on first write means construction does not depend on any
            // preference having been stored yet.
            if (!Directory.Exists(this.folder))
            {
                FileEditorPreferences.CreateDirectory(this.folder);
            }

            // FileMode.Create truncates an existing file for the same key, so storing a key twice
            // keeps only the last value.
            FileStream stream = new FileStream((string)FileEditorPreferences.CombinePath(this.folder, key), FileMode.Create);
            try
            {
                // If serialization throws, the finally block still closes the stream, but the file
                // remains, empty or partly written, and HasValue will report the key as present.
                FileEditorPreferences.Serialize(this.serializer, value, stream);
            }
            finally
            {
                if (stream != null)
                {
                    FileEditorPreferences.DisposeObject(stream);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T RetrieveValue<T>(string key)
        {
            string path = Path.Combine(this.folder, key);
            // A missing key is reported as KeyNotFoundException rather than as a file error, the
            // same rule RemoveValue follows.
            if (!File.Exists(path))
            {
                throw new KeyNotFoundException();
            }

            using (FileStream fileStream = new FileStream(path, FileMode.Open))
            {
                // The stream is disposed when the using block ends, after Deserialize has produced
                // the value.
                return this.serializer.Deserialize<T>(fileStream);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasValue(string key)
        {
            // Only the file's existence is checked and its content is not read, so a file that
            // cannot be deserialized still counts as a stored value.
            return FileEditorPreferences.FileExists(Path.Combine(this.folder, key));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveValue(string key)
        {
            string text = Path.Combine(this.folder, key);
            // Without this check File.Delete would return silently for an absent file instead of
            // signalling the missing key.
            if (!File.Exists(text))
            {
                throw new KeyNotFoundException();
            }

            File.Delete(text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserDataFolder(object folders, bool create)
        {
            return ((IApplicationFolders)folders).GetPrivateUserDataFolder(create);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString(int index)
        {
            return p9SSjjlP6D1nqNVRT4.EQwNgVGZpxldUEM6Av.T4VearKq6(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePath(object first, object second)
        {
            return Path.Combine((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Serialize(object serializer, object value, object stream)
        {
            ((ISerializer)serializer).Serialize(value, (Stream)stream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }
    }
}
