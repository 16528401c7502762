using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal
{
	/// <summary>
	/// A tag that exposes a property of a VisionPro object.
	/// </summary>
	internal partial class VisionProTag : Tag
	{
		private static readonly ILogger Logger;

		private object subject;

		private string propertyPath;

		private CogPropertyWatcher propertyWatcher;

		private bool isReadOnly;

		private Type dataType;

		/// <summary>
		/// Updates the specified new subject.
		/// </summary>
		/// <param name="newSubject">The new subject.</param>
		public void Update(object newSubject)
		{
			// Unsubscribe from the old watcher before replacing it, so a change on the previous
			// subject no longer raises value changes for this tag.
			subject = newSubject;
			propertyWatcher.Changed -= OnPropertyWatcherChanged;
			propertyWatcher = new CogPropertyWatcher(subject, propertyPath);
			propertyWatcher.Changed += OnPropertyWatcherChanged;
			// Read-only flag and data type are cached from the new descriptor, so they follow the
			// most recent subject until the next Update.
			isReadOnly = propertyWatcher.PropertyDescriptor.IsReadOnly;
			dataType = propertyWatcher.PropertyDescriptor.PropertyType;
			// Listeners are told of the new value immediately, since switching subject can change
			// the value without any Changed event firing.
			RaiseValueChange(GetTagValue());
		}

		/// <summary>
		/// Gets the data type of tag.
		/// </summary>
		/// <returns>The data type of tag.</returns>
		protected override Type GetDataType()
		{
			return dataType;
		}

		/// <summary>
		/// Gets the connected status.
		/// </summary>
		/// <returns>The connected flag.</returns>
		protected override bool GetIsConnected()
		{
			return propertyWatcher.IsConnected;
		}

		/// <summary>
		/// Gets the read only status.
		/// </summary>
		/// <returns>The read only flag.</returns>
		protected override bool GetIsReadOnly()
		{
			return isReadOnly;
		}

		/// <summary>
		/// Gets the tag value.
		/// </summary>
		/// <returns>The tag value.</returns>
		protected override object GetTagValue()
		{
			if (propertyWatcher.IsConnected)
			{
				return propertyWatcher.Value;
			}
			// When the watcher is not connected, the tag reports the default for its data type
			// rather than failing.
			Logger.Debug(string.Format("Tag '{0}' is not connected; returning the default value.", Handle.Name));
			return ConvertEx.ChangeType(null, dataType, null, true);
		}

		/// <summary>
		/// Sets the tag value.
		/// </summary>
		/// <param name="value">Object that contains the value to set.</param>
		protected override void SetTagValue(object value)
		{
			propertyWatcher.Value = value;
		}

		/// <summary>
		/// Handles the Changed event of the property watcher.
		/// </summary>
		/// <param name="o">The source of the event.</param>
		/// <param name="p">The <see cref="T:Cognex.VisionPro.CogChangedEventArgs"/> instance containing the event data.</param>
		private void OnPropertyWatcherChanged(object o, CogChangedEventArgs p)
		{
			// The value is read again from the watcher, not from the event arguments, so the
			// raised value is the current one.
			object value = propertyWatcher.Value;
			RaiseValueChange(value);
		}

		static VisionProTag()
		{
			Logger = LogManager.GetLogger(typeof(VisionProTag).FullName);
		}
	}
}
