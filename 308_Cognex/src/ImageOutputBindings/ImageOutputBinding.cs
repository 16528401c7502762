using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Core.ObjectModel;
using NLog;
using Cognex.Designer.Imaging;

namespace ImageOutputBindings
{
    /// <summary>
    /// Object used internally to manage imaging device output.
    /// </summary>
    internal class ImageOutputBinding : IDisposable
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageOutputBinding"/> class.
        /// </summary>
        /// 
        /// <param name="source">
        /// The <see cref="ImageDeviceCore"/> that owns this instance.
        /// </param>
        /// 
        /// <param name="name">
        /// The <see cref="string"/> name of component output shown in the Device 
        /// Component Editor.
        /// </param>
        /// 
        /// <param name="category">
        /// The <see cref="string"/> name of the output Category shown in the 
        /// Device Component Editor.
        /// </param>
        /// 
        /// <param name="type">The <see cref="Type"/> of this output.</param>
        /// 
        /// <param name="outputType">
        /// The <see cref="OutputType"/> of this output.
        /// </param>
        public ImageOutputBinding(ImageDeviceCore source, string name, string category, Type type, OutputType outputType)
        {
            this.source = source;
            this.name = name;
            this.category = category;
            this.outputType = outputType;
            this.type = type;

            // Pin and Tag are tested as separate flags, so an output type carrying both creates
            // both a pin and a tag, and one carrying neither leaves both null.
            if ((this.outputType & OutputType.Pin) != 0)
                CreatePin();

            if ((this.outputType & OutputType.Tag) != 0)
                CreateTag();
        }

        #endregion // Constructor

        #region Methods

        /// <summary>
        /// Registers the output tag with the host and adds it to the tag 
        /// manager.
        /// </summary>
        public void RegisterTag()
        {
            // Returns without effect when no tag exists, so callers may call this for any binding
            // whatever its output type.
            if (tag == null)
                return;

            // Registration with the host comes before adding to the tag manager; keep this order
            // when changing how tags are published.
            Host.Register.RegisterComponent(tag, category, source);
            Host.Tags.AddTag(tag);
        }

        /// <summary>
        /// Enables the imaging device to set the image output.
        /// </summary>
        /// 
        /// <param name="value">The image to be output.</param>
        public void SetOutputValue(object value)
        {
            // Each target is set only if it exists, so a value goes to whichever of the pin and
            // the tag this binding created.
            if (pin != null)
                pin.Value = value;
            if (tag != null)
                tag.UpdateValue(value);
        }

        #region IDisposable

        /// <summary>
        /// Disposes resources associated with this <see cref="ImageOutputBinding"/> 
        /// instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because the pin and tag have already been removed at
            // this point.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes resources associated with this <see cref="ImageOutputBinding"/> 
        /// instance.
        /// </summary>
        /// 
        /// <param name="disposing">
        /// Specifies whether managed resources should be disposed.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing once disposed, so pins and tags are removed at most once.
            if (!disposed)
            {
                // Removal goes through the owning device and the host, so it runs only on an
                // explicit Dispose and not from a finalizer.
                if (disposing)
                {
                    RemovePin();
                    RemoveTag();
                }

                disposed = true;
                // The owner reference is cleared only after removal has run, since removing the
                // pin still reads the device's output pins.
                source = null;
            }
        }

        #endregion // IDisposable

        #region Private Methods

        /// <summary>
        /// Creates the <see cref="Pin"/> for this 
        /// <see cref="ImageOutputBinding"/> instance and adds it to the output 
        /// pins of the owning device.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreatePin()
        {
            // The new pin's index is the count of output pins before it is added, so it lands one
            // past the last existing pin; with three pins already present it gets index 3.
            int index = source.OutputPins.Count;
            pin = new Pin(name, type, null);
            pin.IsInput = false;
            pin.Index = index;
            source.OutputPins.Add(name, pin);
        }

        /// <summary>
        /// Creates the <see cref="ManagedTag"/> for this 
        /// <see cref="ImageOutputBinding"/> instance and registers it when the 
        /// owning device already has a handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateTag()
        {
            tag = new ManagedTag(source, type, true);

            // A tag made before the device has a handle is not registered here; RegisterTag must
            // be called later, or the tag never reaches the host or the tag manager.
            if (source.Handle != null)
                RegisterTag();
        }

        /// <summary>
        /// Removes the output pin of this <see cref="ImageOutputBinding"/> from 
        /// its associated device.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemovePin()
        {
            if (this.pin != null)
            {
                // The pin is removed by name, so whichever pin is stored under this name in the
                // device's output pins is the one removed.
                source.OutputPins.Remove(name);
            }
        }

        /// <summary>
        /// Removes the output tag of this <see cref="ImageOutputBinding"/> from 
        /// the tag manager and deletes it from the add-ins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveTag()
        {
            if (tag != null)
            {
                var tagManager = Host.Tags;

                // The tag leaves the tag manager by its handle before it is deleted from the
                // add-ins.
                tagManager.RemoveTag(tag.Handle);
                Host.Addins.DeleteComponent(tag);
            }
        }

        #endregion // Private Methods

        #endregion // Methods

        #region Fields

        /// <summary>
        /// The <see cref="Type"/> of this output.
        /// </summary>
        private readonly Type type;

        /// <summary>
        /// The <see cref="string"/> name for this output as it appears in the
        /// editor grid.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// The <see cref="OutputType"/> of this output.
        /// </summary>
        private readonly OutputType outputType;

        /// <summary>
        /// The <see cref="string"/> name of the category of this output as 
        /// it appears in the editor grid.
        /// </summary>
        private readonly string category;

        /// <summary>
        /// The <see cref="ImageDeviceCore"/> that owns this 
        /// <see cref="ImageOutputBinding"/> instance.
        /// </summary>
        private ImageDeviceCore source;

        /// <summary>
        /// A <see cref="bool"/> indicating whether this instance has been 
        /// disposed.
        /// </summary>
        private Boolean disposed;

        /// <summary>
        /// The sequence pin that serves as the output.
        /// </summary>
        private Pin pin;

        /// <summary>
        /// The tag that serves as the output.
        /// </summary>
        private ManagedTag tag;

        #endregion // Fields
    }
}
