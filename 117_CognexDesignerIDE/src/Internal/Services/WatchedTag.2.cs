/*
 * Binds a watch-list entry to a tag looked up by name in the register and mirrors the tag's data
 * type, read-only flag and value for WPF bindings. Setting Name strips leading '$' and attaches to
 * the tag, weakly subscribing to its handle's rename event so the entry follows renames. Update
 * pulls the current value through a provider shared by every instance, and setting Value pushes a
 * value back. Read and write failures are kept apart and reported through the indexer and Error.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal.Services
{
	[DataContract(Name="WatchedTag")]
	public class WatchedTag : INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// The provider is picked once for the type: the locator's ITagValueProvider if one is
		/// registered, otherwise a new LocalTagValueProvider.
		/// </summary>
		static WatchedTag()
		{
			ITagValueProvider provider = Locator.Current.GetInstanceOrDefault<ITagValueProvider>(null);
			if (provider == null)
			{
				provider = new LocalTagValueProvider();
			}
			WatchedTag.TagValueProvider = provider;
		}

		public WatchedTag()
		{
			this.register = ServiceLocator.Locator.Current.GetInstance<IRegister>(null);
			// Stays read-only until AttachTag copies the flag from a real tag.
			this.IsReadOnly = true;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[DataMember(Order=1)]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				if (value == null)
				{
					return;
				}
				// For example "$$Speed" becomes "Speed", and then "speed" is ignored because the
				// comparison ignores case, so no reattach happens.
				value = value.TrimStart(new char[]
				{
					'$'
				});
				if (this.name != null && this.name.Equals(value, StringComparison.OrdinalIgnoreCase))
				{
					return;
				}
				// The name is kept even when no tag has it, so ValidateName can report the
				// problem.
				this.name = value;
				this.AttachTag(value);
			}
		}

		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// The field is set and the event raised even if the write fails; the failure only
				// lands in valueError.
				this.value = value;
				this.SetTagValue(this.value);
				PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
				if (propertyChanged != null)
				{
					propertyChanged(this, new PropertyChangedEventArgs("Value"));
				}
			}
		}

		public Type DataType
		{
			get
			{
				return this.dataType;
			}
			private set
			{
				this.dataType = value;
				PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
				if (propertyChanged != null)
				{
					propertyChanged(this, new PropertyChangedEventArgs("DataType"));
				}
			}
		}

		public bool IsInEditMode
		{
			get
			{
				return this.isInEditMode;
			}
			set
			{
				this.isInEditMode = value;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return this.isReadOnly;
			}
			private set
			{
				this.isReadOnly = value;
				PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
				if (propertyChanged != null)
				{
					propertyChanged(this, new PropertyChangedEventArgs("IsReadOnly"));
				}
			}
		}

		public string this[string columnName]
		{
			get
			{
				// For Value, a write error takes precedence over a read error; an empty string
				// means the column is valid.
				if (columnName == "Name")
				{
					string result = this.ValidateName(this.Name);
					if (!string.IsNullOrEmpty(result))
					{
						return result;
					}
				}
				if (columnName == "Value")
				{
					if (!string.IsNullOrEmpty(this.valueError))
					{
						return this.valueError;
					}
					if (!string.IsNullOrEmpty(this.error))
					{
						return this.error;
					}
				}
				return "";
			}
		}

		public string Error
		{
			get
			{
				StringBuilder stringBuilder = new StringBuilder();
				string value = this.ValidateName(this.Name);
				stringBuilder.AppendLine(value);
				stringBuilder.AppendLine(this.error);
				stringBuilder.AppendLine(this.valueError);
				// AppendLine of a null or empty part adds only a newline, and Trim removes those
				// blank lines.
				return stringBuilder.ToString().Trim();
			}
		}

		public void Update()
		{
			// While editing, a refresh would replace the value being typed, so it is skipped.
			if (this.IsInEditMode)
			{
				return;
			}
			if (!this.register.Exists(this.Name))
			{
				return;
			}
			ITag component = this.register.GetComponent(this.Name) as ITag;
			if (component == null)
			{
				return;
			}
			// AttachTag sets both properties before its own Update call, so that nested call finds
			// them equal and does not reattach again.
			if (component.DataType != this.DataType || component.IsReadOnly != this.IsReadOnly)
			{
				this.AttachTag(this.Name);
			}
			try
			{
				// Writes the field rather than Value, so a value just read is not written back to
				// the tag.
				this.value = WatchedTag.TagValueProvider.GetTagValue(this.Name);
				this.error = null;
				PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
				if (propertyChanged != null)
				{
					propertyChanged(this, new PropertyChangedEventArgs("Value"));
				}
			}
			catch (Exception ex)
			{
				// The error is kept until a later successful read clears it.
				this.error = ex.Message;
			}
		}

		private ITag Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		private void AttachTag(string value)
		{
			if (this.Tag != null && this.Tag.Handle != null)
			{
				// The old handle is unsubscribed before the new name is checked, so an unknown
				// name leaves no rename handler attached.
				WeakEventManager<Handle, NameChangedEventArgs>.RemoveHandler(this.Tag.Handle, "NameChanged", new EventHandler<NameChangedEventArgs>(this.OnHandleNameChanged));
			}
			if (!this.register.Exists(value))
			{
				return;
			}
			ITag tag = this.register.GetComponent(value) as ITag;
			if (tag == null)
			{
				return;
			}
			// A weak handler lets the entry be collected even while the handle is alive.
			WeakEventManager<Handle, NameChangedEventArgs>.AddHandler(tag.Handle, "NameChanged", new EventHandler<NameChangedEventArgs>(this.OnHandleNameChanged));
			this.DataType = tag.DataType;
			this.IsReadOnly = tag.IsReadOnly;
			this.Update();
			this.Tag = tag;
		}

		private void OnHandleNameChanged(object sender, NameChangedEventArgs e)
		{
			// Setting Name reattaches under the tag's new name; the setter raises no notification,
			// so it is raised here.
			this.Name = e.CurrentName;
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs("Name"));
			}
		}

		private void SetTagValue(object value)
		{
			// When the name is not a tag, the write is skipped and valueError keeps its previous
			// message.
			if (this.register.Exists(this.Name) && this.register.GetComponent(this.Name) is ITag)
			{
				try
				{
					WatchedTag.TagValueProvider.SetTagValue(this.Name, value);
					this.valueError = null;
					return;
				}
				catch (Exception ex)
				{
					this.valueError = ex.Message;
					return;
				}
			}
		}

		/// <summary>
		/// Checks run in order (empty, unregistered, not an ITag); string.Empty means the name is
		/// valid.
		/// </summary>
		private string ValidateName(string name)
		{
			string result;
			if (string.IsNullOrEmpty(name))
			{
				result = Resources.NameCannotBeNullOrEmpty;
			}
			else if (!this.register.Exists(name))
			{
				result = Resources.TheTagDoesNotExist;
			}
			else if (this.register.GetComponent(name) as ITag != null)
			{
				result = string.Empty;
			}
			else
			{
				result = Resources.TheNameEnteredIsNotATag;
			}
			return result;
		}

		private readonly IRegister register;

		private Type dataType;

		private string error;

		private string valueError;

		private bool isReadOnly;

		private string name;

		private object value;

		private static ITagValueProvider TagValueProvider;

		private bool isInEditMode;

		private ITag tag;
	}
}
