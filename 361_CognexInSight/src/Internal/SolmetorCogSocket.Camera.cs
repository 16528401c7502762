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

        /// <summary>Adds a sheet of the name to the job and makes it the current sheet.</summary>
        public Task AddSheetAsync(string name)
        {
            return PostAsync<object>("/job/app/addSheet", new object[] { name });
        }

        public Task RenameSheetAsync(string oldName, string newName)
        {
            return PostAsync<object>("/job/app/renameSheet", new object[] { oldName, newName });
        }

        /// <summary>The sensor's model name (as "IS-8402").</summary>
        public string Camera
        {
            get { return GetCameraInfo().ModelName; }
        }
    }
}
