using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;



namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// The CogGetEventDelegates class walks through a specified object looking for weak and strong delegates.
    /// It then returns a Hashtable containing all weak and/or strong delegates found within
    /// the specified object which can then be used to unwind the listeners that are chained to this object and all of its sub-objects.
    /// </summary>
    public class CogGetEventDelegates
    {
        #region Constructors

        public CogGetEventDelegates()
        {
            this.mObjects = new ArrayList();
            this.mObjectNames = new ArrayList();
            this.mDelegateList = new Hashtable();
        }

        public CogGetEventDelegates(object subject)
        {
            this.mObjects = new ArrayList();
            this.mObjectNames = new ArrayList();
            this.mSubject = subject;
            this.mDelegateList = new Hashtable();
        }

        #endregion

        #region Public Properties

        public object Subject
        {
            get
            {
                return this.mSubject;
            }
            set
            {
                if (!object.Equals(this.mSubject, value))
                {
                    this.mSubject = value;
                }
            }
        }

        /// <summary>
        /// This Hashtable contains all delegates found, it and the Subject Property, are the
        /// only properties available for use through a CogGetEventDelegates instance
        /// </summary>
        public Hashtable DelegateList
        {
            get
            {
                return this.mDelegateList;
            }
        }

        #endregion

        #region Public Shared Methods

        public static Hashtable GetEventDelegates(object mObject, EventsModeConstants eventsMode)
        {
            CogGetEventDelegates tempGED = new CogGetEventDelegates(mObject);
            mEventMode = eventsMode;

            if (mObject != null)
            {
                tempGED.start();
            }

            return tempGED.DelegateList;
        }

        /// <summary>
        /// Call this method to get output of the result stored within a CogGetEventDelegates Hashtable object
        /// to a target location.
        /// </summary>
        /// <param name="toolName">You can use this to specify the tool that output originated from, or whatever description you want</param>
        /// <param name="delegateList">The output Hashtable from "GetEventDelegates" (CogGetEventDelegates class)</param>
        public static void LogDelegateList(String toolName, Hashtable delegateList)
        {
            StreamWriter logFile = new StreamWriter("C:\\GetEventDelegatesLog.txt", true);
            logFile.WriteLine("================================================================================");
            logFile.WriteLine("Date: {0}", DateTime.Now.ToString());
            logFile.WriteLine("Vision Tool: {0}", toolName);
            logFile.WriteLine("--------------------------------------------------------------------------------");

            foreach (DictionaryEntry de in delegateList)
            {
                try
                {
                    // a Weak Delegate contains a target (a Subject we can log)
                    GetEventDelegates_Delegate deleg = (GetEventDelegates_Delegate)de.Key;
                    if (deleg != null)
                    {
                        logFile.WriteLine("Path: {0} <WeakDelegate>\nObject: {1}\nMethod: {2}\n", de.Value.ToString(),
                            (deleg.Target is CogPropertyDescriptor) ? ((CogPropertyDescriptor)deleg.Target).Name : deleg.Target.ToString(),
                            deleg.Method.ToString());
                    }
                }
                catch
                {
                    // a Strong Delegate does not contain a target, but has an object reference we can log
                    Delegate deleg = (Delegate)de.Key;

                    if (deleg != null)
                    {
                        logFile.WriteLine("Path: {0}\nObject: {1}\nMethod: {2}\n", de.Value.ToString(), deleg.Target.ToString(), deleg.Method.ToString());
                    }
                }
            }

            logFile.WriteLine("================================================================================");
            logFile.WriteLine();
            logFile.Close();
        }

        #endregion

        #region Protected and Private Methods

        private void start()
        {
            if (this.mObjects.Count > 0)
            {
                this.mObjects.Clear();
            }

            if (this.mObjectNames.Count > 0)
            {
                this.mObjectNames.Clear();
            }

            // insert the top-level object
            this.mObjects.Add(this.mSubject);
            this.mObjectNames.Add(this.mSubject.GetType().Name);

            index = 0;
            this.getDelegates(mEventMode);
        }

        private void addDelegate(Delegate mDelegate, string mPath)
        {
            try
            {
                this.mDelegateList.Add(mDelegate, mPath);
            }
            catch (Exception ex)
            { // Display exceptional information
                System.Console.WriteLine("{0} :: {1} @ {2}", ex.Message, mDelegate.Method.ToString(), mPath);
            }
        }

        private bool addObject(object subObj, string newName)
        {
            if (subObj == null)
            {
                return false;
            }
            else
            {
                try
                {
                    if (this.mObjects.Contains(subObj))
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }

            this.mObjects.Add(subObj);
            this.mObjectNames.Add(newName);
            return true;
        }

        private EventsModeConstants getDelegateType(ref Delegate mDelegate)
        {
            if (mDelegate.Target.ToString().Contains("CogWeakChangedEventDelegate"))
            {
                CogWeakChangedEventDelegate tempWeakChangedDelegate = (CogWeakChangedEventDelegate)mDelegate.Target;

                if (tempWeakChangedDelegate.IsAlive)
                {
                    FieldInfo tempField = tempWeakChangedDelegate.GetType().GetField("_handlerMethod", BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                    // Convert back to a generic Delegate
                    MethodInfo tempGetMethod = (MethodInfo)tempField.GetValue(tempWeakChangedDelegate);
                    mDelegate = Delegate.CreateDelegate(typeof(GetEventDelegates_Delegate), tempWeakChangedDelegate.Target, tempGetMethod);

                    if (tempWeakChangedDelegate.Target.GetType().IsSubclassOf(typeof(UserControl)))
                    {
                        return EventsModeConstants.WeakChangedEvents | EventsModeConstants.EditControlEvents;
                    }
                    else
                    {
                        return EventsModeConstants.WeakChangedEvents;
                    }
                }
            }

            if (mDelegate.Target.GetType().IsSubclassOf(typeof(UserControl)))
            {
                return EventsModeConstants.EditControlEvents;
            }
            else
            {
                return EventsModeConstants.OtherEvents;
            }
        }

        private void getDelegates(EventsModeConstants returnEventsMode)
        {
            while (index < mObjects.Count)
            {
                Object tempParent = this.mObjects[index];
                this.index = this.index + 1;

                Type tempType = tempParent.GetType();
                Type tempBType = tempType;
                do
                {// Go through all properties
                    PropertyInfo[] xPropertyArray = tempBType.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                    // Go through fields
                    /* NOTE:
                     * Events are private fields. We need to find all private fields */
                    FieldInfo[] xFieldArray = tempBType.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

                    // process children.
                    ArrayList childList = new ArrayList();

                    // trying to avoid circularities.
                    foreach (PropertyInfo xPropInfo in xPropertyArray)
                    {
                        if (!xPropInfo.PropertyType.IsPrimitive &&
                            !xPropInfo.PropertyType.IsValueType &&
                            !xPropInfo.PropertyType.Equals(typeof(Pointer)) &&
                            !xPropInfo.PropertyType.FullName.Contains("System.Reflection") &&
                            !xPropInfo.PropertyType.FullName.Contains("String") &&
                            !xPropInfo.PropertyType.FullName.Contains("Constants") &&
                            !xPropInfo.ToString().Contains("PropertyValue") &&
                            !xPropInfo.ToString().Contains("StateFlags") &&
                            !xPropInfo.ToString().Contains("AccessibleObject"))
                        {
                            object[] indexerArray = new object[0]; // no indexer -> nothing to pass as argument...
                            object tempObj = null;
                            try
                            {
                                tempObj = xPropInfo.GetValue(tempParent, new object[0]);
                            }
                            catch
                            {
                                // that's okay we know that some Property.GetValue(..) won't work for our purpose,
                                // so let's move on.
                            }

                            if ((tempObj != null) &&
                                !tempObj.GetType().IsPrimitive &&
                                !tempObj.GetType().IsValueType &&
                                !tempObj.GetType().Equals(typeof(Pointer)) &&
                                !tempObj.GetType().ToString().Contains("System.Reflection") &&
                                !tempObj.GetType().Name.Equals("String") &&
                                !tempObj.GetType().Name.Contains("Constants") &&
                                !tempObj.GetType().Name.Contains("__ComObject"))
                            {
                                childList.Add(tempObj);
                                // add a new object item in mObjectNames - this maintains the paths through the tree 
                                this.addObject(tempObj, (string)this.mObjectNames[this.index - 1] + "." + xPropInfo.Name);
                            }
                        }
                    }

                    foreach (FieldInfo xFieldInfo in xFieldArray)
                    {
                        if (!xFieldInfo.FieldType.IsPrimitive &&
                            !xFieldInfo.FieldType.IsValueType &&
                            !xFieldInfo.FieldType.Equals(typeof(Pointer)) &&
                            !xFieldInfo.FieldType.FullName.Contains("System.Reflection") &&
                            !xFieldInfo.FieldType.FullName.Contains("String") &&
                            !xFieldInfo.FieldType.FullName.Contains("Constants") &&
                            !xFieldInfo.ToString().ToLower().Contains("propertyvalue") &&
                            !xFieldInfo.ToString().ToLower().Contains("stateflags") &&
                            !xFieldInfo.ToString().Contains("AccessibleObject"))
                        {
                            Delegate[] xDelegateList = null;
                            System.MulticastDelegate xMulticastDelegate = xFieldInfo.GetValue(tempParent) as System.MulticastDelegate;

                            if (xMulticastDelegate != null)
                            {
                                xDelegateList = xMulticastDelegate.GetInvocationList();
                            }

                            if (xDelegateList != null)
                            {
                                for (int i = 0; i < xDelegateList.Length; i++)
                                {
                                    Delegate xSingleDelegate = (Delegate)xDelegateList.GetValue(i);

                                    if (xSingleDelegate.Target != null)
                                    {
                                        EventsModeConstants tempDelegateType = this.getDelegateType(ref xSingleDelegate);
                                        if (tempDelegateType != EventsModeConstants.None)
                                        {
                                            if ((tempDelegateType & returnEventsMode) != EventsModeConstants.None)
                                            {
                                                this.addDelegate(xSingleDelegate, (string)this.mObjectNames[this.index - 1] + "." + xFieldInfo.Name);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    tempBType = tempBType.BaseType;
                } while (tempBType != null);

                // Look for a collection interface, and if it has one call it to read all members
                int numChildren = 0;
                MethodInfo tempMethodInfo = tempType.GetMethod("get_Count",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                if (tempMethodInfo != null)
                {// There is an Item with 1 indexer?
                    try
                    {
                        numChildren = (int)tempMethodInfo.Invoke(tempParent, null);
                    }
                    catch
                    {
                        numChildren = 0;
                    }

                    if (numChildren != 0)
                    {
                        tempMethodInfo = tempType.GetMethod("get_Item",
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(int) }, null);

                        // Get children
                        if (tempMethodInfo != null)
                        {
                            for (int cIndex = 0; cIndex < numChildren; cIndex++)
                            {
                                Object[] xIndexer = new Object[] { cIndex };
                                Object childObj = null;
                                try
                                {
                                    childObj = tempMethodInfo.Invoke(tempParent, xIndexer);
                                }
                                catch
                                {
                                }
                                if (childObj != null)
                                {
                                    // add a new object item in mObjectNames - this maintains the paths through the tree 
                                    this.addObject(childObj, (string)this.mObjectNames[this.index - 1] + ".Item[" + cIndex.ToString() + "]");
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Protected and Private Members

        private static EventsModeConstants mEventMode = EventsModeConstants.EditControlEvents; // default to these events only

        /// <summary>
        /// a generic index placeholder used while walking the objects
        /// </summary>
        private int index = 0;

        /// <summary>
        /// this Hashtable contains all of the delegates found after calling "getDelegates()"
        /// </summary>
        private Hashtable mDelegateList;

        /// <summary>
        /// an Object that this CogGetEventDelegates class will initially accept and search for delegates within and out from
        /// </summary>
        private Object mSubject;

        /// <summary>
        /// an ArrayList containing an Object list of all Objects that this algorithm searches through
        /// </summary>
        private ArrayList mObjects;

        /// <summary>
        /// an ArrayList containing a String list of all Objects that this algorithm searches through
        /// </summary>
        private ArrayList mObjectNames;

        public delegate void GetEventDelegates_Delegate(Object sender, CogChangedEventArgs e);

        public enum EventsModeConstants
        {
            All = EventsModeConstants.EditControlEvents
                                                    | EventsModeConstants.WeakChangedEvents
                                                    | EventsModeConstants.OtherEvents,
            None = 0,
            EditControlEvents = 1,
            WeakChangedEvents = 16,
            OtherEvents = 256
        }
        #endregion
    }
}
