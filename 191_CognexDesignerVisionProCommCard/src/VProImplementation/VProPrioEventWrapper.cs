/*
 * Exposes a VisionPro priority event through IPrioEvent by keeping one cached wrapper for each of
 * its collections: line causes, NDM causes and line responses. The constructor builds all three
 * wrappers. Each collection setter unwraps the supplied wrapper into the event and caches it, and
 * each getter returns the cached wrapper. When the base class reports a change, OnChanged rebuilds
 * the matching wrapper from the event's current collection, so later reads see the replacement.
 */
using Cognex.VisionPro.Comm;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.VisionPro;
using Cognex.Designer.VisionPro.CommCard.Helpers;

namespace Cognex.Designer.VisionPro.CommCard.VProImplementation
{
    public class VProPrioEventWrapper : VProChangingBaseWrapper, IPrioEvent
    {
        private readonly CogPrioEvent _cogPrioEvent;

        private VProCauseLineCollectionWrapper _vProCauseLineCollectionWrapper;
        private VProCauseNdmCollectionWrapper _vProCauseNdmCollectionWrapper;
        private VProResponseLineCollectionWrapper _vProResponseLineCollectionWrapper;

        public VProPrioEventWrapper(CogPrioEvent p)
            : base(p)
        {
            this._cogPrioEvent = p;

            // The NDM collection is cast explicitly, so construction throws if the event returns a
            // different collection type.
            _vProCauseNdmCollectionWrapper = new VProCauseNdmCollectionWrapper((CogPrioEventCauseNdmCollection)p.CausesNdm);
            _vProCauseLineCollectionWrapper = new VProCauseLineCollectionWrapper(_cogPrioEvent.CausesLine);
            _vProResponseLineCollectionWrapper = new VProResponseLineCollectionWrapper(_cogPrioEvent.ResponsesLine);
        }
        //ICauseLineCollection
        public ICauseLineCollection CausesLine
        {
            // The value must be a VProCauseLineCollectionWrapper, or the cast throws. The cached
            // wrapper is replaced before the event is assigned. If the wrapped object is not a
            // CogPrioEventCauseLineCollection, `as` hands the event null.
            set => _cogPrioEvent.CausesLine=(_vProCauseLineCollectionWrapper = (VProCauseLineCollectionWrapper)value).WrappedObject as CogPrioEventCauseLineCollection;
            get => _vProCauseLineCollectionWrapper;
        }
        public ICauseNdmCollection CausesNdm
        {
            set
            {
                // This does the same as the CausesLine setter in two steps: cache the wrapper,
                // then push its unwrapped collection into the event.
                _vProCauseNdmCollectionWrapper = (VProCauseNdmCollectionWrapper)value;
                _cogPrioEvent.CausesNdm = _vProCauseNdmCollectionWrapper.WrappedObject as CogPrioEventCauseNdmCollection;
            }
            get => _vProCauseNdmCollectionWrapper;
        }
        public string ID
        {
            get => _cogPrioEvent.ID;
        }

        public string Name
        {
            set => _cogPrioEvent.Name = value;
            get => _cogPrioEvent.Name;
        }
        public IResponseLineCollection ResponsesLine
        {
            set => _cogPrioEvent.ResponsesLine = (_vProResponseLineCollectionWrapper = (VProResponseLineCollectionWrapper)value).WrappedObject as CogPrioEventResponseLineCollection;
            get => _vProResponseLineCollectionWrapper;
        }

        public object WrappedObject
        {
            get => _cogPrioEvent;
        }

        protected override void OnChanged(LineChangedEventArgs e)
        {
            LineEnum changedLine = e.ChangedLine;
            switch (changedLine)
            {
                case LineEnum.LineCause:
                    {
                        // A new wrapper is created rather than mutating the old one, so any
                        // reference obtained earlier from CausesLine still points at the previous
                        // collection.
                        _vProCauseLineCollectionWrapper = new VProCauseLineCollectionWrapper((CogPrioEventCauseLineCollection)_cogPrioEvent.CausesLine);
                        break;
                    }
                case LineEnum.LineResponse:
                    {
                        _vProResponseLineCollectionWrapper = new VProResponseLineCollectionWrapper(_cogPrioEvent.ResponsesLine);
                        break;
                    }
                case LineEnum.NdmCause:
                    {
                        _vProCauseNdmCollectionWrapper = new VProCauseNdmCollectionWrapper((CogPrioEventCauseNdmCollection)_cogPrioEvent.CausesNdm);
                        break;
                    }
            }
            // The base handler runs only after the affected wrapper has been rebuilt. Other
            // LineEnum values rebuild nothing.
            base.OnChanged(e);
        }
    }
}
