/*
 * Wraps one CogPrioEvent, exposing its ID and Name and its cause-line, cause-NDM and response-line
 * collections as wrapper objects. The constructor builds the three collection wrappers once. When
 * the base class reports a line change through OnChanged, the matching wrapper is rebuilt from the
 * event's current collection, so the cached wrapper follows the underlying object. Each collection
 * setter casts the given interface to the concrete wrapper type and writes that wrapper's wrapped
 * collection back into the CogPrioEvent.
 */
using Cognex.Designer.Devices.IO;
using Cognex.VisionPro.Comm;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.VisionPro.CommCard.VProImplementation
{
    public class VProPrioEventWrapper : VProChangingBaseWrapper, IPrioEvent
    {
        readonly CogPrioEvent _vPrioEvent;
        private VProCauseLineCollectionWrapper _cogCausesLine;
        private VProCauseNdmCollectionWrapper _cogCausesNdm;
        private VProResponseLineCollectionWrapper _cogResponsesLine;

        public VProPrioEventWrapper(CogPrioEvent vPrioEvent) : base(vPrioEvent)
        {
            this._vPrioEvent = vPrioEvent;
            this._cogCausesLine = new VProCauseLineCollectionWrapper(this._vPrioEvent.CausesLine);
            this._cogCausesNdm = new VProCauseNdmCollectionWrapper(this._vPrioEvent.CausesNdm);
            this._cogResponsesLine = new VProResponseLineCollectionWrapper((CogPrioEventResponseLineCollection)_vPrioEvent.ResponsesLine);
        }

        /// <summary>
        /// VProEventCollectionWrapper compares this string to find the wrapper for a removed
        /// CogPrioEvent.
        /// </summary>
        public string ID => (string)_vPrioEvent.ID;

        public string Name
        {
            get => this._vPrioEvent.Name;
            set => this._vPrioEvent.Name = value;
        }

        public object WrappedObject => this._vPrioEvent;

        /// <summary>
        /// Wrappers are rebuilt before base.OnChanged runs, so listeners reached through the base
        /// call read the new collection wrapper.
        /// </summary>
        protected override void OnChanged(LineChangedEventArgs e)
        {
            switch (e.ChangedLine)
            {
                case LineEnum.KindCausesLine:
                    this._cogCausesLine = new VProCauseLineCollectionWrapper(this._vPrioEvent.CausesLine);
                    break;
                case LineEnum.KindResponsesLine:
                    _cogResponsesLine = new VProResponseLineCollectionWrapper(_vPrioEvent.ResponsesLine);
                    break;
                case LineEnum.KindCausesNdm:
                    this._cogCausesNdm = new VProCauseNdmCollectionWrapper(this._vPrioEvent.CausesNdm);
                    break;
                default:
                    break;
            }

            base.OnChanged(e);
        }

        public ICauseLineCollection CausesLine
        {
            get => this._cogCausesLine;
            set
            {
                // Throws InvalidCastException for any ICauseLineCollection that is not a
                // VProCauseLineCollectionWrapper; the field is assigned before the CogPrioEvent is
                // updated.
                this._cogCausesLine = (VProCauseLineCollectionWrapper)value;
                this._vPrioEvent.CausesLine = this._cogCausesLine.WrappedObject as CogPrioEventCauseLineCollection;
            }
        }

        public ICauseNdmCollection CausesNdm
        {
            get => this._cogCausesNdm;
            set
            {
                this._cogCausesNdm = (VProCauseNdmCollectionWrapper)value;
                this._vPrioEvent.CausesNdm = this._cogCausesNdm.WrappedObject as CogPrioEventCauseNdmCollection;
            }
        }

        public IResponseLineCollection ResponsesLine
        {
            get => this._cogResponsesLine;
            set
            {
                this._cogResponsesLine = (VProResponseLineCollectionWrapper)value;
                this._vPrioEvent.ResponsesLine = this._cogResponsesLine.WrappedObject as CogPrioEventResponseLineCollection;
            }
        }
    }
}
