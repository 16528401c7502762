using System.Threading.Tasks;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// The sensor-wide resources of the web socket that part 044's multi-camera device (and 040's
    /// sheet block) use: acquisition, I/O, the sensor's info and temperature, the job's sheets.
    /// </summary>
    public partial class SolmetorCogSocket
    {
        private SolmetorCogSocketAcq mAcq;
        private SolmetorCogSocketIo mIo;

        public SolmetorCogSocketAcq Acq
        {
            get { return mAcq ?? (mAcq = new SolmetorCogSocketAcq(this)); }
        }

        public SolmetorCogSocketIo Io
        {
            get { return mIo ?? (mIo = new SolmetorCogSocketIo(this)); }
        }

        public SolmetorCogCamInfo GetCameraInfo()
        {
            return Wait(GetAsync<SolmetorCogCamInfo>("/cam/info"));
        }

        /// <summary>The sensor's internal temperature in degrees Celsius.</summary>
        public Task<double> GetTemperatureAsync()
        {
            return GetAsync<double>("/cam/temperature");
        }

        /// <summary>The names of the sheets the job holds.</summary>
        public Task<string[]> GetSheetNames()
        {
            return GetAsync<string[]>("/job/app/sheets");
        }

        public Task RemoveSheetAsync(string name)
        {
            return PostAsync<object>("/job/app/removeSheet", new object[] { name });
        }
    }
}
