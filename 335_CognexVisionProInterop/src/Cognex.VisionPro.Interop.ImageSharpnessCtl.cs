namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using System.Collections;


    // Helper class containing Event related functions for CogImageSharpnessEdit.
    internal sealed partial class __CogImageSharpnessEdit_EventProvider : __CogImageSharpnessEdit_Event, IDisposable
    {
        // IConnectionPointContainer interface pointer.
        private IConnectionPointContainer m_ConnectionPointContainer;
        // Our ConnectionPoint interface pointer.
        private IConnectionPoint m_ConnectionPoint;
        // List of EventSinks.
        private ArrayList m_aEventSinkHelpers;

        // Method to initialize the object.
        private void Init()
        {
            // The COM object must implement IConnectionPointContainer.
            IConnectionPointContainer ConnectionPointContainer = m_ConnectionPointContainer;

            // Compute the GUID from the event interface type.
            System.Guid guidSourceIID = new System.Guid(0x8347121E, 0x6825, 0x49be, 0xb9, 0x49, 0x95, 0xf1, 0x12, 0xae, 0xa6, 0xba);

            // Find the connection point.
            ConnectionPointContainer.FindConnectionPoint(ref guidSourceIID, out m_ConnectionPoint);

            // Create the list that will hold our event sink helpers.
            m_aEventSinkHelpers = new ArrayList();
        }

        // Method called to add an event sink.
        public void add_Resize(__CogImageSharpnessEdit_ResizeEventHandler d)
        {
            // Lazy Init and all list changes happen under the same lock that remove_Resize takes.
            lock (this)
            {
                // We need to make sure everything has been initialized at this pt
                if (m_ConnectionPoint == null)
                    Init();

                // Create a new sink.
                __CogImageSharpnessEdit_SinkHelper EvSink = new __CogImageSharpnessEdit_SinkHelper();
                int Cookie;
                // Each handler gets its own sink and connection, so adding the same delegate twice
                // creates two connections and needs two removals. Unadvise needs the returned
                // cookie.
                m_ConnectionPoint.Advise(EvSink, out Cookie);
                EvSink.m_dwCookie = Cookie;
                EvSink.m_ResizeDelegate = d;
                m_aEventSinkHelpers.Add(EvSink);
            }
        }

        // Method called to remove an event sink.
        public void remove_Resize(__CogImageSharpnessEdit_ResizeEventHandler d)
        {
            lock (this)
            {
                // If there are any sinks.
                if (m_aEventSinkHelpers != null)
                {
                    // Loop through the existing event sinks to find the one pointing 
                    // to the same object as the one let by the delegate.
                    int Count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        __CogImageSharpnessEdit_SinkHelper TempSinkHelper = (__CogImageSharpnessEdit_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality compares the target and the method, not the instance.
                        if (TempSinkHelper.m_ResizeDelegate != null && TempSinkHelper.m_ResizeDelegate.Equals(d))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(TempSinkHelper.m_dwCookie);

                            // If there are no more event sinks, free all resources.
                            if (Count == 1)
                            {
                                // Count was taken before the removal, so 1 means the list is now
                                // empty. Clearing the connection point makes the next add_Resize
                                // call Init again, which builds a new list.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // Count still holds the size before RemoveAt, so the loop must stop
                            // here or it would index past the end; only the first matching sink is
                            // removed.
                            break;
                        }
                    }
                }
            }
        }

        // Constructor.
        public __CogImageSharpnessEdit_EventProvider(object ObjToWrap)
        {
            // The cast throws InvalidCastException here if the object has no connection points.
            m_ConnectionPointContainer = (IConnectionPointContainer)ObjToWrap;
        }

        // Method called to dispose the object.
        public void Dispose()
        {
            lock (this) { if (m_ConnectionPoint != null) { foreach (__CogImageSharpnessEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
            GC.SuppressFinalize(this);
        }
    };
};
