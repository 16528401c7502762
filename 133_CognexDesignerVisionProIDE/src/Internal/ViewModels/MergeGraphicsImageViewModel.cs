/*
 * Holds one selectable image entry for merge graphics: a VisionPro ICogImage plus block path, path
 * and pin key strings stored alongside it. IsSelected is the only property that raises
 * PropertyChanged; the other setters just store the value.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    internal class MergeGraphicsImageViewModel : NotifyObject
    {
        private bool _isSelected;
        private string _blockPath;
        private ICogImage _image;
        private string _path;
        private string _pinKey;

        public string BlockPath
        {
            get => _blockPath;
            // Assigns only when the new string differs by value, because string == compares
            // contents; it raises no change notification either way.
            set
            {
                bool flag = this._blockPath == value;
                if (!flag)
                {
                    this._blockPath = value;
                }
            }
        }
        public  ICogImage Image
        {
            get
            {
                return this._image;
            }

            set
            {
                _image = value;
            }
        }
        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            // Raises PropertyChanged for IsSelected on every set, even when the value is
            // unchanged.
            set
            {
                this._isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }
        public string Path
        {
            get => _path;
            set
            {
                bool flag = this._path == value;
                if (!flag)
                {
                    this._path = value;
                }
            }
        }
        public string PinKey { get => _pinKey; set => _pinKey = value; }
    }
}
