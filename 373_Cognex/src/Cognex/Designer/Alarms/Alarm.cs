namespace Cognex.Designer.Alarms
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Expressions;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.Tags;

    /// <summary>
    /// An alarm of the project: it is raised while its expression is true, and the user (or AutoAcknowledge) acknowledges it.
    /// Inactive -> UnAcknowledged (raised) -> Acknowledged; cleared while unacknowledged it is Restored until acknowledged.
    /// </summary>
    [TypeName("Alarm")]
    public class Alarm : ApplicationComponent, IProjectComponent
    {
        private string name;
        private ExpressionData expressionData;
        private Expression watched;

        public string Name
        {
            get { return this.Handle != null ? this.Handle.ShortName : this.name; }
            set { this.name = value; }
        }

        public IProjectComponentContainer Parent { get; set; }

        [Saved]
        public string Description { get; set; }

        [Saved]
        public bool AutoAcknowledge { get; set; }

        [Saved]
        public int Priority { get; set; }

        [Saved]
        public string Group { get; set; }

        [Saved]
        public string OnMessage { get; set; }

        [Saved]
        public string OffMessage { get; set; }

        /// <summary>
        /// The expression that raises the alarm while it is true.
        /// </summary>
        [Saved]
        public ExpressionData ExpressionData
        {
            get { return this.expressionData; }
            set
            {
                this.expressionData = value;
                this.Watch(value?.ExpressionTree);
                this.OnPropertyChanged(nameof(this.ExpressionData));
            }
        }

        public Expression Expression => this.expressionData?.ExpressionTree;

        public AlarmState State { get; private set; }

        public string CurrentMessage { get; private set; }

        public DateTime TimeTriggered { get; private set; }

        /// <summary>
        /// The user acknowledges the alarm.
        /// </summary>
        public void Acknowledge()
        {
            if (this.State == AlarmState.UnAcknowledged)
                this.SetState(AlarmState.Acknowledged);
            else if (this.State == AlarmState.Restored)
                this.SetState(AlarmState.Inactive);
        }

        /// <summary>
        /// Takes the alarm's condition (the expression's value): raises the alarm when it turns true, clears it when it turns false.
        /// </summary>
        public void Update(bool active)
        {
            bool raised = this.State == AlarmState.UnAcknowledged || this.State == AlarmState.Acknowledged;
            if (active && !raised)
            {
                this.TimeTriggered = DateTime.Now;
                this.CurrentMessage = this.OnMessage;
                this.SetState(this.AutoAcknowledge ? AlarmState.Acknowledged : AlarmState.UnAcknowledged);
            }
            else if (!active && raised)
            {
                this.CurrentMessage = this.OffMessage;
                this.SetState(this.State == AlarmState.UnAcknowledged && !this.AutoAcknowledge ? AlarmState.Restored : AlarmState.Inactive);
            }
        }

        private void SetState(AlarmState state)
        {
            this.State = state;
            this.OnPropertyChanged(nameof(this.State));
            this.OnPropertyChanged(nameof(this.CurrentMessage));
        }

        private void Watch(Expression expression)
        {
            if (this.watched != null)
                this.watched.LowPriorityValueChanged -= this.OnExpressionValueChanged;
            this.watched = expression;
            if (this.watched != null)
                this.watched.LowPriorityValueChanged += this.OnExpressionValueChanged;
        }

        private void OnExpressionValueChanged(object sender, ValueChangedEventArgs e)
        {
            object value = this.watched?.Value;
            this.Update(value != null && Convert.ToBoolean(value));
        }
    }
}
