/*
 * Holds one selectable graphic record entry for merge graphics: a VisionPro ICogRecord with its
 * key, display name and index, plus block path, path and pin key strings. IsSelected is the only
 * property that raises PropertyChanged. Several of the other setters skip the store when the value
 * equals the current one, and none of them notify bindings.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.ToolGroup;
using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    internal class MergeGraphicsRecordViewModel: Cognex.Designer.Core.ObjectModel.NotifyObject
    {
        private bool _isSelected;
        private string _blockPath;
        private string _displayName;
        private  ICogRecord _graphicRecord;
        private string _graphicRecordKey;
        private int _index;
        private string _path;
        private string _pinKey;

        public string BlockPath
        {
            get => _blockPath;
            set
            {
                bool flag = this._blockPath == value;
                if (!flag)
                {
                    this._blockPath = value;
                }
            }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }
        public  ICogRecord GraphicRecord
        {
            get => _graphicRecord;
            // The == here on an interface type is reference equality, so a different record object
            // with equal contents still replaces the stored one.
            set
            {
                bool flag = this._graphicRecord == value;
                if (!flag)
                {
                    this._graphicRecord = value;
                }
            }
        }
        public string GraphicRecordKey { get => _graphicRecordKey; set => _graphicRecordKey = value; }
        public int Index
        {
            get => _index;
            // Index starts at 0 until set, and setting the same number leaves the field as it is.
            set
            {
                bool flag = this._index == value;
                if (!flag)
                {
                    this._index = value;
                }
            }
        }
        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            // Notifies on every set, including when the value is the same, unlike the guarded
            // setters above.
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
