namespace TagAuditing
{
    using System;

    using Cognex.Designer.AuditTrail;
    using Cognex.Designer.AuditTrail.Properties;
    using Cognex.Designer.Core.Tags;

    /// <summary>
    /// Writes changed values of an observed tag to the audit trail.
    /// </summary>
    internal class TagValueAuditor
    {
        private readonly AuditTrailService _Service;

        private readonly ITag _Tag;

        private object _LastValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="TagValueAuditor"/> class.
        /// </summary>
        /// <param name="o">Observed tag.</param>
        /// <param name="s">Observing audit trail service.</param>
        public TagValueAuditor(ITag o, AuditTrailService s)
        {
            this._Tag = o;
            this._Service = s;
        }
        /// <summary>
        /// Registers the change handler and logs the current value.
        /// </summary>
        public void Subscribe()
        {
            this._Tag.HighPriorityValueChanged += this._OnTagValueChanged;
            this._Service.Log(string.Format(Resources.MSG_TAG_CHANGED, _Tag.Handle.Name, _Tag.GetValue()), ProcessorModule.LOGGER_NAME);
        }
        /// <summary>
        /// Deregister all handlers,
        /// </summary>
        public void Unsubscribe()
        {
            this._Tag.HighPriorityValueChanged -= this._OnTagValueChanged;
        }
        /// <summary>
        /// Handler for parameter changed event (log it).
        /// </summary>
        /// <param name="sender">Source.</param>
        /// <param name="e">Parameter with changed value.</param>
        private void _OnTagValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (object.Equals(e.CurrentValue, _LastValue))
            {
                return;
            }
            var tag = sender as ITag;
            if (tag == null)
            {
                return;
            }

            this._Service.Log(string.Format(Resources.MSG_TAG_CHANGED, tag.Handle.Name, e.CurrentValue), ProcessorModule.LOGGER_NAME);

            this._LastValue = e.CurrentValue;
        }
    }
}
