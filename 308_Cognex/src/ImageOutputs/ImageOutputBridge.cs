/*
 * Links one output of an image device to two sinks: an output pin in the device's OutputPins
 * collection and a managed tag held by the host's tag manager. CreatePin and CreateTag build
 * these. CreateTag registers the tag at once only if the device already has a handle; otherwise
 * RegisterTag must be called later. SetOutputValue pushes each value to whichever sinks exist, and
 * Dispose removes both before dropping the device reference.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Sequences;

namespace ImageOutputs
{
	internal class ImageOutputBridge : IDisposable
	{
		private readonly IComponentFactory componentFactory;

		private readonly string pinName;

		private readonly Cognex.Designer.Imaging.OutputType outputType;

		private readonly string tagName;

		private Cognex.Designer.Imaging.ImageDeviceCore device;

		private bool disposed;

		private Pin pin;

		private ManagedTag tag;

		private readonly System.Type pinType;

		public void Dispose()
		{
			Dispose(true);
			ImageOutputBridge.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposed flag makes repeat calls do nothing. Pin and tag cleanup runs only when
		/// disposing is true, but the device reference is cleared in both cases.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposed)
			{
				return;
			}
			if (disposing)
			{
				RemoveOutputPin();
				DeleteTag();
			}
			device = null;
			disposed = true;
		}

		public Type GetPinType()
		{
			return pinType;
		}

		/// <summary>
		/// Does nothing until a tag exists. It registers the tag as a component named tagName under
		/// the device, then adds it to the tag manager with default creation options.
		/// </summary>
		public void RegisterTag()
		{
			if (tag == null)
			{
				return;
			}
			Host.Register.RegisterComponent(tag, tagName, device);
			ImageOutputBridge.AddTag2(ImageOutputBridge.GetTagManager(), tag, default(TagCreationOption));
		}

		/// <summary>
		/// The pin and tag are updated independently, so a value still reaches the tag when no pin
		/// was created, and the reverse.
		/// </summary>
		public void SetOutputValue(object value)
		{
			if (pin != null)
			{
				pin.Value = value;
			}
			ManagedTag managedTag = tag;
			if (managedTag != null)
			{
				ImageOutputBridge.UpdateTagValue(managedTag, value);
			}
		}

		private void CreatePin()
		{
			// The new pin's Index is the count before it is added, so with three existing output
			// pins it gets index 3.
			int num = ImageOutputBridge.GetPinCount(device.OutputPins);
			pin = new Pin(pinName, GetPinType(), null)
			{
				IsInput = false,
				Index = num
			};
			device.OutputPins.Add(pinName, pin);
		}

		private void CreateTag()
		{
			tag = new ManagedTag(device, GetPinType(), true);
			if (device.Handle != null)
			{
				RegisterTag();
			}
		}

		private void RemoveOutputPin()
		{
			if (pin == null)
			{
				return;
			}
			ImageOutputBridge.RemovePin(ImageOutputBridge.GetOutputPins(device), pinName);
		}

		private void DeleteTag()
		{
			// The tag is removed from the tag manager by its handle before the factory deletes the
			// component.
			if (tag != null)
			{
				((ITagManager)ImageOutputBridge.GetTagManager()).RemoveTag(((ApplicationComponent)tag).Handle);
				componentFactory.DeleteComponent((IApplicationComponent)tag);
			}
		}

		internal static void SuppressFinalize(object obj)
		{
			GC.SuppressFinalize(obj);
		}

		internal static object GetTagManager()
		{
			return Host.Tags;
		}

		internal static void AddTag2(object tagManager, object newTag, TagCreationOption option)
		{
			((ITagManager)tagManager).AddTag((ITag)newTag, option);
		}

		internal static void UpdateTagValue(object managedTag, object value)
		{
			((ManagedTag)managedTag).UpdateValue(value);
		}

		internal static int GetPinCount(object pins)
		{
			return ((global::System.Collections.Generic.Dictionary<string, Cognex.Designer.Sequences.Pin>)pins).Count;
		}

		internal static object GetOutputPins(object imageDevice)
		{
			return ((Cognex.Designer.Imaging.ImageDeviceCore)imageDevice).OutputPins;
		}

		internal static void RemovePin(object pins, object name)
		{
			((PinCollection)pins).Remove((string)name);
		}
	}
}
