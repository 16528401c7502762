/*
 * Binds a recipe entry, identified by Id and serialized with its address and type name, to a live
 * application component found through a Reference by address. Reading or writing CurrentValue goes
 * to the connected source, either an IRecipeContent or an ITag, and written values are converted
 * to the source's data type. While the source is a MemoryTag, its DataTypeId changes are copied
 * into TypeId, and UpdateDataType pulls the type on demand. UpdateValue lets callers refresh
 * bindings after the source value changes elsewhere.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Cognex.Designer.Implementation.Tags;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Recipes.Internal.Data
{

	[DataContract(Name = "RecipeIngredient")]
    public class RecipeIngredient : INotifyPropertyChanged
    {
        private static readonly ILogger logger = LogManager.GetLogger<RecipeIngredient>();

        private readonly Reference<IApplicationComponent> _reference;
	    private string _tidChanged;
	    private Guid _id;
	    private MemoryTag _memoryTag;

	    public RecipeIngredient()
	    {
		    _reference = new Reference<IApplicationComponent>((IRegister)null);

		    // These handlers keep Address notifications and MemoryTag type tracking in step with
		    // the reference's lifecycle.
		    _reference.NameChanged += OnReferenceNameChanged;
		    _reference.Connected += OnReferenceConnected;
		    _reference.Disconnected += OnReferenceDisconnected;
		}

        private void OnReferenceNameChanged(object sender, NameChangedEventArgs e)
        {
	        OnPropertyChanged(nameof(Address));
        }

	    private void OnReferenceDisconnected(object sender, EventArgs e)
	    {
		    // Only unsubscribes; _memoryTag keeps the old tag until the next connect overwrites
		    // it.
		    if (_memoryTag != null)
		    {
			    _memoryTag.PropertyChanged -= MemoryTagOnPropertyChanged;
		    }
	    }

	    private void OnReferenceConnected(object sender, EventArgs e)
	    {
		    // Any other kind of source leaves _memoryTag null, so there is no automatic type
		    // tracking for it.
		    _memoryTag = _reference.Source as MemoryTag;

		    if (_memoryTag == null)
		    {
			    return;
		    }

		    _memoryTag.PropertyChanged += MemoryTagOnPropertyChanged;
		}

		private void MemoryTagOnPropertyChanged(object sender, PropertyChangedEventArgs e)
	    {
		    var tag = (MemoryTag)sender;

		    if (e.PropertyName != nameof(tag.DataTypeId))
		    {
			    return;
		    }

		    // Goes through the TypeId setter, so the tag's type name is normalized and
		    // PropertyChanged is raised.
		    TypeId = tag.DataTypeId;
	    }

	    #region Implementation of INotifyPropertyChanged

	    public event PropertyChangedEventHandler PropertyChanged;

	    #endregion

		[DataMember]
        public Guid Id
        {
            get => _id;

            set
            {
                if (_id == value)
                {
	                return;
                }

                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        [DataMember]
        public string Address
        {
	        get => _reference.Address;

            set
            {
                if (Equals(_reference.Address, value))
                {
	                return;
                }

                _reference.Address = value;
                OnPropertyChanged(nameof(Address));
            }
        }

        /// <summary>
        /// Gives an empty string when the source is disconnected or its value is null.
        /// </summary>
        public string CurrentValueString
        {
			get
			{
				var value = CurrentValue;
				return value?.ToString() ?? string.Empty;
			}
        }

		[DataMember]
        public string TypeId
	    {
		    get => _tidChanged;

            set
            {
				// Normalizes the name by a round trip through SystemTypeResolver; names it cannot
				// resolve are kept as given. Unlike Id, this setter raises PropertyChanged even
				// when the value is unchanged.
				value = ConvertType(value);

				_tidChanged = value;
                OnPropertyChanged(nameof(TypeId));
            }
        }
        
        /// <summary>
        /// Not serialized: the value lives in the connected source, and reads return null while
        /// disconnected.
        /// </summary>
        public object CurrentValue
        {
            get => GetValue();
            set => SetValue(value);
        }

        public void UpdateValue()
        {
	        OnPropertyChanged(nameof(CurrentValue));
	        OnPropertyChanged(nameof(CurrentValueString));
        }

        public void UpdateDataType()
		{
			if (!_reference.IsConnected)
			{
				return;
			}

			// ITag is checked before IRecipeContent here, whereas GetValue and SetValue test
			// IRecipeContent first.
			var tag = _reference.Source as ITag;

			if (tag != null)
			{
				TypeId = SystemTypeResolver.TypeToName(tag.DataType);
				return;
			}

			var recipeContent = _reference.Source as IRecipeContent;

			if (recipeContent == null)
			{
				return;
			}

			TypeId = SystemTypeResolver.TypeToName(recipeContent.DataType);
        }

		protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            var handler = PropertyChanged;

            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private object GetValue()
        {
	        if (!_reference.IsConnected)
	        {
		        return null;
	        }
            
            if (TypeHelper.IsSubType(_reference.Source.GetType(), typeof(IRecipeContent)))
            {
				return ((IRecipeContent)_reference.Source).GetValue();
            }
            
            if (TypeHelper.IsSubType(_reference.Source.GetType(), typeof(ITag)))
            {
	            return ((ITag)_reference.Source).GetValue();
            }

	        return null;
        }

        private void SetValue(object value)
        {
	        if (!_reference.IsConnected)
	        {
		        return;
	        }

	        // Writes are silently dropped when disconnected or when the source is neither kind.
	        if (TypeHelper.IsSubType(_reference.Source.GetType(), typeof(IRecipeContent)))
	        {
		        var recipeContent = (IRecipeContent)_reference.Source;
		        // The incoming value is converted to the source's own DataType before it is
		        // stored.
		        value = ConvertEx.ChangeType(value, recipeContent.DataType, null, false);
		        recipeContent.SetValue(value);
	        }
	        else if(TypeHelper.IsSubType(_reference.Source.GetType(), typeof(ITag)))
	        {
		        var tag = (ITag)_reference.Source;
		        value = ConvertEx.ChangeType(value, tag.DataType, null, false);
		        tag.SetValue(value);
	        }
        }

		private string ConvertType(string dataTypeName)
		{
			try
			{
				// TypeFromName followed by TypeToName yields the resolver's own name for the type.
				return SystemTypeResolver.TypeToName(SystemTypeResolver.TypeFromName(dataTypeName));
			}
			catch (Exception e)
			{
				// On failure the warning is logged and the original name is returned unchanged.
				logger.WarnException($"RecipeIngredient.ConvertType: Unable to convert type {dataTypeName ?? "<null>"} to System.Type", e);
			}

			return dataTypeName;
		}
	}
}
