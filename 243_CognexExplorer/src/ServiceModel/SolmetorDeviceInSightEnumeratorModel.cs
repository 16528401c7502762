using System.Collections.Generic;
using System.Linq;
using Cognex.Explorer;
using Cognex.Explorer.ServiceModel;
using Cognex.Extensions;
using Cognex.InSight.Controls;

namespace Cognex.Explorer.ServiceModel
{
    /// <summary>
    /// A fixed snapshot of the devices passed in. Refresh does nothing, and SensorListChanged is
    /// stored but never raised here.
    /// </summary>
    internal class SolmetorDeviceInSightEnumeratorModel : IInSightEnumeratorModel
    {
        private readonly List<IInSightModel> mModels;

        /// <summary>
        /// Occurs when the sensor list changes
        /// </summary>
        private SensorListChangedEventHandler mSensorListChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorDeviceInSightEnumeratorModel" /> class.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public SolmetorDeviceInSightEnumeratorModel(IEnumerable<ISolmetorDevice> devices)
        {
            // A null sequence gives an empty list, and devices that do not implement IInSightModel
            // are dropped.
            mModels = devices.OrEmpty().OfType<IInSightModel>().ToList();
        }

        /// <summary>
        ///   Gets the in sights.
        /// </summary>
        /// <value>The in sights.</value>
        IEnumerable<IInSightModel> IInSightEnumeratorModel.InSights
        {
            get { return mModels; }
        }

        /// <summary>
        /// Occurs when the sensor list changes
        /// </summary>
        event SensorListChangedEventHandler IInSightEnumeratorModel.SensorListChanged
        {
            add { mSensorListChanged += value; }
            remove { mSensorListChanged -= value; }
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        void IInSightEnumeratorModel.Refresh()
        {
        }
    }
}
