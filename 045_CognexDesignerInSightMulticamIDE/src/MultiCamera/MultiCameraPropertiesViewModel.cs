/*
 * Keeps a list of CameraItem entries, one per camera slot of a MultiCameraBlock, in step with that
 * block. Setting MultiCameraBlock moves the PropertyChanged subscription from the old block to the
 * new one and rebuilds the list. Replacing the list clears Device on each old item and raises
 * PropertyChanged. While a block is attached, one specific block property change copies each
 * IncludeCamera flag into the item at the same index.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera {

    public class MultiCameraPropertiesViewModel :
    INotifyPropertyChanged {
        private MultiCameraBlock multiCameraBlock;

        private List<CameraItem> cameras;

        public MultiCameraBlock MultiCameraBlock {
            get => multiCameraBlock;
            set {
                // Unsubscribing before the swap stops the old block from pushing changes into this
                // view model.
                if (multiCameraBlock != null) {
                    ((NotifyObject)multiCameraBlock).PropertyChanged -=
                    new PropertyChangedEventHandler(OnMultiCameraBlockPropertyChanged);
                }
                multiCameraBlock = value;
                if (multiCameraBlock != null) {
                    ((NotifyObject)multiCameraBlock).PropertyChanged +=
                    new PropertyChangedEventHandler(OnMultiCameraBlockPropertyChanged);
                }
                UpdateCameras();
            }
        }

        private void OnMultiCameraBlockPropertyChanged(object sender,PropertyChangedEventArgs e) {
            if (e.PropertyName ==
            btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3212)) {
                // Other property names are ignored. The loop indexes IncludeCamera by item
                // position, so that list needs at least Cameras.Count entries.
                for (int index = 0;index < Cameras.Count; index++) {
                    Cameras[index].IsIncluded =
                    this.MultiCameraBlock.IncludeCamera[index];
                }
            }
        }

        private void UpdateCameras() {
            List<CameraItem> items = new List<CameraItem>();
            if (this.MultiCameraBlock != null) {
                // For example, a MaxNumberOfCameras of 4 creates items for indices 0 to 3, and a
                // null block yields an empty list.
                for (int index = 0;index < this.MultiCameraBlock.MaxNumberOfCameras;index++) {
                    items.Add(new CameraItem(this.MultiCameraBlock,index));
                }
            }
            Cameras = items;
        }

        public List<CameraItem> Cameras {
            get => cameras;
            set {
                // Old items have their Device cleared before the new list replaces them.
                if (cameras != null) {
                    foreach (CameraItem item in cameras) {
                        item.Device = null;
                    }
                }
                cameras = value;
                OnPropertyChanged(
                btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(3556));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler;
            // The handler is copied to a local so one removed after the null check cannot cause a
            // null invocation.
            handler = PropertyChanged;
            if (handler != null) {
                handler(this,
                new PropertyChangedEventArgs(propertyName));
            }
        }

        public MultiCameraPropertiesViewModel() {
            // Starting with an empty list keeps Cameras non-null until a block is assigned.
            cameras = new List<CameraItem>();
        }
    }
}
