using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Imaging;
using Cognex.VisionPro;
using Cognex.Designer.VisionPro;

namespace Cognex.Designer.ExampleBlocks
{
    /// <summary>
    /// Example ConfigurableBlock that associates with another Component
    /// </summary>
    [DisplayName("Camera Configurator"), Description("This block is a sample plug-in that demonstrates how to select and configure a Component (camera device) and work with it")]
    [Category("Samples.Plugins.Example Blocks"), FixedPinConfiguration, TypeName("ComponentSelectorBlock")]
    public class ComponentSelectorBlock : ConfigurableBlock
    {
        /// <summary>
        /// Constructs the block, creates the Inputs, Outputs, and references
        /// </summary>
        /// <param name="register">Reference to the device management subsystem</param>
        public ComponentSelectorBlock(IRegister register)
        {
            // The register is kept so that each later change of Subject can look up the camera
            // component by name.
            _register = register;

            _inputExposure = CreateInputPin<double>("Exposure");

            _outputImage     = CreateOutputPin<ICogImage>("Image"); 
            _outputImageInfo = CreateOutputPin<string>("ImageInfo");
        }

        /// <summary>
        /// Sets and gets the Exposure to set on the camera
        /// </summary>
        [Published]
        [Saved]
        public double Exposure 
        { 
            get => _exposure; 
            set
            {
                // The exact-equality check skips OnPropertyChanged when ExecuteSequence writes
                // back the same exposure on every run, so listeners are notified only on a real
                // change.
                if (value == _exposure)
                    return;

                _exposure = value;
                OnPropertyChanged("Exposure"); 
            }
        }

        /// <summary>
        /// Sets and gets the Subject to operate on (the camera)
        /// </summary>
        [DisplayName("Image Device")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.Primary)]
        [TypeEditor("componentpicker", new object[] {typeof(VisionProCamera)})]
        [Saved]
        public string Subject 
        {  
            get => _subject;
            set 
            { 
                // if the value is the same, just return
                if (object.Equals(value, _subject))
                    return;

                // _subject is assigned inside UpdateFromSubject only when the lookup finds a
                // VisionProCamera, so an unknown or wrongly typed name leaves the previous camera
                // and subject in place.
                UpdateFromSubject(value); 
            }
        }

        /// <summary>
        /// Execute the block.  
        /// </summary>
        protected override void ExecuteSequence()
        {
            // update all dynamic properties from the Inputs
            UpdatePropertiesFromInputPins();

            // make sure we've already connected to a camera
            // async event handling could also be put here for asynch acquisition
            if ( _camera != null)
            {
                // The exposure is pushed before Acquire so that the image is taken with the value
                // just read from the input pin.
                _camera.Exposure = Exposure;
                _camera.Acquire();
                // The pin names "Image" and "Timestamp" must match the camera's output pins,
                // otherwise the indexer lookup fails at run time.
                _outputImage.Value     = (ICogImage) _camera.OutputPins["Image"].Value;
                // With a timestamp of T and an exposure of 2.5, the info text reads "T, 2.5".
                _outputImageInfo.Value = $"{_camera.OutputPins["Timestamp"].Value}, {Exposure}";
            }
        }

        /// <summary>
        /// Update all local properties from their input pins
        /// </summary>
        private void UpdatePropertiesFromInputPins()
        {
            // The input pin always overrides any Exposure value set in the designer, because the
            // pin is read on every execution.
            Exposure = _inputExposure.Value;
        }

        /// <summary>
        /// Update from the block from the subject
        /// </summary>
        /// <param name="subject">Subject to update from</param>
        private void UpdateFromSubject(string subject)
        {
            // The result of TryGetComponent is ignored, and a failed lookup leaves component null,
            // which fails the type test below.
            IApplicationComponent component = null;

            // find the application component by subject
            _register.TryGetComponent(subject, out component);

            // determine if the subject is the correct type, and if so cast it to a variable
            if ( component is VisionProCamera typedComponent )
            {
                // unsubscribe from events on the previous subject
                if (_camera != null)
                {
                    // The handler is detached before the camera is replaced so that the old camera
                    // no longer calls into this block.
                    _camera.Triggered -= SubjectTriggered;
                }

                // assign the the local member and update
                _camera = typedComponent;

                // attach to the triggered event in order to process the input and output
                _camera.Triggered += SubjectTriggered;

                // push the new exposure value
                _camera.Exposure = Exposure;

                _subject = subject;
            }
        }

        /// <summary>
        /// Handle when the camera is triggered
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event arguments</param>
        private void SubjectTriggered(object sender, TriggeredEventArgs e)
        {
            // Events are told apart by their name string, so these literals must match what the
            // camera raises.
            if (e.Event.EventName == "ImageAcquired")
            {
            }
            else if (e.Event.EventName == "Overrun")
            {
            }
        }

        private VisionProCamera _camera;
        private double _exposure;
        private readonly GenericPin<double> _inputExposure;
        private readonly GenericPin<ICogImage> _outputImage;
        private readonly GenericPin<string> _outputImageInfo;
        private IRegister _register;
        private string _subject;
    }
}
