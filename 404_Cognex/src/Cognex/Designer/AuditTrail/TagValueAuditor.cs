/*
 * Writes audit-trail entries for one tag's value. Start subscribes to the tag's high-priority
 * change event and logs the current value, and each later change that differs from the last logged
 * value is logged with the tag's name. Stop detaches the same handler, so calls should pair Start
 * with Stop.
 */
namespace Cognex.Designer.AuditTrail {
    internal class TagValueAuditor {
        private readonly Cognex.Designer.AuditTrail.AuditTrailService auditTrailService;
        private readonly Cognex.Designer.Core.Tags.ITag tag;
        /// <summary>
        /// Last value seen by the handler and compared to skip repeats; it starts null.
        /// </summary>
        private object lastValue;

        public TagValueAuditor(
            Cognex.Designer.Core.Tags.ITag tag,
            Cognex.Designer.AuditTrail.AuditTrailService auditTrailService) {
            this.auditTrailService = auditTrailService;
            this.tag = tag;
        }
        public void Start() {
            tag.HighPriorityValueChanged +=
                new System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs>(OnTagValueChanged);
            // The value read here is not stored in lastValue, so a first event carrying that same
            // value is still logged as a change.
            auditTrailService.Log(
                string.Format(
                    Cognex.Designer.AuditTrail.Properties.Resources.Value0InitiallySetTo1,
                    tag.Handle.Name,
                    tag.GetValue()),
                oG14ICTkhXFuJ4cKd5.xJYW4V9wT00TN2GT7T.vyrVx3WMi(580));
        }
        public void Stop() {
            tag.HighPriorityValueChanged -=
                new System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs>(OnTagValueChanged);
        }
        private void OnTagValueChanged(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e) {
            // An event whose sender is not an ITag is ignored.
            Cognex.Designer.Core.Tags.ITag localTag = sender as Cognex.Designer.Core.Tags.ITag;
            object localNewValue = e.CurrentValue;
            if (localTag == null) {
                return;
            }
            // object.Equals treats two nulls as equal, so null following null is skipped.
            if (object.Equals(localNewValue, lastValue)) {
                return;
            }

            lastValue = localNewValue;

            auditTrailService.Log(
                string.Format(
                    Cognex.Designer.AuditTrail.Properties.Resources.Value0ChangedTo1,
                    localTag.Handle.Name,
                    localNewValue),
                oG14ICTkhXFuJ4cKd5.xJYW4V9wT00TN2GT7T.vyrVx3WMi(580));
        }
    }
}
