/*
 * Wraps a firmware file model for display, exposing its name, version and product text, and treats
 * two entries as the same file when their paths match ignoring case. Update swaps in a newer model
 * for the same path and notifies bindings, while ordering follows the file version.
 */
namespace Cognex.Launcher.Controls.ViewModels
{
    using System;
    using Cognex.Launcher.Sdk;
    using Cognex.Launcher.Sdk.API;
    using Cognex.Mvvm;

    public class FirmwareFileViewModel : BaseViewModel, IComparable<FirmwareFileViewModel>, IComparable<FirmwareFileModel>
    {
        /// <summary>
        /// Replaced only by Update, and only with a model whose path matches ignoring case, so the
        /// path-based hash stays stable while the object sits in a set or dictionary.
        /// </summary>
        private FirmwareFileModel file;

        public string Name
        {
            get
            {
                return this.file.Name;
            }
        }

        public string Version
        {
            get
            {
                return this.file.VersionString;
            }
        }

        public string ProductString
        {
            get
            {
                // Null when the model has no metadata; otherwise the metadata "Name" entry,
                // falling back to the description when that key is absent.
                if (this.file.Meta != null)
                {
                    if (!this.file.Meta.ContainsKey("Name"))
                    {
                        return this.file.Description;
                    }

                    return this.file.Meta["Name"];
                }

                return null;

            }
        }

        public FirmwareFileViewModel(FirmwareFileModel file)
        {
            this.file = file;
        }

        public bool Update(FirmwareFileModel file)
        {

            // Paths are compared after invariant upper-casing, so C:\FW\a.bin matches c:\fw\A.BIN;
            // on a mismatch the held model is left untouched and false is returned.
            if (this.file.Path.ToUpperInvariant() != file.Path.ToUpperInvariant())
            {
                return false;
            }

            this.file = file;
            this.FirePropertyChangedExplicit("Name");
            this.FirePropertyChangedExplicit("Version");
            this.FirePropertyChangedExplicit("ProductString");
            return true;
        }

        public FirmwareFileModel CreateModel()
        {
            // Hands out a new model constructed from the held one rather than the held instance.
            return new FirmwareFileModel(this.file);
        }

        public override bool Equals(object obj)
        {
            FirmwareFileViewModel ffvm = obj as FirmwareFileViewModel;
            // Matches another view model or a bare model by upper-cased path; any other object
            // falls back to the base class comparison.
            if (ffvm != null)
            {
                return this.file.Path.ToUpperInvariant().Equals(ffvm.file.Path.ToUpperInvariant());
            }
            else
            {
                FirmwareFileModel ffm = obj as FirmwareFileModel;
                if (ffm != null)
                {
                    return this.file.Path.ToUpperInvariant().Equals(ffm.Path.ToUpperInvariant());
                }
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same upper-cased path that Equals compares, so equal entries share a
            // hash.
            return this.file.Path.ToUpperInvariant().GetHashCode();
        }

        public int CompareTo(FirmwareFileViewModel other)
        {
            // Passes other's version first and this one second, so the sign is the reverse of
            // comparing this to other.
            return CognexVersion.CompareVersions(other.file.Version, this.file.Version, true);
        }

        public int CompareTo(FirmwareFileModel other)
        {
            // Compares this version to the model's in direct order, unlike the view-model overload
            // above.
            return this.file.Version.CompareTo(other.Version);
        }
    }
}
