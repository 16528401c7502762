/*
 * Acquires an image from a camera chosen by name at design time, using an exposure taken from an
 * input pin on each run. Setting Subject looks the name up in the register. Only a VisionProCamera
 * match is accepted: the trigger handler moves from the old camera to the new one, and the block's
 * current exposure is pushed to it. ExecuteSequence reads the exposure pin, applies it to the
 * camera, acquires, and copies the camera's image and a timestamp-and-exposure string to the
 * outputs. While no camera is bound, a run leaves both outputs untouched.
 */
using System;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.VisionPro;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro;

namespace Cognex.Designer.ExampleBlocks
{
	[DisplayName("Camera Configurator")]
	[Description("This block is a sample plug-in that demonstrates how to select and configure a Component (camera device) and work with it")]
	[Category("Samples.Plugins.Example Blocks")]
	[FixedPinConfiguration]
	[TypeName("ComponentSelectorBlock")]
	public class ComponentSelectorBlock : ConfigurableBlock
	{
		private double _exposure;

		private readonly GenericPin<double> _inputExposure;

		private readonly GenericPin<ICogImage> _outputImage;

		private readonly GenericPin<string> _outputImageInfo;

		private IRegister _register;

		/// <summary>
		/// Updated only after a successful VisionProCamera lookup, so a name that fails to resolve
		/// leaves the previous subject and camera in place.
		/// </summary>
		private string _subject;

		private VisionProCamera _camera;

		public ComponentSelectorBlock(IRegister register)
		{
			_register = register;
			_inputExposure = CreateInputPin<double>("Exposure");
			_outputImage = CreateOutputPin<ICogImage>("Image");
			_outputImageInfo = CreateOutputPin<string>("ImageInfo");
		}

		[Published]
		[Saved]
		public double Exposure
		{
			get
			{
				return _exposure;
			}
			set
			{
				// The notification is raised only on a real change, so copying the same pin value
				// every run stays quiet.
				if (value != _exposure)
				{
					_exposure = value;
					OnPropertyChanged("Exposure");
				}
			}
		}

		[DisplayName("Image Device")]
		[Category("Common")]
		[BlockProperty(ConfigurationOption.DesignTime | ConfigurationOption.FixedPin, ConfigurationOption.DesignTime)]
		[TypeEditor("componentpicker", new object[] { typeof(VisionProCamera) })]
		[Saved]
		public string Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				// Because _subject is not updated when the lookup fails, setting the same unknown
				// name again retries the lookup.
				if (!object.Equals(value, _subject))
				{
					UpdateFromSubject(value);
				}
			}
		}

		protected override void ExecuteSequence()
		{
			UpdatePropertiesFromInputPins();
			if (_camera != null)
			{
				// Exposure is set before Acquire so that the image is taken with this run's pin
				// value.
				_camera.Exposure = Exposure;
				_camera.Acquire();
				_outputImage.Value = (ICogImage)_camera.OutputPins["Image"].Value;
				// Joins the camera's Timestamp output and the exposure with a comma; for example,
				// exposure 2.5 gives "<timestamp>, 2.5".
				_outputImageInfo.Value = $"{_camera.OutputPins["Timestamp"].Value}, {Exposure}";
			}
		}

		private void UpdatePropertiesFromInputPins()
		{
			Exposure = _inputExposure.Value;
		}

		private void UpdateFromSubject(string subject)
		{
            IApplicationComponent component = null;
			_register.TryGetComponent(subject, out component);
			if (component != null && component is VisionProCamera)
			{
				VisionProCamera visionProCamera = (VisionProCamera)component;
				// Detaching from the previous camera stops its triggers from reaching this block,
				// and keeps the handler from being attached twice if the same camera is chosen
				// again.
				if (_camera != null)
				{
					((GateDevice)_camera).Triggered -= new EventHandler<TriggeredEventArgs>(SubjectTriggered);
				}
				_camera = visionProCamera;
				((GateDevice)_camera).Triggered += new EventHandler<TriggeredEventArgs>(SubjectTriggered);
				// Pushes the stored exposure at once, so a newly bound camera matches the block
				// before its first run.
				_camera.Exposure = Exposure;
				_subject = subject;
			}
		}

		private void SubjectTriggered(object sender, TriggeredEventArgs e)
		{
			if (e.Event.EventName != "ImageAcquired")
			{
				_ = e.Event.EventName == "Overrun";
			}
		}
	}
}
