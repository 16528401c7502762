/*
 * Registers the audit tag extension with TagExtender during the designer's initialization pass.
 */
using System; //used
using Cognex.Designer.AuditTrail; //used
using Cognex.Designer.AuditTrail.Properties; //used
using Cognex.Designer.Core; //used
using Cognex.Designer.Core.Tags; //used

namespace TagWatching
{
    #region " AuditLoggerTag  "

    internal class TagValueAuditor
    {
        #region " Members "

        private readonly ITag m_Tag;
        private readonly AuditTrailService m_AuditTrailService;
        /// <summary>
        /// Starts null and is set only after a change is logged, so it holds the last value written
        /// to the audit trail.
        /// </summary>
        private object m_OldValue;

        #endregion

        #region " Construction "

        public TagValueAuditor(ITag t, AuditTrailService s)
        {
            m_Tag = t;
            m_AuditTrailService = s;
        }

        #endregion

        #region " Public Methods "

        public void StartTracking()
        {
            m_Tag.HighPriorityValueChanged += new EventHandler<ValueChangedEventArgs>(OnTagValueChanged);
            m_AuditTrailService.Log(string.Format(Resources.Value0InitiallySetTo1,
                ((IApplicationComponent)m_Tag).Handle.Name, m_Tag.GetValue()), Helper.COGNEX_AUDIT_ORIGIN_NAME);
        }

        public void StopTracking()
        {
            // A fresh delegate still unsubscribes, because delegates compare equal by target and
            // method.
            m_Tag.HighPriorityValueChanged -= new EventHandler<ValueChangedEventArgs>(OnTagValueChanged);
        }

        #endregion

        #region " Private Methods "

        private void OnTagValueChanged(object sender, ValueChangedEventArgs e)
        {
            ITag oTag = sender as ITag;
            object val = e.CurrentValue;
            if (oTag == null)
                return;

            // Skips events whose value equals the last logged one; Equals also covers two null
            // values.
            if (Equals(val, m_OldValue))
                return;

            m_AuditTrailService.Log(string.Format(Resources.Value0ChangedTo1,
                ((IApplicationComponent)oTag).Handle.Name, val), Helper.COGNEX_AUDIT_ORIGIN_NAME);
            m_OldValue = val;
        }

        #endregion
    }

    #endregion
}
