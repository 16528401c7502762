/*
 * Wraps a backup file model for display, exposing its path, timestamp and creator as read-only
 * properties. Identity is the path compared after upper-casing, so equality, hashing and Update
 * treat two paths differing only in case as the same file. Update swaps in a fresh model for the
 * same path and raises change notifications for every exposed property.
 */
using System;
using Cognex.Launcher.Sdk;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels
{
    public class BackupFileViewModel : BaseViewModel, IComparable<BackupFileViewModel>, IComparable<BackupFileModel>
    {
        private BackupFileModel model;

        public BackupFileViewModel(BackupFileModel file) { model = file; }

        public string Path => model.Path;

        public DateTime DateAndTime => model.DateAndTime;

        public bool CreatedByThis => model.CreatedBy;

        /// <summary>
        /// Falls back to the network host name; yields null when Id is null or neither name is set.
        /// </summary>
        public string CreateBy => model.Id?.HostName ?? model.Id?.Network?.HostName;

        public bool Update(BackupFileModel file)
        {
            // On a path mismatch the current model is kept and nothing is notified.
            if (file.Path.ToUpperInvariant() != model.Path.ToUpperInvariant())
            {
                return false;
            }

            model = file;
            FirePropertyChangedExplicit(nameof(Path));
            FirePropertyChangedExplicit(nameof(DateAndTime));
            FirePropertyChangedExplicit(nameof(CreatedByThis));
            FirePropertyChangedExplicit(nameof(CreateBy));

            return true;
        }

        public BackupFileModel CreateBackupFileModel() => new BackupFileModel(model);

        public override bool Equals(object obj)
        {
            if (obj is BackupFileViewModel f && f.model.Path.ToUpperInvariant() == model.Path.ToUpperInvariant())
            {
                return true;
            }

            if (obj is BackupFileModel b && b.Path.ToUpperInvariant() == model.Path.ToUpperInvariant())
            {
                return true;
            }

            // Objects of any other type fall through to the base equality check.
            return base.Equals(obj);
        }

        /// <summary>
        /// Hashes the same upper-cased path that Equals compares, so equal instances share a hash.
        /// </summary>
        public override int GetHashCode() => model.Path.ToUpperInvariant().GetHashCode();

        /// <summary>
        /// Unlike Equals, ordering compares the raw paths without upper-casing them.
        /// </summary>
        public int CompareTo(BackupFileViewModel other) => model.Path.CompareTo(other.model.Path);

        public int CompareTo(BackupFileModel other) => model.Path.CompareTo(other.Path);
    }
}
