using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// The OCRMax auto-tune model data of a sheet's tools for the session, keyed by the model's
    /// name (the name of its auto-tune cell); added data is sent to the sensor's sheet.
    /// </summary>
    public class OcrMaxAutoTuneModelDataCache
    {
        private readonly SolmetorCogSocket mSocket;
        private readonly string mPath;
        private readonly Dictionary<string, byte[]> mData = new Dictionary<string, byte[]>();

        internal OcrMaxAutoTuneModelDataCache(SolmetorCogSocket socket, string sheetPath)
        {
            mSocket = socket;
            mPath = sheetPath + "/autoTuneModels/";
        }

        /// <summary>A copy of every cached entry.</summary>
        public Dictionary<string, byte[]> AllData
        {
            get
            {
                lock (mData)
                    return new Dictionary<string, byte[]>(mData);
            }
        }

        /// <summary>The entries whose model still has an OCRMax auto-tune cell of that name in the results.</summary>
        public Dictionary<string, byte[]> GetAllValidSessionData(SolmetorResultSet results)
        {
            var names = new HashSet<string>(results.Cells.Items
                .Where(c => c is SolmetorCellOcrMaxAutoTune && !string.IsNullOrEmpty(c.Name))
                .Select(c => c.Name));
            lock (mData)
                return mData.Where(x => names.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>Adds (or replaces) the models and sends each to the sensor.</summary>
        public void AddModelData(Dictionary<string, byte[]> data)
        {
            foreach (var pair in data)
            {
                lock (mData)
                    mData[pair.Key] = pair.Value;
                SolmetorCogSocket.Wait(mSocket.PutAsync(mPath + pair.Key, pair.Value));
            }
        }

        internal void Clear()
        {
            lock (mData)
                mData.Clear();
        }
    }
}
