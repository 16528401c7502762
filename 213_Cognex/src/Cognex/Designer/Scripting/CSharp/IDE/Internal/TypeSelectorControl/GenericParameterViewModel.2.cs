using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
	/// <summary>
	/// Represents data for a selected generic parameter.
	/// </summary>
	public class GenericParameterViewModel : NotifyObject
	{
		#region Private Fields

		/// <summary>
		/// Type that defines the generic parameter
		/// </summary>
		private readonly CustomGenericParameter genParam;

		/// <summary>
		/// Select type for the constructor
		/// </summary>
		private TypeSelectorItemViewModel selectedType;

		/// <summary>
		/// type provider
		/// </summary>
		private readonly ICSharpTypeProvider typeService;
		#endregion

		#region Events

		/// <summary>
		/// The type has changed.
		/// </summary>
		internal event EventHandler TypeChanged;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericParameterViewModel"/> class.
		/// </summary>
		public GenericParameterViewModel(CustomGenericParameter p, ICSharpTypeProvider typeProvider)
		{
			// Store the generic parameter for this view model
			this.genParam = p;
			typeService = typeProvider;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Derived from the selected item; null until a type has been chosen for this parameter.
		/// </summary>
		public Type DataType
		{
			get
			{
				TypeSelectorItemViewModel dType = this.selectedType;
				if (dType == null)
					return null;
				return dType.DataType;
			}
			// Setting a Type routes through TypeSelectorHelpers.ResolveType, so the change
			// notifications and TypeChanged are raised by the SelectedType setter.
			set => SelectedType = TypeSelectorHelpers.ResolveType(value, typeService);
	}

		/// <summary>
		/// Gets the generic parameter for this view model.
		/// </summary>
		public string ParameterName
		{
			get { return genParam.Name; }
		}

		/// <summary>
		/// Gets selected type for the parameter.
		/// </summary>
		public TypeSelectorItemViewModel SelectedType
		{
			get { return this.selectedType; }
			set
			{
				// No equality check is made, so assigning the same item again still raises the
				// notifications and TypeChanged.
				this.selectedType = value;
				OnPropertyChanged(() => SelectedType);
				OnPropertyChanged(() => DataType);
				// Raise the event that the type changed
				OnTypeChanged();
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is valid.
		/// </summary>
		internal bool IsValid
		{
			get
			{
				// A parameter counts as valid only once some type has been selected for it.
				return null != this.SelectedType;
			}
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// The exact runtime type must match, so a derived class never equals this base class.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((GenericParameterViewModel)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Hashes the same two values that Equals compares, so equal instances hash alike;
				// unchecked lets the multiply by 397 wrap instead of throwing on overflow.
				return ((ParameterName != null ? ParameterName.GetHashCode() : 0) * 397) ^ (selectedType != null ? ((object)selectedType).GetHashCode() : 0);
			}
		}

		public static bool operator ==(GenericParameterViewModel left, GenericParameterViewModel right)
		{
			// This goes to object.Equals, which handles null on either side before calling the
			// Equals override.
			return Equals(left, right);
		}

		public static bool operator !=(GenericParameterViewModel left, GenericParameterViewModel right)
		{
			return !Equals(left, right);
		}

		#region Protected Methods

		protected bool Equals(GenericParameterViewModel other)
		{
			return string.Equals(ParameterName, other.ParameterName) && Equals(selectedType, other.selectedType);
		}

		/// <summary>
		/// Called when the type changed.
		/// </summary>
		protected virtual void OnTypeChanged()
		{
			var handler = TypeChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		#endregion
	}
}
