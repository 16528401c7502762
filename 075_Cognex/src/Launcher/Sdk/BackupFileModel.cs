/*
 * Describes one backup file on disk, optionally filled from a BackupManifest through SetManifest.
 * Equals and GetHashCode both use only the path, compared case-insensitively, so two models for
 * the same file match even when their dates or manifests differ.
 */
using System;

namespace Cognex.Launcher.Sdk
{
    public class BackupFileModel
    {
        public string Path { get; set; }
        public bool ContainsMetaDataFile { get; set; }
        public DateTime DateAndTime { get; set; }
        public DeviceId Id { get; private set; }
        public bool CreatedBy { get; set; }
        public BackupManifest Manifest { get; private set; }

        /// <summary>
        /// Taking the time and device id from the manifest keeps DateAndTime and Id consistent with
        /// it.
        /// </summary>
        internal void SetManifest(BackupManifest manifest)
        {
            Manifest = manifest;
            DateAndTime = manifest.BackupTime;
            Id = manifest.Id;
        }

        public BackupFileModel()
        {
            DateAndTime = DateTime.Now;
            Path = String.Empty;
        }

        public BackupFileModel(BackupFileModel toCopy)
        {
            Copy(toCopy);
        }

        public void Copy(BackupFileModel toCopy)
        {
            Path = toCopy.Path;
            ContainsMetaDataFile = toCopy.ContainsMetaDataFile;
            CreatedBy = toCopy.CreatedBy;
            DateAndTime = toCopy.DateAndTime;
            // Id and Manifest are rebuilt through their copy constructors, so the source needs
            // both set, which SetManifest does.
            Id = new DeviceId(toCopy.Id);
            Manifest = new BackupManifest(toCopy.Manifest);
        }

        public override bool Equals(object obj)
        {
            var m = obj as BackupFileModel;
            // Both sides are upper-cased, so "C:\b\x.ipk" equals "c:\B\X.IPK"; an object of
            // another type leaves the left side null and compares false.
            return m?.Path.ToUpperInvariant() == Path.ToUpperInvariant();
        }

        public override int GetHashCode()
        {
            return Path?.ToUpperInvariant().GetHashCode() ?? 0;
        }
    }
}
