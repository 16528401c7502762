/*
 * Runs system identification asynchronously for one host name. BeginIdentify only stores the
 * duration and returns this object as the async handle. DoTask passes the host name, that duration
 * and the base's abort event to a name-service identify helper.
 */
using System;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.InSight {
    /// <summary>
    /// Service that identifies an In-Sight system by its host name.
    /// </summary>
    public class TelvarenInSightIdentifyService: TelvarenAsyncMethodBackgroundThread, ITelvarenSystemIdentifyService {
        readonly string _address;
        TimeSpan _duration;

        public TelvarenInSightIdentifyService(string hostName): base(null) {
            _address = hostName;
        }

        public ITelvarenAsyncMethod BeginIdentify(TimeSpan duration) {
            _duration = duration;
            return this;
        }

        protected override void DoTask(object state) {
            TelvarenCogNamerIdentifyService service = new TelvarenCogNamerIdentifyService(_address);
            service.Identify(_duration, AbortEvent);
        }
    }
}
