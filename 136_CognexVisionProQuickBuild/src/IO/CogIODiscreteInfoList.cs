using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro.Implementation;
using static Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP;
using Cognex.VisionPro.QuickBuild.IO.Resources;

namespace Cognex.VisionPro.QuickBuild.IO
{
    /// <summary>
    /// A collection of <see cref="CogIODiscreteInfo"/> objects together with the input and output line settings.
    /// </summary>
    [Serializable]
    public class CogIODiscreteInfoList : CogSerializableChangedEventBase, IEnumerable
    {
        #region Property

        /// <summary>
        /// Gets CogIOInputLineInfoList instance
        /// </summary>
        public CogIOInputLineInfoList InputLineInfoList
        {
            get
            {
                return _inputLineInfoList;
            }
        }

        /// <summary>
        /// Gets CogIOOutputLineInfoList instance
        /// </summary>
        public CogIOOutputLineInfoList OutputLineInfoList
        {
            get
            {
                return _outputLineInfoList;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="CogIODiscreteInfo"/> at <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The index of the <see cref="CogIODiscreteInfo"/> to retrieve.</param>
        /// <returns>The <see cref="CogIODiscreteInfo"/> at <paramref name="index"/>.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> &lt; 0 or &gt;= <see cref="Count"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">Setting this property would cause two elements in the
        /// collection to have the same (<see cref="CogIODiscreteInfo.DeviceName"/>, <see cref="CogIODiscreteInfo.DeviceIndex"/>) pair.</exception>
        public CogIODiscreteInfo this[int index]
        {
            get
            {
                if (index < 0 || index >= _discreteInfoList.Count)
                {
                    throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(CogResourceKeys), "RkFoundInvalidDeviceIndex"));
                }

                // The stored object is returned as CogIODiscreteInfo. An element of another type
                // would come back as null.
                return _discreteInfoList[index] as CogIODiscreteInfo;
            }
            set
            {
                if (index < 0 || index >= _discreteInfoList.Count)
                {
                    throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(CogResourceKeys), "RkFoundInvalidDeviceIndex"));
                }
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // The pair is checked against every element except the one at index itself.
                // Storing any element whose (DeviceName, DeviceIndex) pair is present at another
                // position throws; replacing the element that holds it now is allowed.
                int existingIndex = FindIndex(value.DeviceName, value.DeviceIndex);
                if (existingIndex > -1 && existingIndex != index)
                {
                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOInfoIndexExists"), value.DeviceName, value.DeviceIndex.ToString()));
                }
                _discreteInfoList[index] = value;
            }
        }
        #endregion

        #region Private member variables
        private const long Sf0 = 1L;
        protected const long SfNextSf = 1L;
        ArrayList _discreteInfoList;
        private CogIOOutputLineInfoList _outputLineInfoList;
        private CogIOInputLineInfoList _inputLineInfoList;
        #endregion

        #region Constructor/destructor

        /// <summary>
        /// Builds an empty <see cref="CogIODiscreteInfoList"/>.
        /// </summary>
        public CogIODiscreteInfoList()
        {
            // All three lists start empty and are owned by this instance. The line-info properties
            // return these same objects, so callers change them in place.
            _discreteInfoList = new ArrayList();
            _outputLineInfoList = new CogIOOutputLineInfoList();
            _inputLineInfoList = new CogIOInputLineInfoList();
        }

        /// <summary>
        /// Constructs a deserialized instance.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data.</param>
        /// <param name="ctxt">The StreamingContext that contains contextual information about the source or destination.</param>
        public CogIODiscreteInfoList(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try
            {
                CogIOOutputLineInfoList outputList = info.GetValue("_outputLineInfoList", typeof(CogIOOutputLineInfoList)) as CogIOOutputLineInfoList;
                // Whatever is stored under this key is read but not kept. The two null checks
                // below only make sure both line lists exist after deserialization.
                if (_inputLineInfoList == null)
                    _inputLineInfoList = new CogIOInputLineInfoList();
                if (_outputLineInfoList == null)
                    _outputLineInfoList = new CogIOOutputLineInfoList();
            }
            catch
            {
                // This path runs when the stream has no "_outputLineInfoList" entry. It starts
                // with empty line lists and then fills the output list from four separately stored
                // fields.
                try
                {
                    _inputLineInfoList = new CogIOInputLineInfoList();
                    _outputLineInfoList = new CogIOOutputLineInfoList();
                    _outputLineInfoList.AcqCompleteInfo = info.GetValue("_acqCompleteInfo", typeof(CogIOOutputLineInfo)) as CogIOOutputLineInfo;
                    _outputLineInfoList.DataReadyInfo = info.GetValue("_dataReadyInfo", typeof(CogIOOutputLineInfo)) as CogIOOutputLineInfo;
                    _outputLineInfoList.MovePartInfo = info.GetValue("_movePartInfo", typeof(CogIOOutputLineInfo)) as CogIOOutputLineInfo;
                    // The value stored under "_jobBusyInfo" goes into LevelJobRunningInfo, so the
                    // stored key and the property name differ here.
                    _outputLineInfoList.LevelJobRunningInfo = info.GetValue("_jobBusyInfo", typeof(CogIOOutputLineInfo)) as CogIOOutputLineInfo;
                }
                catch (Exception)
                { }
            }
        }
        #endregion

        #region Public Methods and properties
        #region List interface

        /// <summary>
        /// Adds an element to the end of the collection.
        /// </summary>
        /// <param name="element">The element to add.</param>
        /// <exception cref="ArgumentException">
        /// This collection already contains the specified element.
        /// or this collection already contains an element with the same
        /// (<see cref="CogIODiscreteInfo.DeviceName"/>, <see cref="CogIODiscreteInfo.DeviceIndex"/>) pair.</exception>
        public void Add(CogIODiscreteInfo element)
        {
            if (_discreteInfoList.Contains(element))
            {
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkElementAlreadyExists"));
            }
            // Two checks are needed because Contains finds this exact object, while FindIndex
            // finds a different object that has the same key pair. Either would break the rule
            // that each pair appears only once.
            if (FindIndex(element.DeviceName, element.DeviceIndex) > -1)
            {
                throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOInfoIndexExists"), element.DeviceName, element.DeviceIndex.ToString()));
            }

            _discreteInfoList.Add(element);
        }

        /// <summary>
        /// Adds an element to the end of the collection.
        /// </summary>
        /// <param name="deviceName"><see cref="CogIODiscreteInfo.DeviceName"/></param>
        /// <param name="deviceIndex"><see cref="CogIODiscreteInfo.DeviceIndex"/></param>
        /// <exception cref="ArgumentException">
        /// This collection already contains an element with the same
        /// (<see cref="CogIODiscreteInfo.DeviceName"/>, <see cref="CogIODiscreteInfo.DeviceIndex"/>) pair.
        /// </exception>
        public void Add(string deviceName, int deviceIndex)
        {
            Add(new CogIODiscreteInfo(deviceName, deviceIndex));
        }

        /// <summary>
        /// Removes the first occurrence of a specific element from the collection.
        /// </summary>
        /// <param name="element">The element to remove.</param>
        /// <exception cref="ArgumentException">The collection does not contains the specified element.</exception>
        public void Remove(CogIODiscreteInfo element)
        {
            // Contains and Remove both use Equals. The element removed is the first one equal to
            // the argument.
            if (_discreteInfoList.Contains(element) == false)
            {
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkNotContainElement"));
            }

            _discreteInfoList.Remove(element);
        }

        /// <summary>
        /// Removes the element at the specified index of the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="ArgumentOutOfRangeException">index &lt; 0 or &gt;= <see cref="Count"/>.</exception>
        public void Remove(int index)
        {
            if (index < 0 || index >= _discreteInfoList.Count)
            {
                throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(CogResourceKeys), "RkFoundInvalidDeviceIndex"));
            }

            // Later elements shift down by one, so any indices held by callers become stale.
            _discreteInfoList.RemoveAt(index);
        }

        /// <summary>
        /// Removes the first occurrence of the collection's element 
        /// that has the specified device name and device index.
        /// </summary>
        /// <param name="deviceName">The device name to locate.</param>
        /// <param name="deviceIndex">The device index to locate.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="deviceIndex"/> is less than 0.</exception>
        /// <exception cref="ArgumentException">The collection does not contains an element that has the specified (<paramref name="deviceName"/>, <paramref name="deviceIndex"/>) pair.</exception>
        public void Remove(string deviceName, int deviceIndex)
        {
            // A negative deviceIndex is rejected before searching, even though FindIndex would
            // simply return -1 for it.
            if (deviceIndex < 0)
            {
                throw new ArgumentOutOfRangeException("deviceIndex", CogLocalizer.GetString(typeof(CogResourceKeys), "RkFoundInvalidDeviceIndex"));
            }

            int index = FindIndex(deviceName, deviceIndex);

            if (index < 0)
            {
                throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCannotFindCogIODiscreteInfo"), deviceName, deviceIndex.ToString()));
            }

            // The element found by its key pair is removed by position, so only that one element
            // goes, even if another equal object exists elsewhere.
            _discreteInfoList.RemoveAt(index);
        }

        /// <summary>
        /// Searches the elements in the list and returns the first element that has match the specified key pair.
        /// </summary>
        /// <param name="deviceName">The device name to locate.</param>
        /// <param name="deviceIndex">The device index to locate.</param>
        /// <returns>The first element that has match the specified key pair; otherwise null.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="deviceName"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="deviceIndex"/> is less than 0.</exception>
        public CogIODiscreteInfo GetCogIODiscreteInfo(string deviceName, int deviceIndex)
        {
            // Null names are rejected here, while FindIndex accepts null and can match an element
            // whose DeviceName is null.
            if (deviceName == null)
            {
                throw new ArgumentNullException("deviceName");
            }
            if (deviceIndex < 0)
            {
                throw new ArgumentOutOfRangeException("deviceIndex", CogLocalizer.GetString(typeof(CogResourceKeys), "RkFoundInvalidDeviceIndex"));
            }

            // This loop repeats FindIndex's case-sensitive match, but it returns the element
            // instead of its position.
            for (int i = 0; i < _discreteInfoList.Count; ++i)
            {
                if ((this[i].DeviceName == deviceName) && (this[i].DeviceIndex == deviceIndex))
                {
                    return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return _discreteInfoList.Count;
            }
        }

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            // Only the discrete device list is emptied. The input and output line settings are
            // kept.
            _discreteInfoList.Clear();
        }

        /// <summary>
        /// Retrieves an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>An enumerator that can iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The enumerator comes from ArrayList, so it throws if the list is changed during
            // enumeration.
            return _discreteInfoList.GetEnumerator();
        }
        #endregion

        #region Search method

        /// <summary>
        /// This is a linear scan that returns the first match or -1. The Add and setter checks keep
        /// at most one element per (DeviceName, DeviceIndex) pair, so "first" is the only match.
        /// DeviceName is compared with ==, so the match is case-sensitive.
        /// </summary>
        private int FindIndex(string name, int boardNumber)
        {
            for (int i = 0; i < _discreteInfoList.Count; ++i)
            {
                if ((this[i].DeviceName == name) && (this[i].DeviceIndex == boardNumber))
                {
                    return i;
                }
            }

            return -1;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Holds TCP/IP connection information about a particular device
    /// </summary>
    [Serializable]
    public class CogIOTCPIPInfo : CogIOInfo
    {
        #region Private members
        private const long Sf0 = 2L;
        protected const long SfNextSf = 2L;
        private DeviceMode _mode;
        private string _host;
        private int _portNumber;
        private CogIOStreamElementList _elementList;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the CogIOTCPIPInfo class.
        /// </summary>
        /// <param name="mode">Server/Client</param>
        /// <param name="host">TCP/IP server name or IP address</param>
        /// <param name="portNumber">TCP/IP port number</param>
        public CogIOTCPIPInfo(DeviceMode mode, string host, int portNumber)
            : this("TCPIP", mode, host, portNumber)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CogIOTCPIPInfo class.
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <param name="mode">Server/Client</param>
        /// <param name="host">TCP/IP server name or IP address</param>
        /// <param name="portNumber">TCP/IP port number</param>
        public CogIOTCPIPInfo(string deviceName, DeviceMode mode, string host, int portNumber)
            : base(deviceName)
        {
            _mode = mode;
            _host = host;
            _portNumber = portNumber;
            // Every instance built this way starts with its own empty element list.
            _elementList = new CogIOStreamElementList();
        }

        /// <summary>
        /// Initializes a new instance of the CogIOTCPIPInfo class.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="ctxt">Streaming context</param>
        public CogIOTCPIPInfo(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the collection object containing the result elements.
        /// </summary>
        public CogIOStreamElementList ElementList
        {
            get
            {
                return _elementList;
            }
        }


        /// <summary>
        /// Gets or sets the host name or IP address of the remote connection
        /// </summary>
        public string Host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the connection mode.
        /// </summary>
        public DeviceMode Mode
        {
            get
            {
                return _mode;
            }
        }

        /// <summary>
        /// Gets or sets the TCP/IP port number
        /// </summary>
        public int PortNumber
        {
            get
            {
                return _portNumber;
            }
            set
            {
                _portNumber = value;
            }
        }
        #endregion

        /// <summary>
        /// Apply new informatin
        /// </summary>
        /// <param name="mode">Server/Client</param>
        /// <param name="host">TCP/IP server name or IP address</param>
        /// <param name="portNumber">TCP/IP port number</param>
        public void Apply(DeviceMode mode, string host, int portNumber)
        {
            // Unlike the Mode property, which has no setter, this method can change the mode. The
            // element list is left as it is.
            _mode = mode;
            _host = host;
            _portNumber = portNumber;
        }
    }

    /// <summary>
    /// A collection of CogIOTCPIPInfo objects.
    /// </summary>
    [Serializable]
    public class CogIOTCPIPInfoList : CogSerializableChangedEventBase, IEnumerable
    {
        #region Overridden methods
        /// <summary>
        /// Method to Get the enumerator for the events
        /// </summary>
        /// <returns>An enumerator type object</returns>
        public System.Collections.IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        #endregion

        #region Public members
        /// <summary>
        /// Add a CogIOTCPIPInfo object.
        /// </summary>
        /// <param name="value">The CogIOTCPIPInfo object to add.</param>
        /// <exception cref="ArgumentException">The target object already contained in the collection.</exception>
        public void Add(CogIOTCPIPInfo value)
        {
            // Only object identity is checked. Two separate CogIOTCPIPInfo objects with the same
            // mode, host and port can both be added, and Find then returns the earlier one.
            AssertArgument(!list.Contains(value), "RkElementAlreadyExists");
            list.Add(value);
        }

        /// <summary>
        /// Remove all CogIOTCPIPInfo objects.
        /// </summary>
        public void Clear()
        {
            // An empty list stays valid. Find then returns null and FindIndex returns -1.
            list.Clear();
        }

        /// <summary>
        /// Determines whether the CogIOTCPIPInfo object exists in this collection.
        /// </summary>
        /// <param name="value"> The CogIOTCPIPInfo object to locate.</param>
        /// <returns>true if the value is contained; otherwise, false.</returns>
        public bool Contains(CogIOTCPIPInfo value)
        {
            return (list.Contains(value));
        }

        /// <summary>
        /// Get the zero-based index of the specified CogIOTCPIPInfo object.
        /// </summary>
        /// <param name="value">The CogIOTCPIPInfo object to locate.</param>
        /// <returns>
        /// The zero-based index of the value parameter if give value is found in this collection; 
        /// otherwise, -1.
        /// </returns>
        public int IndexOf(CogIOTCPIPInfo value)
        {
            return list.IndexOf(value);
        }

        /// <summary>
        /// Insert the CogIOTCPIPInfo object at a specified position in this collection.
        /// </summary>
        /// <param name="index">The index to place the value.</param>
        /// <param name="value">The CogIOTCPIPInfo object to insert.</param>
        public void Insert(int index, CogIOTCPIPInfo value)
        {
            // Insert does not check for duplicates, so the no-duplicate check in Add can be
            // bypassed here. ArrayList throws for an index below 0 or above Count. Count itself is
            // allowed and appends the value.
            list.Insert(index, value);
        }

        /// <summary>
        /// Determines whether the used collection is a fixed size or not.
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the used collection is a read-only or not.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Remove the CogIOTCPIPInfo object from the collection.
        /// </summary>
        /// <param name="value">The CogIOTCPIPInfo object to remove.</param>
        /// <exception cref="ArgumentException">The value isn't contained in the collection.</exception>
        public void Remove(CogIOTCPIPInfo value)
        {
            AssertArgument(list.Contains(value), "RkNotContainElement");
            list.Remove(value);
        }

        /// <summary>
        /// Remove the CogIOTCPIPInfo object from the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the CogIOTCPIPInfo object to remove.</param>
        /// <exception cref="ArgumentOutOfRangeException">index &lt; 0 or &gt;= <see cref="Count"/>.</exception>
        public void RemoveAt(int index)
        {
            // Only the upper bound is checked here. A negative index is passed on to ArrayList,
            // which throws its own ArgumentOutOfRangeException.
            AssertArgumentOutOfRange(index < list.Count, "RkFoundInvalidDeviceIndex", "index");
            list.RemoveAt(index);
        }

        /// <summary>
        /// Gets or sets the CogIOTCPIPInfo at the specified index.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The value is invalid, because index &lt; 0 or index &gt;= Count.</exception>
        public CogIOTCPIPInfo this[int index]
        {
            get
            {
                // Same bound rule as RemoveAt: index must be below Count. Negative values are
                // rejected by ArrayList itself.
                AssertArgumentOutOfRange(index < list.Count, "RkFoundInvalidDeviceIndex", "index");
                return list[index] as CogIOTCPIPInfo;
            }
            set
            {
                AssertArgumentOutOfRange(index < list.Count, "RkFoundInvalidDeviceIndex", "index");
                // The setter does no duplicate or null check, unlike Add.
                list[index] = value;
            }
        }

        /// <summary>
        /// Searches the elements in the list and returns the first element that has match the specified key pair.
        /// </summary>
        /// <param name="mode">The IO controling mode(Server/Client)</param>
        /// <param name="host">The host name or IP address of the TCP/IP connection</param>
        /// <param name="portNumber">The port number of the TCP/IP connection</param>
        /// <returns>The first element that has match the specified key pair; otherwise null.</returns>
        public CogIOTCPIPInfo GetTCPIPInfo(DeviceMode mode, string host, int portNumber)
        {
            return Find(mode, host, portNumber);
        }

        /// <summary>
        /// Copy the contents of this collection to the given object array.
        /// </summary>
        /// <param name="array">The array to add the contents of this collection to.</param>
        /// <param name="index">The starting index to add this container's data in the given array.</param>
        public void CopyTo(CogIOTCPIPInfo[] array, int index)
        {
            // The array must have room for Count elements starting at index, or ArrayList.CopyTo
            // throws.
            list.CopyTo(array, index);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the number of CogIOTCPIPInfo objects in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return list.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether access to this collection is synchronized (thread-safe).
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to this collection.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                // This is a private object created with each instance, so locking it does not
                // interfere with locks on the list itself.
                return syncRoot;
            }
        }
        #endregion

        #region Constructor/destructor

        /// <summary>
        /// Builds an empty <see cref="CogIOTCPIPInfoList"/>.
        /// </summary>
        public CogIOTCPIPInfoList()
        {
            list = new ArrayList();
        }

        /// <summary>
        /// Constructs a deserialized instance.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data.</param>
        /// <param name="ctxt">The StreamingContext that contains contextual information about the source or destination.</param>
        public CogIOTCPIPInfoList(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        #endregion

        #region Internal Methods

        private CogIOTCPIPInfo Find(DeviceMode mode, string host, int portNumber)
        {
            CogIOTCPIPInfo target = null;
            foreach (CogIOTCPIPInfo info in list)
            {
                // The host is compared without regard to case, so "PLC1" and "plc1" on the same
                // mode and port are the same connection. Mode and port must match exactly. Host is
                // upper-cased on both sides, so a null host on either side throws
                // NullReferenceException.
                if ((info.Mode == mode
                    && info.Host.ToUpper() == host.ToUpper()
                    && info.PortNumber == portNumber))
                {
                    target = info;
                    break;
                }
            }
            return target;
        }

        /// <summary>
        /// This returns the position of the first element matching mode, host and port. The host is
        /// compared without regard to case, and the result is -1 when nothing matches.
        /// </summary>
        private int FindIndex(DeviceMode mode, string host, int portNumber)
        {
            CogIOTCPIPInfo target = Find(mode, host, portNumber);
            if (target != null)
            {
                return IndexOf(target);
            }
            return -1;
        }
        #endregion

        #region Support functions
        private void AssertArgument(bool condition, string message)
        {
            if (condition == false)
                throw (new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), message)));
        }

        private void AssertArgumentOutOfRange(bool condition, string message, string argumentName)
        {
            if (condition == false)
                throw (new ArgumentOutOfRangeException(argumentName, CogLocalizer.GetString(typeof(CogResourceKeys), message)));
        }
        #endregion

        /// <summary>
        /// Apply new IO configuration information to the element that matches the old settings.
        /// </summary>
        /// <param name="oldMode">The current connection mode.</param>
        /// <param name="oldHost">The current host name or IP address.</param>
        /// <param name="oldPortNumber">The current port number.</param>
        /// <param name="newMode">The new connection mode.</param>
        /// <param name="newHost">The new host name or IP address.</param>
        /// <param name="newPortNumber">The new port number.</param>
        private void Apply(DeviceMode oldMode, string oldHost, int oldPortNumber,
            DeviceMode newMode, string newHost, int newPortNumber)
        {
            // Only the first element matching the old settings is updated. If nothing matches, the
            // call has no effect and does not throw.
            CogIOTCPIPInfo target = Find(oldMode, oldHost, oldPortNumber);
            if (target != null)
            {
                // The element is changed in place, so every holder of this reference sees the new
                // mode, host and port.
                target.Apply(newMode, newHost, newPortNumber);
            }
        }

        #region Private members
        private ArrayList list;
        private object syncRoot = new object();
        #endregion
    }

    /// <summary>
    /// Provides information related to InputEvent.
    /// </summary>
    public class CogIOInputEventArgs : EventArgs
    {
        private CogIOInfo _deviceInfo;
        /// <summary>
        /// Gets the device name
        /// </summary>
        public string DeviceName
        {
            // The name is read from the device info each time, so a later change to that object
            // shows up here.
            get { return _deviceInfo.DeviceName; }
        }

        /// <summary>
        /// Initializes a new instance of the CogIOInputEventArgs class.
        /// </summary>
        /// <param name="deviceInfo">
        /// Device information.
        /// </param>
        public CogIOInputEventArgs(CogIOInfo deviceInfo)
        {
            // A null device info is rejected here, so DeviceName below can read _deviceInfo
            // without a null check. The exception thrown is ArgumentException, not
            // ArgumentNullException.
            if (deviceInfo == null)
            {
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkInvalidDeviceInfo"));
            }
            _deviceInfo = deviceInfo;
        }
    }
}
