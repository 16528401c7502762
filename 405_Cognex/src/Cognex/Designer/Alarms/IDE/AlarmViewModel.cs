using System;
using System.Linq;
using Cognex.Designer.Alarms;
using Cognex.Designer.Alarms.IDE;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.Expressions;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Alarms.IDE
{
    using Resources = Cognex.Designer.Alarms.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// This class is the data context for alarms and all alarm related views. 
    /// This is the source of all databinding for alarms and should remain the 
    /// only view model for alarms.
    /// </summary>
    public class AlarmViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the ViewModel class.
        /// </summary>
        public AlarmViewModel()
        {
            // With no model, this resets every string property to empty, so a new instance never
            // starts with null strings.
            RevertToModelOrDefault();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmViewModel" /> class.
        /// This allows you to create a view model starting with an existing model.
        /// </summary>
        /// <param name="model">The data model.</param>
        public AlarmViewModel(Alarm model)
        {
            // The model must be set before reverting so the properties are loaded from it rather
            // than defaulted.
            Model = model;
            RevertToModelOrDefault();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance automatic acknowledgement.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance automatic acknowledgement; otherwise, <c>false</c>.
        /// </value>
        public bool AutoAcknowledge
        {
            get
            {
                return _autoAcknowledge;
            }
            set
            {
                _autoAcknowledge = value;
                OnPropertyChanged(nameof(AutoAcknowledge));
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Gets or sets the expression.
        /// </summary>
        /// <value>
        /// The expression.
        /// </value>
        public ExpressionData Expression
        {
            set
            {
                // Unsubscribing from the previous expression stops it from raising change
                // notifications on this view model once replaced.
                if (_expression != null)
                {
                    _expression.PropertyChanged -= OnExpressionChanged;
                }

                _expression = value;
                if (_expression != null)
                {
                    _expression.PropertyChanged += OnExpressionChanged;
                }

                OnPropertyChanged(nameof(Expression));
            }
            get
            {
                return _expression;
            }
        }

        /// <summary>
        /// Gets or sets the alarm group.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        public string Group
        {
            get
            {
                return _group;
            }
            set
            {
                _group = value;
                OnPropertyChanged(nameof(Group));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has changed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has changed; otherwise, <c>false</c>.
        /// </value>
        public bool HasChanged
        {
            get
            {
                // This always reports true, whatever the property values are.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has model.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has model; otherwise, <c>false</c>.
        /// </value>
        public bool HasModel
        {
            get
            {
                return Model != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [model name has changed].
        /// </summary>
        /// <value>
        /// <c>true</c> if [model name has changed]; otherwise, <c>false</c>.
        /// </value>
        public bool HasNameChanged
        {
            get
            {
                if (HasModel)
                {
                    // The comparison ignores case, so a rename that only changes letter case is
                    // not reported here. CreateOrUpdateObject compares case-sensitively and still
                    // applies it.
                    return !String.Equals(Model.Name, Name, StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public Alarm Model { get; private set; }

        /// <summary>
        /// Gets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        public string ModelName
        {
            get
            {
                if (HasModel)
                {
                    return Model.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
                // HasNameChanged is derived from Name, so bindings on it must be told to refresh
                // too.
                OnPropertyChanged(nameof(HasNameChanged));
            }
        }

        /// <summary>
        /// Gets or sets the off message.
        /// </summary>
        /// <value>
        /// The off message.
        /// </value>
        public string OffMessage
        {
            get
            {
                return _offMessage;
            }
            set
            {
                _offMessage = value;
                OnPropertyChanged(nameof(OffMessage));
            }
        }

        /// <summary>
        /// Gets or sets the on message.
        /// </summary>
        /// <value>
        /// The on message.
        /// </value>
        public string OnMessage
        {
            get
            {
                return _onMessage;
            }
            set
            {
                _onMessage = value;
                OnPropertyChanged(nameof(OnMessage));
            }
        }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>
        /// The priority.
        /// </value>
        public int Priority
        {
            get
            {
                return _priority;
            }
            set
            {
                _priority = value;
                OnPropertyChanged(nameof(Priority));
            }
        }

        /// <summary>
        /// Clones the alarm.
        /// </summary>
        /// <returns>The <see cref="AlarmViewModel"/>.</returns>
        public AlarmViewModel Clone()
        {
            // The clone has no model, so HasModel is false and CreateOrUpdateObject on it creates
            // a new Alarm. The Expression reference is shared, so both instances subscribe to the
            // same ExpressionData.
            var cloneAlarm = new AlarmViewModel()
            {
                AutoAcknowledge = AutoAcknowledge,
                Name = Name,
                Description = Description,
                Expression = Expression,
                Priority = Priority,
                Group = Group,
                OnMessage = OnMessage,
                OffMessage = OffMessage,
            };

            return cloneAlarm;
        }

        /// <summary>
        /// Creates a new alarm object or updates the backing model.
        /// </summary>
        /// <returns>
        /// The project object.
        /// </returns>
        public IProjectComponent CreateOrUpdateObject()
        {
            // Without a model, a new Alarm is taken from the service locator. The second check
            // fails fast with a resource message if none is registered.
            if (Model == null)
            {
                Model = Locator.Current.GetInstance<Alarm>();
            }

            if (Model == null)
            {
                throw new NullReferenceException(Resources.CreateAlarmModelNullException);
            }

            // A model that has a handle is renamed through the register. A model without one just
            // takes the name directly.
            if (Model.Handle != null && Model.Name != Name)
            {
                Cognex.Designer.Core.Internal.Host.Register.ChangeComponentName(Model.Handle, Name);
            }
            else
            {
                Model.Name = Name;
            }

            Model.Description = Description;
            Model.ExpressionData = Expression;
            Model.AutoAcknowledge = AutoAcknowledge;
            Model.Priority = Priority;
            Model.Group = Group;

            Model.OffMessage = OffMessage;
            Model.OnMessage = OnMessage;

            return Model;
        }

        /// <summary>
        /// Removes the reference to model.
        /// </summary>
        public void RemoveReferenceToModel()
        {
            // Only the model link is dropped. The edited property values stay, and the
            // model-derived flags are re-raised.
            Model = null;
            OnPropertyChanged(nameof(HasModel));
            OnPropertyChanged(nameof(HasNameChanged));
            OnPropertyChanged(nameof(ModelName));
        }

        /// <summary>
        /// Reverts to model or default.
        /// </summary>
        public void RevertToModelOrDefault()
        {
            if (HasModel)
            {
                UpdatePropertiesFromModel(Model);
            }
            else
            {
                Name = string.Empty;
                Description = string.Empty;
                Expression = null;
                AutoAcknowledge = false;
                Priority = 0;
                Group = string.Empty;
                OnMessage = string.Empty;
                OffMessage = string.Empty;
            }
        }

        /// <summary>
        /// Sets the model.
        /// </summary>
        /// <param name="model">The model.</param>
        public override void SetModel(object model)
        {
            // This only assigns the model. Properties keep their current values, and no change
            // notification is raised, unlike SetReferenceToMode.
            this.Model = (Alarm)model;
        }

        /// <summary>
        /// Sets the reference to mode.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="updateProperties">if set to <c>true</c> [update properties].</param>
        public void SetReferenceToMode(Alarm model, bool updateProperties)
        {
            Model = model;

            // When false, the view model keeps its own values and only the model-derived flags are
            // refreshed.
            if (updateProperties)
            {
                RevertToModelOrDefault();
            }

            OnPropertyChanged(nameof(HasModel));
            OnPropertyChanged(nameof(HasNameChanged));
            OnPropertyChanged(nameof(ModelName));
        }

        /// <summary>
        /// Updates the properties from model.
        /// </summary>
        /// <param name="model">The model.</param>
        public void UpdatePropertiesFromModel(Alarm model)
        {
            // The model must be non-null. Expression then shares the model's ExpressionData and
            // subscribes to its changes.
            Name = model.Name;
            Description = model.Description;
            Expression = model.ExpressionData;
            AutoAcknowledge = model.AutoAcknowledge;
            Priority = model.Priority;
            Group = model.Group;

            OffMessage = model.OffMessage;
            OnMessage = model.OnMessage;
        }

        private void OnExpressionChanged(object sender, PropertyChangedEventArgs e)
        {
            // This re-raises Expression when the inner expression text changes, so bindings
            // refresh even though the reference is unchanged.
            if (e.PropertyName == nameof(Expression))
            {
                OnPropertyChanged(nameof(Expression));
            }
        }

        private bool _autoAcknowledge;
        private string _description;
        private ExpressionData _expression;
        private string _group;
        private string _name;
        private string _offMessage;
        private string _onMessage;
        private int _priority;
    }
}
