/*
 * Holds an editable copy of one alarm's settings for the designer UI, separate from the Alarm
 * object it may be linked to. Each property setter stores the value and raises a change
 * notification so bound views refresh. RevertToModelOrDefault pulls values from the linked Alarm
 * or resets them to blanks. CreateOrUpdateObject pushes the values back, creating an Alarm through
 * the service locator when none is linked. The link is kept in one field whose setter raises
 * nothing, so the methods that relink or unlink it raise the dependent notifications themselves.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Alarms.IDE
{
    public class AlarmViewModel : ViewModelBase
    {
        private bool autoAcknowledge;
        private string description;
        private ExpressionData expression;
        private string group;
        private string name;
        private string offMessage;
        private string onMessage;
        private int priority;
        /// <summary>
        /// The linked alarm; it stays null until one is passed in, set, or created by
        /// CreateOrUpdateObject.
        /// </summary>
        private Alarm model;

        public AlarmViewModel()
        {
            // With no model linked, this fills every property with its blank default.
            RevertToModelOrDefault();
        }

        public AlarmViewModel(Alarm model)
        {

            // Model must be set first so that RevertToModelOrDefault copies from it instead of
            // resetting to defaults.
            Model = model;
            RevertToModelOrDefault();
        }

        public bool AutoAcknowledge
        {
            get { return autoAcknowledge; }
            set
            {
                autoAcknowledge = value;
                OnPropertyChanged("AutoAcknowledge");
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public ExpressionData Expression
        {
            get { return expression; }
            set
            {
                // The handler moves from the old instance to the new one, so only the current
                // expression forwards its changes and a replaced one stops raising events here.
                if (expression != null)
                {
                    expression.PropertyChanged -= OnExpressionPropertyChanged;
                }
                expression = value;            
                if (expression != null)
                {
                    expression.PropertyChanged += OnExpressionPropertyChanged;
                }
                OnPropertyChanged("Expression");
            }
        }

        public string Group
        {
            get { return group; }
            set
            {
                group = value;
                OnPropertyChanged("Group");
            }
        }

        public bool HasChanged { get { return true; } }

        public bool HasModel
        {
            get
            {
                return Model != null;
            }
        }

        public bool HasNameChanged
        {
            get
            {
                // The comparison ignores case, so renaming "Pump" to "PUMP" reports no change;
                // with no model linked the result is false.
                return HasModel && !string.Equals(Model.Name, Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public Alarm Model
        {
            get { return model; }

            // Raises no notifications; SetReferenceToMode and RemoveReferenceToModel raise
            // HasModel, ModelName and HasNameChanged themselves.
            private set { model = value; }
        }

        public string ModelName
        {
            get
            {
                return HasModel ? Model.Name : String.Empty;
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value;
                OnPropertyChanged("Name");
                // HasNameChanged is computed from Name, so bindings to it have to be told here as
                // well.
                OnPropertyChanged("HasNameChanged");
            }
        }

        public string OffMessage
        {
            get { return offMessage; }
            set
            {
                offMessage = value;
                OnPropertyChanged("OffMessage");
            }
        }

        public string OnMessage
        {
            get { return onMessage; }
            set
            {
                onMessage = value;
                OnPropertyChanged("OnMessage");
            }
        }

        public int Priority
        {
            get { return priority; }
            set
            {
                priority = value;
                OnPropertyChanged("Priority");
            }
        }

        
        public AlarmViewModel Clone()
        {
            // The copy has no linked model, so calling CreateOrUpdateObject on it creates a new
            // Alarm.
            var clone = new AlarmViewModel();
            clone.AutoAcknowledge = this.AutoAcknowledge;
            clone.Name = Name;
            clone.Description = Description;
            // The same ExpressionData instance is shared, not copied, so both view models
            // subscribe to its changes.
            clone.Expression = Expression;
            clone.Priority = Priority;
            clone.Group = Group;
            clone.OnMessage = OnMessage;
            clone.OffMessage = OffMessage;

            return clone;
        }

        public IProjectComponent CreateOrUpdateObject()
        {
            if (Model == null)
            {
                // The locator is asked only when nothing is linked; an alarm that is already
                // linked is updated in place.
                Model = Locator.Current.GetInstance<Alarm>(null);
            }

            if (Model == null)
            {
                throw new NullReferenceException("Could not create Alarm object");
            }

            // A null Handle means the alarm is not yet registered, so its name can be assigned
            // directly. A registered alarm with a new name is renamed through the register instead
            // of by assigning Name.
            if (Model.Handle == null)
            {
                Model.Name = Name;
            }
            else if (Model.Name != Name)
            {
                Host.Register.ChangeComponentName(Model.Handle, Name);
            }
            else
            {
                Model.Name = Name;
            }

            Model.AutoAcknowledge = AutoAcknowledge;
            Model.Description = Description;
            // The alarm receives the same ExpressionData instance that this view model holds.
            Model.ExpressionData = Expression;
            Model.Priority = Priority;
            Model.Group = Group;
            Model.OnMessage = OnMessage;
            Model.OffMessage = OffMessage;
            return Model;
        }

        public void RemoveReferenceToModel()
        {
            // Only the link is dropped; the edited property values stay as they are.
            this.Model = null;

            OnPropertyChanged("HasModel");
            OnPropertyChanged("ModelName");
            OnPropertyChanged("HasNameChanged");
        }

        public void RevertToModelOrDefault()
        {
            if (HasModel)
            {
                UpdatePropertiesFromModel(Model);
            }
            else
            {
                AutoAcknowledge = false;
                Description = string.Empty;
                // Setting null also detaches the handler from the previous expression.
                Expression = null;
                Group = string.Empty;
                Name = string.Empty;
                OffMessage = string.Empty;
                OnMessage = string.Empty;
                Priority = 0;
            }
        }

        public override void SetModel(object model)
        {
            // Unlike SetReferenceToMode, this neither refreshes the properties nor raises
            // notifications; a non-Alarm argument makes the cast throw InvalidCastException.
            Model = (Alarm)model;
        }

        public void SetReferenceToMode(Alarm model, bool updateProperties)
        {
            Model = model;

            // When false, the current edited values are kept and only the link changes.
            if (updateProperties)
            {
                RevertToModelOrDefault();
            }

            OnPropertyChanged("HasModel");
            OnPropertyChanged("ModelName");            
            OnPropertyChanged("HasNameChanged");
        }

        public void UpdatePropertiesFromModel(Alarm model)
        {
            // The model must be non-null. Name goes through its setter, so HasNameChanged is
            // raised as well.
            AutoAcknowledge = model.AutoAcknowledge;
            Name = model.Name;
            Description = model.Description;
            Expression = model.ExpressionData;
            Priority = model.Priority;
            Group = model.Group;
            OnMessage = model.OnMessage;
            OffMessage = model.OffMessage;
        }

        private void OnExpressionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the inner Expression property is forwarded, re-raised as this view model's
            // Expression change so bindings read it again; changes to other ExpressionData
            // properties are ignored.
            if (e.PropertyName == "Expression")
            {
                OnPropertyChanged("Expression");
            }
        }
    }
}
