using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.IDE;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.Devices.IO.IDE.ViewModels;
using Cognex.Designer.IDE;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Views.Extensions;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.UI.Utils.Internal.Common;

namespace Cognex.Designer.Devices.IO.IDE
{
	public abstract class AssemblyReference
	{
		static AssemblyReference()
		{
			// Captured once in the static constructor, so Get always names the assembly that
			// defines this type.
			Get = System.Reflection.Assembly.GetExecutingAssembly();
		}

		public static readonly System.Reflection.Assembly Get;
	}
}

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
	/// <summary>
	/// View model for the cancel event block
	/// </summary>
	// Note the explicit use of SharedAttribute - this is needed to ensure only one instance for this ViewModel for each
	// block in sequence page. 
	[System.Composition.Shared]
	[ExportAsBlockViewModel(new[] { typeof(IBlockViewModel), typeof(CancelEventBlockViewModel), typeof(CancelEventBlock) })]
	public class CancelEventBlockViewModel : CommunicationBlockViewModel<CancelEventBlock>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CancelEventBlockViewModel() : this(null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="model"></param>
		public CancelEventBlockViewModel(CancelEventBlock model) : base(model)
		{
		}
	}

	/// <summary>
	/// ViewModel for Cause Event items
	/// </summary>
	public class CauseEventViewModel : EventViewModel<ICauseLine>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strategy"></param>
		/// <param name="causeLine"></param>
		public CauseEventViewModel(IPrecisionIOItemCreatorStategy strategy, ICauseLine causeLine)
            : base(strategy, causeLine)
		{
		}

        /// <summary>
        /// LineTransition
        /// </summary>
        public EnumWrapper LineTransition
        {
            get { return _config.LineTransition; }
            set
            {
                _config.LineTransition = value;
                // The setter raises the change without comparing values, so assigning the same
                // value still notifies and re-raises IsValid.
                OnPropertyChanged(() => LineTransition);
            }
        }
        /// <summary>
        /// Bank
        /// </summary>
        public EnumWrapper Bank
        {
            get { return _config.LineBank; }
            set
            {
                _config.LineBank = value;
                OnPropertyChanged(() => Bank);
            }
        }

        /// <summary>
        /// LineNumber
        /// </summary>
        public int LineNumber
        {
            get { return _config.LineNumber; }
            set
            {
                _config.LineNumber = value;
                OnPropertyChanged(() => LineNumber);
            }
        }
	}

    /// <summary>
    /// ViewModel for Cause Event items
    /// </summary>
    public abstract class EventViewModel<T> : ThreadAwareNotificationObject, IDataErrorInfo, IDisposable where T : ICommunicationCardLine
	{
		#region Protected Fields
		/// <summary>
		/// underlying model
		/// </summary>
		protected T _config;
		#endregion

		#region Private Fields
		/// <summary>
		/// Private so that every derived view model goes through the protected constructor and
		/// always sets ItemCreationStrategy.
		/// </summary>
		private EventViewModel(T settings)
		{
			_config = settings;
			PropertyChanged += OnPropertyChanged;
            // This subscription keeps the view model reachable from the line model until Dispose
            // unhooks it.
            _config.Changed += OnChanged;
		}

		private void OnChanged(object sender, LineChangedEventArgs e)
		{
			if (RootingDispatcher.CheckAccess())
			{
				// load all properties.
				var properties = GetType().GetProperties();
				// A model-side change can touch any setting, so every public property of the
				// runtime type is re-raised, including those added by subclasses.
				for (var i = 0; i < properties.Length; i++)
				{
					var propertyInfo = properties[i];
					OnPropertyChanged(propertyInfo.Name);
				}
			}
			else
			{
				// Off the dispatcher thread, re-enter this handler synchronously at DataBind
				// priority so the property notifications below are always raised on the thread
				// that owns RootingDispatcher.
				RootingDispatcher.Invoke(DispatcherPriority.DataBind, new EventHandler<LineChangedEventArgs>(OnChanged), sender, e);
			}
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any property change re-raises IsValid, and IsValid's own change event passes through
			// here too; changes named "Error" or "IsValid" are not re-raised.
			if(e.PropertyName != "Error" && e.PropertyName != "IsValid") // Avoid infinite loop!
			OnPropertyChanged(() => IsValid);
		}
		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strategy">Strategy</param>
		/// <param name="causeNdm">Cause Ndm</param>
		protected EventViewModel(IPrecisionIOItemCreatorStategy strategy, T causeNdm)
			: this(causeNdm)
		{
			ItemCreationStrategy = strategy;
		}

		#region IDisposable Members
		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Dispose.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// With disposing false there is nothing to release, since the only resource is the
			// model event subscription.
			if (!disposing)
			{
				return;
			}
			

			// Only the model subscription is removed; the handler on this object's own
			// PropertyChanged needs no removal because it holds no outside reference.
			_config.Changed -= OnChanged;

		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Config
		/// </summary>
		public T Config
		{
			get { return _config; }
		}

		/// <summary>
		/// IsValid
		/// </summary>
		public bool IsValid
		{
			get { return _config.Valid; }
		}

	    /// <summary>
	    /// OnValidateProperty
	    /// </summary>
	    /// <param name="propertyName"></param>
	    /// <returns></returns>
	    protected virtual string OnValidateProperty(string propertyName)
	    {
	        // Returning null or empty means no property-specific error, so the indexer falls back
	        // to the model's overall validity.
	        return null;
	    }
        #region IDataErrorInfo Members

        /// <summary>
        /// this
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // A subclass-specific message takes precedence; the model-wide invalid message is
                // returned only when the subclass reports nothing for this column.
                var error = OnValidateProperty(columnName);
                if (!string.IsNullOrEmpty(error))
                    return error;

                // The model carries one overall validity flag, so every column reports the same
                // message while the model is invalid.
                if (!_config.Valid)
                    return Resources.IDS_MODEL_INVALID;

                // An empty string tells WPF binding validation that the column has no error.
                return "";
            }
        }

        /// <summary>
        /// Error
        /// </summary>
        public string Error
        {
            get
            {
                if (_config.Valid)
                    return "";

                // With several validation messages, each one goes on its own line.
                return string.Join(Environment.NewLine, _config.ValidationErrorMsg);
            }
        }

        #endregion
		/// <summary>
		/// ItemCreationStrategy
		/// </summary>
		public IPrecisionIOItemCreatorStategy ItemCreationStrategy { get; private set; }
		#endregion
	}

	/// <summary>
	/// ViewModel for CauseNdm
	/// </summary>
	public class NdmSignalViewModel : EventViewModel<ICauseNdm>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strategy"></param>
		/// <param name="causeNdm"></param>
		public NdmSignalViewModel(IPrecisionIOItemCreatorStategy strategy, ICauseNdm causeNdm)
            : base(strategy, causeNdm)
        {
        }

		/// <summary>
		/// SelectedSignalType
		/// </summary>
		public EnumWrapper SelectedSignalType
		{
			get
			{
				return _config.Signal;
			}
			set
			{
				_config.Signal = value;
				OnPropertyChanged(() => SelectedSignalType);
			}
		}

		/// <summary>
		/// BitOffset
		/// </summary>
		public int BitOffset
		{
			get
			{
				return _config.SignalIndex;
			}
			set
			{
				_config.SignalIndex = value;
				OnPropertyChanged(() => BitOffset);
			}
		}
        /// <summary>
        /// EdgeTransition
        /// </summary>
        public NdmTransition EdgeTransition
        {
            // The model stores only a bool, so any value other than RisingEdge is read back as
            // FallingEdge.
            get { return _config.RisingEdge ? NdmTransition.RisingEdge : NdmTransition.FallingEdge; }
            set
            {
                // Any value other than RisingEdge stores false and reads back as FallingEdge.
                _config.RisingEdge = value == NdmTransition.RisingEdge;
                OnPropertyChanged(() => EdgeTransition);
            }
        }
	}
}
