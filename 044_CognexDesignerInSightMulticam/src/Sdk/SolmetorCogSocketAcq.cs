using System.Threading.Tasks;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight
{
    /// <summary>
    /// The acquisition resources of a sensor's web socket (under <see cref="Path"/>): the settings
    /// with their ranges, one setting read or written by name, the focus region, autofocus and the
    /// manual trigger. Failures reach the callers as the socket's network exceptions.
    /// </summary>
    public class SolmetorCogSocketAcq
    {
        internal const string Path = "/acq";

        private readonly SolmetorCogSocket mSocket;

        internal SolmetorCogSocketAcq(SolmetorCogSocket socket)
        {
            mSocket = socket;
        }

        /// <summary>Reads every acquisition setting, with its range and support flags.</summary>
        public SolmetorCogAcqSettings GetAcqSettings()
        {
            return SolmetorCogSocket.Wait(mSocket.GetAsync<SolmetorCogAcqSettings>(Path + "/settings"));
        }

        public Task<T> GetAcqSetting<T>(string name)
        {
            return mSocket.GetAsync<T>(Path + "/" + name);
        }

        /// <summary>Writes one setting and waits until the sensor took it.</summary>
        public void PutAcqSetting<T>(string name, T value)
        {
            SolmetorCogSocket.Wait(mSocket.PutAsync(Path + "/" + name, value));
        }

        public void PutAcqSetting(string name, object value)
        {
            PutAcqSetting<object>(name, value);
        }

        /// <summary>Puts every acquisition setting back to the sensor's defaults.</summary>
        public Task ResetToDefaults()
        {
            return mSocket.PostAsync<object>(Path + "/resetToDefaults", new object[0]);
        }

        public void DoAutofocus()
        {
            SolmetorCogSocket.Wait(mSocket.PostAsync<object>(Path + "/autofocus", new object[0]));
        }

        public void DoAutoWhiteBalance()
        {
            SolmetorCogSocket.Wait(mSocket.PostAsync<object>(Path + "/autoWhiteBalance", new object[0]));
        }

        /// <summary>Triggers one acquisition; wait blocks until the sensor acknowledged it.</summary>
        public void ManualTrigger(bool wait)
        {
            Task trigger = mSocket.PostAsync<object>(Path + "/trigger", new object[0]);
            if (wait)
                SolmetorCogSocket.Wait(trigger);
        }

        public Task PutFocusRegionSetting(SolmetorCogRegion region)
        {
            return mSocket.PutAsync(Path + "/focus/region", region);
        }

        public Task PutWhiteBalanceRegionSetting(SolmetorCogRegion region)
        {
            return mSocket.PutAsync(Path + "/whiteBalance/region", region);
        }

        public Task<SolmetorCogRegion> GetFocusRegionBounds()
        {
            return mSocket.GetAsync<SolmetorCogRegion>(Path + "/focus/regionBounds");
        }

        /// <summary>The step of the focus position: the smallest change the lens makes.</summary>
        public Task<double> GetAcqFocusPositionResolution()
        {
            return mSocket.GetAsync<double>(Path + "/focus/positionResolution");
        }
    }

    /// <summary>The I/O resources of a sensor's web socket (under <see cref="Path"/>).</summary>
    public class SolmetorCogSocketIo
    {
        internal const string Path = "/io";

        private readonly SolmetorCogSocket mSocket;

        internal SolmetorCogSocketIo(SolmetorCogSocket socket)
        {
            mSocket = socket;
        }

        public Task<SolmetorCogIoSettings> GetIoSettings()
        {
            return mSocket.GetAsync<SolmetorCogIoSettings>(Path + "/settings");
        }
    }
}
