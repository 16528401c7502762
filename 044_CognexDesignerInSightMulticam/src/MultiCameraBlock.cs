/*
 * Wraps up to four cameras in one acquisition block that publishes an image output pin per chosen
 * camera, with optional timestamp and ID pins beside each image pin. Each camera slot index (0 to
 * 3) is shared by a set of parallel arrays: the device reference, the attached camera, the image
 * properties, the include flag and the three pin kinds. Whenever the device service's collection
 * changes, and once after loading, PopulateDevices rebinds each slot to its device and
 * BuildProperties then rebuilds the include flags, the pins and the dynamic property list. Edits
 * made in the property grid come back through OnCustomPropertyValueChanged, which routes them to
 * the matching property setter or to SetIncluded, and those in turn refresh pins and read-only
 * states.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.InSight;
using Designer.CustomProperties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


#pragma warning disable 1591
namespace Cognex.Designer.InSight.Multicam
{
    using Resources = Cognex.Designer.InSight.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    using Cognex.Designer.InSight.Properties;

    /// <summary>
    /// Acquisition block whose per-camera state lives in fixed-size arrays indexed by camera slot.
    /// The slot for a device comes from the last character of its camera path. The dynamic property
    /// set shown to the user is rebuilt from scratch each time the device list changes.
    /// </summary>
    [TypeName("MultiCameraBlock")]
    [Description(typeof(Resources), "ProvidesForTheCoordinationOfAcquisitionsFromOneOr")]
    [DisplayName(typeof(Resources), "Acquire")]
    [FixedPinConfiguration()]
    [Category(typeof(Resources), "Cameras")]
    public class MultiCameraBlock : ConfigurableBlock, IAcquisitionBlock, IDynamicPropertyProvider, IGetDevice,
        INotifyProjectComponent, IProjectComponent, IScriptableObject, IApplicationComponent
    {
        // Data members
        public const int MaxNumCameras = 4;
        /// <summary>
        /// Source of the available devices; its CollectionChanged event drives PopulateDevices for
        /// as long as the block is not removed.
        /// </summary>
        private readonly DeviceService deviceService;
        /// <summary>
        /// One reference per camera slot, created in the constructor so every entry is non-null.
        /// Its Address is what gets saved and matched by path lookups, and Source is the device it
        /// points at, or null.
        /// </summary>
        private Reference<InSightDevice>[] deviceReferences;
        /// <summary>
        /// Camera attached to each slot, set only through AttachCamera so its StateChanged
        /// subscription stays paired with the stored value.
        /// </summary>
        private SolmetorInSight[] cameras = new SolmetorInSight[MaxNumCameras];
        /// <summary>
        /// Image properties per slot, created when a camera attaches and cleared to null when the
        /// slot is emptied.
        /// </summary>
        private InSightImageProperties[] imageProperties = new InSightImageProperties[MaxNumCameras];
        /// <summary>
        /// Which slots publish pins; saved through IncludeCamera and counted by NumberOfCameras.
        /// </summary>
        private bool[] includedCameras = new bool[MaxNumCameras];
        /// <summary>
        /// Output pins per slot. A null entry means that pin does not exist. RefreshPins creates
        /// and removes them so these arrays match the block's Outputs.
        /// </summary>
        private Pin[] imagePins = new Pin[MaxNumCameras];
        private Pin[] timestampPins = new Pin[MaxNumCameras];
        private Pin[] idPins = new Pin[MaxNumCameras];
        /// <summary>
        /// Dynamic properties keyed by property name, holding the same objects as customProperties.
        /// UpdateReadOnlyProperties and the rename handler read from it by name.
        /// </summary>
        private Hashtable propertyTable = new Hashtable();
        /// <summary>
        /// Array returned by GetProperties; it stays null until BuildProperties first runs.
        /// </summary>
        private ICustomProperty[] customProperties = null;
        /// <summary>
        /// Set at the end of CompleteLoading. Until then, the pin visibility setters only store
        /// their value and do not touch pins, because the device references have not been fixed up
        /// yet.
        /// </summary>
        private bool isLoaded = false;
        private SynchronizationMode synchronizationMode = SynchronizationMode.Synchronous;
        /// <summary>
        /// Value is kept as given. The property editor for it is set up with the range 0 to 10000.
        /// </summary>
        private int triggerWindow = TriggerWindowDefault;
        public const int TriggerWindowMin = 0;
        public const int TriggerWindowDefault = 100;
        public const int TriggerWindowMax = 10000;

        // Properties
        private Reference<InSightDevice> masterDeviceReference = new Reference<InSightDevice>(null);
        /// <summary>
        /// Like triggerWindow, this value is stored without clamping, and its editors use the range
        /// 0 to 10000.
        /// </summary>
        private int timeout = TimeoutDefault;
        public const int TimeoutMin = 0;
        public const int TimeoutDefault = 1000;
        public const int TimeoutMax = 10000;
        private bool showTimestampPins = false;
        private bool showIdPins = false;

        // Scripts
        private ScriptObjectCollection scripts = null;
        /// <summary>
        /// Arguments and return type taken from the definition passed to AttachScript for the one
        /// supported script point.
        /// </summary>
        private ArgumentDescriptor[] scriptArguments = null;
        private Type scriptReturnType;

        // Constructor
        public MultiCameraBlock(DeviceService deviceService)
        {
            // The service is stored so that Removed can later unsubscribe from the same
            // CollectionChanged event.
            this.deviceService = deviceService;

            // The trace scope ends when the using block disposes it, which is after the slots, the
            // event hookup and the scripts are set up.
            using (IDisposable trace = (IDisposable)TracePlugIn.Info.TraceFunction(GetString(192)))
            {

                // Create the reference array
                deviceReferences = new Reference<InSightDevice>[MaxNumCameras];

                // Initialize the references
                for (int index = 0; index < MaxNumCameras; index++)
                    deviceReferences[index] = new Reference<InSightDevice>(null);

                // Refresh the input/output pins when the container changes
                this.deviceService.CollectionChanged +=
                    new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDevicesChanged);

                // Going through the Scripts setter, not the field, is what subscribes
                // OnScriptsModified. After this, scripts is never null, because the setter swaps a
                // null value for a new collection.
                Scripts = new ScriptObjectCollection();
                Scripts.ScriptsEnabled = true;
            }
        }
       
        // Returns the selected device for the input image at "path"
        public string GetSelectedDevice(string path)
        {
            // Stays null when no image pin has that name, for example for a timestamp or ID pin
            // name or for an excluded camera.
            string selectedDevice = null;

            for (int index = 0; index < imagePins.Length; index++)
            {
                Pin pin = imagePins[index];
                if (pin != null)
                {
                    // Pins are matched by their current name, so the lookup follows renames done
                    // in OnDevicePropertyChanged. The result is the slot's saved address, not the
                    // pin's device name.
                    if (pin.Name.Equals(path))
                    {
                        selectedDevice = deviceReferences[index].Address;
                        break;
                    }
                }
            }

            return selectedDevice;
        }

        // Returns the camera connected to the input image at "path"
        public SolmetorInSight GetInSight(string path)
        {
            // Uses the same pin-name-to-slot search as GetSelectedDevice and then returns the
            // camera in that slot, which may be null when no camera is attached.
            SolmetorInSight camera = null;

            for (int index = 0; index < imagePins.Length; index++)
            {
                Pin pin = imagePins[index];
                if (pin != null) 
                {
                    if (pin.Name.Equals(path))
                    {
                        camera = GetInSight(index);
                        break;
                    }
                }
            }

            return camera;
        }

        // Returns the camera connected to a given device index
        public SolmetorInSight GetInSight(int index)
        {
            // The index is used as given; valid slots are 0 to MaxNumCameras - 1.
            return cameras[index];
        }

        public InSightDevice GetDevice(int index)
        {
            // Returns null when the slot has no reference or its reference points at no device.
            InSightDevice device = null;
            Reference<InSightDevice> reference = deviceReferences[index];

            if (reference != null)
                device = reference.Source;

            return device;
        }
        
        // Retrieves the included value for the input at "path"
        public bool GetIncluded(string path)
        {
            // Defaults to true when no slot's address equals the path. GetIncluded(int) does the
            // opposite and defaults to false for an index out of range.
            bool included = true;
            for (int index = 0; index < deviceReferences.Length; index++)
            {
                if (deviceReferences[index].Address == path)
                {
                    included = GetIncluded(index);
                    break;
                }
            }

            return included;
        }

        // Retrieves the included value for the input at "index"
        public bool GetIncluded(int index)
        {
            // Indices outside 0..3 report not included instead of throwing.
            bool included = false;
            if (index >= 0 && index < includedCameras.Length)
                included = includedCameras[index];

            return included;
        }

        // Sets the included value for the input at "index"
        public void SetIncluded(int index, bool isIncluded)
        {
            // Does nothing when the flag already has this value, so repeated property events do
            // not rebuild pins. Otherwise pins are refreshed before the read-only states are
            // recomputed and the change is announced.
            if (includedCameras[index] != isIncluded)
            {
                // Flip the values of this index
                includedCameras[index] = isIncluded;
                RefreshPins();
                UpdateReadOnlyProperties();
                OnPropertyChanged("IncludeCamera");
            }
        }

        // Updates the items in the name/value pair for dynamic property containment
        private void UpdateReadOnlyProperties()
        {
            // The synchronization settings only apply to more than one camera
            bool isReadOnly = NumberOfCameras < 2;
            (propertyTable["TriggerWindow"] as CustomProperty<int>).SetIsReadOnly(isReadOnly);
            (propertyTable["SynchronizationMode"] as CustomProperty<SynchronizationMode>).SetIsReadOnly(isReadOnly);
            (propertyTable["MasterDevice"] as MasterDeviceProperty).ReadOnly = isReadOnly;
        }

        /// <summary>
        /// Attaches a camera to a slot and gives it fresh image properties, or, given null, clears
        /// the slot's camera and image properties together.
        /// </summary>
        private void SetCamera(int index, Cognex.InSight.SolmetorInSight camera)
        {
            if (camera != null)
            {
                // If either step throws a network exception, the error is traced and the slot is
                // left with no camera attached.
                try
                {
                    AttachCamera(index, camera);
                    imageProperties[index] = (InSightImageProperties)InSightImageProperties.CreateImageProperties(false);
                }
                catch (Cognex.InSight.SolmetorNetworkException exception)
                {
                    TracePlugIn.Error.TraceException(exception);
                    AttachCamera(index, null);
                }
            }
            else
            {
                AttachCamera(index, null);
                imageProperties[index] = null;
            }
        }

        /// <summary>
        /// Replaces the slot's camera. The handler is removed from the old camera before the new
        /// one is stored, so a replaced camera no longer calls into this block.
        /// </summary>
        private void AttachCamera(int index, Cognex.InSight.SolmetorInSight camera)
        {
            using (IDisposable trace = TraceMethod("Set Camera " + index.ToString()))
            {
                if (cameras[index] != null)
                {
                    // Release the old event linkages
                    cameras[index].StateChanged -= new SolmetorStateChangedEventHandler(OnCameraStateChanged);
                }

                cameras[index] = camera;

                // Link the new event
                if (cameras[index] != null)
                {
                    cameras[index].StateChanged += new SolmetorStateChangedEventHandler(OnCameraStateChanged);
                }
            }
        }

        private void OnCameraStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
        }

        /// <summary>
        /// Builds the image pin name from the device's short name, or from the slot number when the
        /// slot has no device; for example, empty slot 1 gives "IN1 Image".
        /// </summary>
        private string GetImagePinName(int index)
        {
            string name = null;
            InSightDevice device = deviceReferences[index].Source;
            if (device != null)
            {
                name = FormatImagePinName(device.Handle.ShortName); 
            }
            else
            {
                name = FormatImagePinName(string.Format("IN{0}", index));
            }

            return name;
        }

        private string FormatImagePinName(string deviceName)
        {
            return string.Format("{0} Image", deviceName);
        }

        /// <summary>
        /// Same naming rule as the image pin with a " Timestamp" suffix; for example, empty slot 2
        /// gives "IN2 Timestamp".
        /// </summary>
        private string GetTimestampPinName(int index)
        {
            string name = null;
            InSightDevice device = deviceReferences[index].Source;
            if (device != null)
            {
                name = FormatTimestampPinName(device.Handle.ShortName);
            }
            else
            {
                name = FormatTimestampPinName(string.Format("IN{0}", index));
            }

            return name;
        }

        private string FormatTimestampPinName(string deviceName)
        {
            return string.Format("{0} Timestamp", deviceName);
        }

        /// <summary>
        /// Same naming rule with an " ID" suffix; for example, empty slot 0 gives "IN0 ID".
        /// </summary>
        private string GetIdPinName(int index)
        {
            string name = null;
            InSightDevice device = deviceReferences[index].Source;
            if (device != null)
            {
                name = FormatIdPinName(device.Handle.ShortName);
            }
            else
            {
                name = FormatIdPinName(string.Format("IN{0}", index));
            }

            return name;
        }

        private string FormatIdPinName(string deviceName)
        {
            return string.Format("{0} ID", deviceName);
        }

        /// <summary>
        /// Key of a slot's include property in propertyTable. OnDevicePropertyChanged uses it to
        /// find that property again; for example, slot 3 gives "Include3".
        /// </summary>
        private string GetIncludePropertyName(int index)
        {
            return string.Format("Include{0}", index);
        }

        /// <summary>
        /// Display label of a slot's include property. It uses the same " Image" suffix as the
        /// image pin, so the checkbox reads like the pin it controls.
        /// </summary>
        private string GetIncludeDisplayName(int index)
        {
            string name = null;
            if (deviceReferences[index].Source != null)
            {
                name = FormatIncludeDisplayName(deviceReferences[index].Source.Handle.ShortName);
            }
            else
            {
                name = FormatIncludeDisplayName(string.Format("IN{0}", index));
            }

            return name;
        }

        private string FormatIncludeDisplayName(string deviceName)
        {
            return string.Format("{0} Image", deviceName);
        }

        /// <summary>
        /// Syncs the output pins with the include flags and the show-pin settings, then renumbers
        /// all pins that remain.
        /// </summary>
        private void RefreshPins()
        {
            string imagePinName = null, timestampPinName = null, idPinName = null;

            using (IDisposable trace = TraceMethod(GetString(556)))
            {
                // Pin order follows slot order, and within a slot the order is image, then
                // timestamp, then ID. For example, with slots 0 and 2 included and only timestamps
                // shown, the order is slot 0 image 0, timestamp 1, then slot 2 image 2, timestamp
                // 3.
                int pinIndex = 0;
                for (int camera = 0; camera < MaxNumCameras; camera++)
                {
                    // These names are used only when a pin is created. Existing pins keep their
                    // current names, which OnDevicePropertyChanged updates.
                    imagePinName = GetImagePinName(camera);
                    timestampPinName = GetTimestampPinName(camera);
                    idPinName = GetIdPinName(camera);

                    if (includedCameras[camera])
                    {
                        // If the pin doesn't exist, create it
                        if (imagePins[camera] == null)
                        {
                            // Image pins carry an Image value. Timestamp and ID pins below are
                            // typed as double.
                            imagePins[camera] = (Pin)CreateOutputPin(imagePinName, typeof(Image));
                        }

                        // Reset the index order
                        imagePins[camera].Index = pinIndex++;

                        if (ShowTimestampPins)
                        {
                            // Create the time stamp output pin
                            if (timestampPins[camera] == null)
                            {
                                timestampPins[camera] = (Pin)CreateOutputPin(timestampPinName, typeof(double));
                            }

                            // Reset the index
                            timestampPins[camera].Index = pinIndex++;
                        }
                        else if (timestampPins[camera] != null)
                        {
                            // Delete timestamp output pin
                            Outputs.Remove(timestampPins[camera].Name);
                            timestampPins[camera] = null;
                        }

                        if (ShowIdPins)
                        {
                            // Create the id output pin
                            if (idPins[camera] == null)
                            {
                                idPins[camera] = (Pin)CreateOutputPin(idPinName, typeof(double));
                            }

                            // Reset the id order
                            idPins[camera].Index = pinIndex++;
                        }
                        else if (idPins[camera] != null)
                        {
                            // Delete the id output pin
                            Outputs.Remove(idPins[camera].Name);
                            idPins[camera] = null;
                        }
                    }
                    else
                    {
                        // Remove all the pins of a camera that is not included
                        if (imagePins[camera] != null)
                        {
                            // Removing a pin from Outputs by name and nulling the slot entry
                            // together keeps the array matching the block's real outputs.
                            Outputs.Remove(imagePins[camera].Name);
                            imagePins[camera] = null;
                        }

                        if (timestampPins[camera] != null)
                        {
                            Outputs.Remove(timestampPins[camera].Name);
                            timestampPins[camera] = null;
                        }

                        if (idPins[camera] != null)
                        {
                            Outputs.Remove(idPins[camera].Name);
                            idPins[camera] = null;
                        }
                    }
                }

                // Tells listeners the order has changed after every Index has been reassigned in
                // this pass.
                Outputs.NotifyPinOrderChanged();
            }
            // Raised on every refresh, even when no pin changed. It is raised after the trace
            // scope has closed.
            AcquisitionDevicesChanged?.Invoke(this, EventArgs.Empty);
        }

        // The acquisition devices are the included cameras' devices.
        public event EventHandler AcquisitionDevicesChanged;

        /// <summary>
        /// Lists device names only for slots that are both included and bound to a device. For
        /// example, flags [true,false,true,false] with no device in slot 2 yield only slot 0's
        /// name.
        /// </summary>
        public string[] AcquisitionDeviceNames => Enumerable.Range(0, MaxNumCameras)
            .Where(index => includedCameras[index] && deviceReferences[index].Source != null)
            .Select(index => deviceReferences[index].Source.Name).ToArray();

        // This function is called when the location has finished deserializing from persistent
        // storage on load; do any fixups of deserialized data here
        protected override void CompleteLoading()
        {
            // Base loading runs first so the saved addresses, include flags and pin settings are
            // in place before PopulateDevices rebinds the slots.
            using (IDisposable trace = TraceMethod(GetString(634)))
            {
                base.CompleteLoading();

                // Since available cameras is "SAVED" this logic will fix up the device refs to
                // match the last saved
                PopulateDevices();

                // Show that this block has been loaded from file
                isLoaded = true;
            }
        }

        // Populate the images array
        private void PopulateDevices()
        {
            // Rebinds each slot to the device whose camera path ends in that slot's digit, moves
            // the name-change subscription to it, attaches its camera, and then rebuilds pins and
            // properties.
            InSightDevice device;
            Reference<InSightDevice> reference;
            int index = 0;
            // Slots that no device maps to are not touched here and keep their current address.
            foreach (IProjectComponent component in deviceService.ChildComponents)
            {
                device = component as InSightDevice;
                if (device != null)
                {
                    reference = new Reference<InSightDevice>(null);
                    // The address uses the form "IS:" followed by the device name.
                    reference.Address = String.Concat("IS:", device.Name);
                    // The slot comes from the last character of the camera path. For example, a
                    // path ending in "2" gives slot 2, and one ending in "7" is skipped because it
                    // is outside 0..3. A last character that is not a digit makes TryParse set
                    // index to 0.
                    int.TryParse(device.CameraPath.Substring(device.CameraPath.Length - 1), out index);
                    if ((index < 0) || (index >= deviceReferences.Length))
                        continue;

                    // Stop listening to the device previously at this location
                    InSightDevice previous = deviceReferences[index].Source;
                    if (previous != null)
                    {
                        // The handler is removed from the slot's previous device before the
                        // address changes, so a device that has moved away no longer renames this
                        // slot's pins.
                        previous.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnDevicePropertyChanged);
                    }

                    deviceReferences[index].Address = reference.Address;

                    // Source is read again after the new address is set, so the subscription and
                    // camera follow whatever the slot now points at.
                    InSightDevice current = deviceReferences[index].Source;
                    if (current != null)
                    {
                        current.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnDevicePropertyChanged);
                        SetCamera(index, current.InSight);
                    }
                    else
                    {
                        SetCamera(index, null);
                    }
                }
            }

            // Runs once after every slot is updated, so included flags and pins are rebuilt from
            // the final set of references.
            BuildProperties(deviceReferences);
        }

        private void OnDevicesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any change to the device collection triggers a full rebind.
            PopulateDevices();
        }

        private void OnDevicePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only device renames are handled. The slot is found by comparing Source with the
            // sender, and only the first matching slot is updated.
            if (e.PropertyName == "Name")
            {
                InSightDevice device = sender as InSightDevice;
                if (device == null)
                    return;

                for (int index = 0; index < deviceReferences.Length; index++)
                {
                    if (deviceReferences[index].Source != device)
                        continue;

                    // Update the new name
                    ((CustomProperty<bool>)propertyTable[GetIncludePropertyName(index)]).SetDisplayName(FormatIncludeDisplayName(device.Name));

                    if (imagePins[index] != null)
                    {
                        // Pins are renamed in place using device.Name, so whatever is connected to
                        // them stays connected. Pin names created earlier came from the device's
                        // short name.
                        Outputs.Rename(imagePins[index].Name, FormatImagePinName(device.Name));
                    }

                    if (timestampPins[index] != null)
                    {
                        Outputs.Rename(timestampPins[index].Name, FormatTimestampPinName(device.Name));
                    }

                    if (idPins[index] != null)
                    {
                        Outputs.Rename(idPins[index].Name, FormatIdPinName(device.Name));
                    }

                    Outputs.NotifyPinOrderChanged();
                    return;
                }
            }
        }

        // Rebuilds the included cameras, the pins and the dynamic properties for the references
        private void BuildProperties(Reference<InSightDevice>[] references)
        {
            // Order matters here: include flags are fixed up first, then RefreshPins makes the
            // pins match them, and only then is the property list rebuilt from the updated flags.
            using (IDisposable trace = TraceMethod(GetString(724)))
            {
                bool[] included = new bool[references.Length];
                // Copies the saved flags into an array the size of the reference array. Extra
                // saved entries are dropped, and missing ones stay false.
                Array.Copy(IncludeCamera, included, Math.Min(IncludeCamera.Length, included.Length));

                Pin[] pins = new Pin[references.Length];
                // The pin arrays are reallocated at the reference count. Array.Copy takes
                // pins.Length entries, so the old arrays must be at least that long.
                Array.Copy(imagePins, pins, pins.Length);
                imagePins = pins;

                pins = new Pin[references.Length];
                Array.Copy(timestampPins, pins, pins.Length);
                timestampPins = pins;

                pins = new Pin[references.Length];
                Array.Copy(idPins, pins, pins.Length);
                idPins = pins;

                // If the user has chosen any camera, the choice is kept except for slots whose
                // device is gone. If nothing is chosen, the first connected slot is picked by
                // default. For example, flags all false with slots 1 and 3 connected include only
                // slot 1.
                if (included.Count(isIncluded => isIncluded) != 0)
                {
                    // Exclude the cameras whose device no longer exists
                    for (int index = 0; index < references.Length; index++)
                    {
                        Reference<InSightDevice> reference = references[index];
                        if ((reference != null) && (reference.Source == null))
                            included[index] = false;
                    }
                }
                else
                {
                    // Include the first connected camera
                    for (int index = 0; index < references.Length; index++)
                    {
                        Reference<InSightDevice> reference = references[index];
                        if ((reference != null) && reference.IsConnected)
                        {
                            included[index] = true;
                            break;
                        }
                    }
                }

                // The setter replaces the array without refreshing pins, so RefreshPins is called
                // explicitly right after.
                IncludeCamera = included;
                OnPropertyChanged("IncludeCamera");
                RefreshPins();

                List<ICustomProperty> properties = new List<ICustomProperty>();
                // The table is cleared and refilled, so properties from the previous build are no
                // longer found by name.
                propertyTable.Clear();

                // One include property per existing device
                for (int index = 0; index < MaxNumCameras; index++)
                {
                    Reference<InSightDevice> reference = references[index];
                    // Slots with no device get no include property, so only existing devices
                    // appear in the Include category.
                    if (reference.Source != null)
                    {
                        CustomProperty<bool> includeProperty = new CustomProperty<bool>();
                        includeProperty.SetOwner(this);
                        includeProperty.SetCategory(Resources.Include);
                        includeProperty.Name = GetIncludePropertyName(index);
                        includeProperty.SetDisplayName(GetIncludeDisplayName(index));
                        includeProperty.Description = Resources.EnableToUseTheCameraForAcquisitions;
                        includeProperty.SetEditorType("IncludeCamera");
                        // Reads the flags just set through IncludeCamera. The tag stores the slot
                        // so that OnCustomPropertyValueChanged can map an edit back to
                        // SetIncluded.
                        includeProperty.SetValue(includedCameras[index]);
                        includeProperty.SetTag(index);
                        // A device that is present but not connected is shown and cannot be
                        // toggled.
                        includeProperty.SetIsReadOnly(reference == null || !reference.IsConnected);
                        includeProperty.SetEditorArguments(new object[] { reference.Source });
                        properties.Add(includeProperty);
                    }
                }

                // Each fixed property is named the same as the case in
                // OnCustomPropertyValueChanged that writes it back to the block.
                properties.Add(new CustomProperty<bool>(this, Resources.General, "ShowIdPins", Resources.ShowIDPins,
                    Resources.EnableToPublishTheCameraIDAsAnOutputPin, null, ShowIdPins));
                properties.Add(new CustomProperty<bool>(this, Resources.General, "ShowTimestampPins", Resources.ShowTimestampPins,
                    Resources.EnableToPublishTheCamerasAcquisitionTimestampAsAn, null, ShowTimestampPins));
                properties.Add(new CustomProperty<int>(this, Resources.General, "Timeout", Resources.Timeoutms,
                    Resources.SpecifiesTheTimeThatTheAcquireBlockWillWaitFor, "int", new int[] { 0, 10000 }, Timeout));
                properties.Add(new CustomProperty<SynchronizationMode>(this, Resources.MultiCamera, "SynchronizationMode", Resources.SynchronizationMode,
                    Resources.DefinesCameraImageAcquisitionSynchronizationWhen, null, 100, this.SynchronizationMode));
                properties.Add(new CustomProperty<int>(this, Resources.MultiCamera, "TriggerWindow", Resources.TriggerWindowms,
                    Resources.TheTimePeriodInWhichAllCamerasMustBeTriggeredForA, "int", 200, new int[] { 0, 10000 }, TriggerWindow));
                properties.Add(new MasterDeviceProperty(this, Resources.MultiCamera, "MasterDevice", Resources.MasterDevice,
                    Resources.DefinesACameraAsMasterWhenTriggeredTheMaster, 300, this, MasterDevice));

                // Every property, including the include checkboxes, reports value changes to the
                // same handler and is indexed by name for lookup.
                customProperties = properties.ToArray();
                foreach (ICustomProperty property in customProperties)
                {
                    property.ValueChanged += new EventHandler(OnCustomPropertyValueChanged);
                    propertyTable.Add(property.Name, property);
                }

                // Needs the TriggerWindow, SynchronizationMode and MasterDevice entries that were
                // just added to propertyTable.
                UpdateReadOnlyProperties();
                OnPropertyChanged(GetString(888));
            }
        }

        #region Public Properties
        /// <summary>
        /// Saved include flags per slot. Setting this only replaces the array; pins follow on the
        /// next RefreshPins.
        /// </summary>
        [SavedAttribute()]
        public bool[] IncludeCamera
        {
            get
            {
                return includedCameras;
            }
            set
            {
                includedCameras = value;
            }
        }
        public int MaxNumberOfCameras
        {
            get
            {
                return MaxNumCameras;
            }
        }
        /// <summary>
        /// Counts included slots whether or not a device is bound. A count below 2 makes the
        /// synchronization settings read-only.
        /// </summary>
        public int NumberOfCameras
        {
            get
            {
                int count = 0;
                for (int index = 0; index < MaxNumCameras; index++)
                {
                    if (includedCameras[index])
                        count++;
                }
                return count;
            }
        }

        [Category(typeof(Resources), "MultiCamera")]
        [DisplayName(typeof(Resources), "SynchronizationMode")]
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [Saved()]
        public SynchronizationMode SynchronizationMode
        {
            get
            {
                return synchronizationMode;
            }

            set
            {
                // Change notification fires only for a real change, which also keeps an echo from
                // the matching dynamic property from repeating itself.
                if (synchronizationMode != value)
                {
                    synchronizationMode = value;
                    OnPropertyChanged("SynchronizationMode");
                }
            }
        }
        [Category(typeof(Resources), "MultiCamera")]
        [DisplayName(typeof(Resources), "TriggerWindow")]
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [TypeEditor("int", new object[] {0,10000})]
        [Saved()]
        public int TriggerWindow
        {
            get
            {
                return triggerWindow;
            }

            set
            {
                if (triggerWindow != value)
                {
                    triggerWindow = value;
                    OnPropertyChanged("TriggerWindow");
                }
            }
        }
      
        [Category(typeof(Resources), "MultiCamera")]
        [DisplayName(typeof(Resources), "MasterDevice")]
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [TypeEditor("componentpicker", new object[] { typeof(InSightDevice) })]
        [Saved()]
        public string MasterDevice
        {
            get
            {
                return masterDeviceReference.Address;
            }

            set
            {
                // The address is stored in the block's own reference, separate from the slot
                // references, and notification fires even when the value is unchanged.
                masterDeviceReference.Address = value;
                OnPropertyChanged("MasterDevice");
            }
        }
        [Category(typeof(Resources), "General")]
        [DisplayName(typeof(Resources), "Timeout")]
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [TypeEditor("int", new object[] { 0, 10000 })]
        [Saved()]
        public int Timeout
        {
            get
            {
                return timeout;
            }

            set
            {
                // Stored without clamping; only the editors carry the 0 to 10000 range.
                if (timeout != value)
                {
                    timeout = value;
                    OnPropertyChanged("Timeout");
                }

            }
        }

        [Category(typeof(Resources), "General")]
        [DisplayName(typeof(Resources), "ShowTimestampPins")]
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [Saved()]
        public bool ShowTimestampPins
        {
            get
            {
                return showTimestampPins;
            }
            set
            {
                // Pins are rebuilt right away only after loading. During deserialization the value
                // is just stored, and BuildProperties applies it once CompleteLoading runs.
                if (showTimestampPins != value)
                {
                    showTimestampPins = value;


                    // Refresh the pins if the block has finished loading.
                    if (isLoaded == true)
                    {
                        RefreshPins();
                    }
                    OnPropertyChanged("ShowTimestampPins");
                }
            }
        }

        [Category(typeof(Resources), "General")]
        [DisplayName(typeof(Resources), "ShowIDPins")]
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [Saved()]
        public bool ShowIdPins
        {
            get
            {
                return showIdPins;
            }

            set
            {
                if (showIdPins != value)
                {
                    // Same load-time rule as ShowTimestampPins: the pins are refreshed only once
                    // isLoaded is true.
                    showIdPins = value;

                    // Refresh the pins if the block has finished loading.
                    if (isLoaded == true)
                    {
                        RefreshPins();
                    }
                    OnPropertyChanged("ShowIdPins");
                }
            }
        }
        #endregion

        #region Internal Properties
        // Used for saving
        [Saved()]
        public string[] Devices
        {
            // Saves one address per slot, in slot order, including slots whose address is empty.
            get
            {
                // Create the return value
                string[] addresses = new string[deviceReferences.Length];

                // Get all the addresses
                for (int index = 0; index < deviceReferences.Length; index++)
                    addresses[index] = deviceReferences[index].Address;

                return addresses;
            }
            set
            {
                // This Saved Property should only be loaded.
                for (int index = 0; index < deviceReferences.Length; index++)
                {
                    // Fills the slots in order from the saved list. For example, two saved
                    // addresses set slots 0 and 1, and slots 2 and 3 are set to an empty string.
                    // Entries beyond four are ignored.
                    if (index >= value.Length)
                    {
                        // Ensure all items are set to an empty string if the value
                        // fell short of the expected count
                        deviceReferences[index].Address = string.Empty;
                        continue;
                    }

                    deviceReferences[index].Address = value[index];
                }
            }
        }
        #endregion

        #region Run-time Execution Methods
        // The run-time execution method which the GUI uses to run the block
        protected override void ExecuteSequence()
        {
            throw new NotImplementedException(
                "This block is not designed to do anything at Run Time. Code may be added here.");
        }
        #endregion

        #region IAcquire Members
        // The string that will be supplied to IAcquire.Run
        public string ActionName
        {
            get
            {
                // Run action name, taken from the resource table.
                return Resources.RunSheet;
            }
        }

        // Accessor for the image properties
        [SavedAttribute()]
        public InSightImageProperties[] ImageProperties
        {
            get
            {
                return imageProperties;
            }

            set
            {
                imageProperties = value;
            }
        }
        #endregion

        #region IDynamicPropertyProvider Members
        /// <summary>
        /// Lookups go through propertyTable, so they find only properties created by the latest
        /// BuildProperties.
        /// </summary>
        bool IDynamicPropertyProvider.ContainsProperty(string propertyName)
        {
            return propertyTable.Contains(propertyName);
        }

        ICustomProperty[] IDynamicPropertyProvider.GetProperties()
        {
            return customProperties;
        }

        ICustomProperty IDynamicPropertyProvider.GetProperty(string propertyName)
        {
            // An unknown name returns null, because the table lookup gives null and the cast uses
            // as.
            return propertyTable[propertyName] as ICustomProperty;
        }

        private void OnCustomPropertyValueChanged(object sender, EventArgs e)
        {
            using (IDisposable trace = TraceMethod(GetString(992)))
            {
                // Routes a property grid edit to the matching block setter, whose own change check
                // and pin refresh then apply.
                ICustomProperty property = sender as ICustomProperty;
                if (property == null)
                    return;

                string name = property.Name;
                if (name == "MasterDevice")
                {
                    MasterDevice = (string)property.Value;
                }
                else if (name == "SynchronizationMode")
                {
                    this.SynchronizationMode = (SynchronizationMode)property.Value;
                }
                else if (name == "TriggerWindow")
                {
                    this.TriggerWindow = (int)property.Value;
                }
                else if (name == "Timeout")
                {
                    this.Timeout = (int)property.Value;
                }
                else if (name == "ShowIdPins")
                {
                    ShowIdPins = (bool)property.Value;
                }
                else if (name == "ShowTimestampPins")
                {
                    ShowTimestampPins = (bool)property.Value;
                }
                else
                {
                    // Anything unmatched that is a bool property is treated as an include
                    // checkbox. The show-pin properties are also bool properties, which is why
                    // they are matched by name above this branch.
                    CustomProperty<bool> includeProperty = property as CustomProperty<bool>;
                    if (includeProperty != null)
                    {
                        // The tag holds the slot index set in BuildProperties.
                        int index = (int)includeProperty.GetTag();
                        SetIncluded(index, includeProperty.GetValue());
                    }
                }
            }
        }
        #endregion

        #region IGetDevice Members
        string IGetDevice.GetDevice(string pinName)
        {
            // Maps a pin name to the address of the device in its slot, or null if no image pin
            // has that name.
            return GetSelectedDevice(pinName);
        }
        #endregion

        #region IScriptableObject Members

        /// <summary>
        /// Holds the block's scripts and forwards their modification events as this block's
        /// ScriptsModified.
        /// </summary>
        protected ScriptObjectCollection Scripts
        {
            get
            {
                return scripts;
            }

            set
            {
                if (scripts != value)
                {
                    // The handler is moved from the old collection to the new one, so only the
                    // current collection raises ScriptsModified.
                    if (scripts != null)
                        scripts.ScriptsModified -= new EventHandler<ScriptReferenceModifiedEventArgs>(OnScriptsModified);

                    scripts = (value == null) ? new ScriptObjectCollection() : value;
                    scripts.ScriptsModified += new EventHandler<ScriptReferenceModifiedEventArgs>(OnScriptsModified);
                    scripts.ScriptsEnabled = true;
                }
            }
        }

        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // The event is copied to a local before the null check and the call.
            EventHandler<ScriptReferenceModifiedEventArgs> handler = ScriptsModified;
            if (handler != null)
                handler(this, e);
        }

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            // Only the BeforeRunningAcquisition point is accepted; attaching under any other name
            // has no effect.
            if (string.Compare(scriptName, "BeforeRunningAcquisition") == 0)
            {
                if (scriptDefinition != null)
                {
                    // The arguments and return type are kept only when a definition is supplied;
                    // otherwise the previous values stay.
                    scriptArguments = scriptDefinition.Arguments;
                    scriptReturnType = scriptDefinition.ReturnType;
                }

                Scripts.AttachScript(scriptName, script, scriptDefinition);
            }
        }
        /// <summary>
        /// Passed straight to the collection, with no check on the script name.
        /// </summary>
        public void DetachScript(string scriptName)
        {
            Scripts.DetachScript(scriptName);
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return Scripts.GetDefinition(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return Scripts.GetScript(scriptName);
        }

        /// <summary>
        /// Sets the owner handle on the collection right before each run, then runs the named
        /// script with the given arguments.
        /// </summary>
        public object RunScript(string scriptName, params object[] args)
        {
            if (Scripts != null)
            {
                // Update the script object owner handle before running
                Scripts.ScriptOwnerHandle = ((ApplicationComponent)this).Handle;
            }

            return Scripts.RunScriptUnsafe(scriptName, args);
        }

        /// <summary>
        /// Builds a new array on each read. Its single point takes a string message and an int
        /// severity and returns nothing.
        /// </summary>
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                ScriptablePoint errorPoint = new ScriptablePoint("BeforeRunningAcquisition", GetString(1084),
                    Resources.ScriptCalledWhenAnAcquisitionErrorOccurs,
                    new ArgumentDescriptor[] { 
                        new ArgumentDescriptor("message", typeof(string)),
                        new ArgumentDescriptor("severity", typeof(int)) }, typeof(void), false);

                // Point 0 - Called when an acquisition error occurs
                return new ScriptablePoint[]{errorPoint};
            }
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;
        #endregion

        #region Helper Methods
        // The name that will be passed to the trace is this name plus the method suffix
        private string TraceName
        {
            // Falls back to the type name when the block has no name, so trace entries always have
            // a prefix.
            get
            {
                return !string.IsNullOrEmpty(this.Name) ? this.Name : "MultiCameraBlock";
            }
        }

        private IDisposable TraceMethod(string methodHasBeenCalled)
        {
            // The returned scope is meant for a using block; the trace for that call ends when it
            // is disposed.
            return (IDisposable)TracePlugIn.Info.TraceFunction(TraceName + methodHasBeenCalled);
        }

        // Retrieves a string from the program's string table
        private static string GetString(int id)
        {
            // Looks up a string by its numeric id from the program's string table.
            return SecureResourceLoader.DecryptString(id);
        }
        #endregion

        #region Lifetime Management on the Mesh
        public void Adding()
        {
        }
        public void Added()
        {
        }
        public void Removing()
        {
        }
        /// <summary>
        /// Undoes everything the block subscribed to: the device service event, each camera's
        /// StateChanged handler (through SetCamera with null, which also clears the image
        /// properties) and each bound device's name-change handler.
        /// </summary>
        public void Removed()
        {
            using (IDisposable trace = TraceMethod(GetString(1186)))
            {
                deviceService.CollectionChanged -=
                    new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDevicesChanged);

                // Release all the cameras
                for (int index = 0; index < cameras.Length; index++)
                    SetCamera(index, null);

                InSightDevice device;
                for (int index = 0; index < deviceReferences.Length; index++)
                {
                    // Devices are read through the slot references, so only devices currently
                    // bound to a slot are unsubscribed.
                    device = deviceReferences[index].Source;
                    if (device != null)
                        device.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnDevicePropertyChanged);
                }
            }


        }
        #endregion
    }
}
#pragma warning restore 1591
