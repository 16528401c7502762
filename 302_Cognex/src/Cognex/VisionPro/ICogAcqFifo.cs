using System;
using System.Drawing.Design;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
namespace Cognex.VisionPro
{
// ICogAcqFifo Interface
//
// [Remarks]
// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/CONTENT' />
/// <summary>
/// An acquisition fifo.
/// </summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/CONTENT' />
/// </remarks>
public interface ICogAcqFifo : Cognex.VisionPro.ICogChangedEvent
{
  /// <summary><para>
  /// Read or set the selected space name that is applied to each image
  /// returned from Acquire or CompleteAcquire.
  /// </para></summary>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="SelectedSpaceName"]/CONTENT' />
  /// </para></remarks>
  /// <value><para>
  /// The name of the coordinate space that is to be selected when an image is returned
  /// from Acquire or CompleteAcquire.  If this property is set to the name of a coordinate space
  /// that is not in the tree, this property will be ignored and the image will be returned
  /// with its unchanged <see cref="P:Cognex.VisionPro.ICogImage.SelectedSpaceName">selected space name</see>.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="SelectedSpaceName"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <exception cref="T:System.ArgumentNullException">Occurs when a null or empty string name is specified.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="SelectedSpaceName"]/exception[@cref="ArgumentNullException"]/CONTENT' /></exception>
  string SelectedSpaceName
  {
    // An unknown name is not reported as an error. The image simply comes back with its own
    // selected space, so a misspelt name shows up only in the returned images.
    get;
    // Null or empty throws ArgumentNullException. A valid name is applied to every image returned
    // from Acquire or CompleteAcquire, not only to the next one.
    set;
  }

  /// <summary><para>
  /// Reads or sets a custom space tree that will be copied into all images acquired from
  /// this acquisition fifo.  The tree provides advanced functions for managing coordinate spaces.
  /// </para></summary>
  /// <value><para>
  /// The custom coordinate space tree that will be copied into all images acquired from
  /// this acquisition fifo.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CoordinateSpaceTree"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <exception cref="T:System.ArgumentNullException">Occurs when a null value is specified.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CoordinateSpaceTree"]/exception[@cref="ArgumentNullException"]/CONTENT' /></exception>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CoordinateSpaceTree"]/CONTENT' />
  /// </para></remarks>
  CogCoordinateSpaceTree CoordinateSpaceTree
  {
    // The tree is copied into each acquired image, so an image returned earlier keeps the tree it
    // was given.
    get;
    // Null is rejected with ArgumentNullException. Since each image receives a copy, changing the
    // tree later affects only images acquired afterwards.
    set;
  }

  /// <summary><para>
  /// Read or set whether the timeout value is used.
  /// </para></summary>
  /// <value><para>
  /// True if the timeout value is used.
  /// If set to true, Timeout must also be specified.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="TimeoutEnabled"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <exception cref="T:System.Exception">Occurs when the Timeout value is not greater than zero.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="TimeoutEnabled"]/exception[@cref="Exception"]/CONTENT' /></exception>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="TimeoutEnabled"]/CONTENT' />
  /// </para></remarks>
  bool TimeoutEnabled
  {
    // The one-byte marshaling has to match how the unmanaged side stores this flag. Without it,
    // the default bool marshaling, which is wider than one byte, would apply and the value read
    // back could be wrong.
    [return : MarshalAs(UnmanagedType.U1)]
    get;
    // The setter needs the same one-byte marshaling as the getter so that writes and reads agree
    // on size. Change both attributes together or neither.
    [param : MarshalAs(UnmanagedType.U1)]
    set;
  }

  /// <summary><para>
  /// The desired pixel format for images acquired with this fifo.
  /// A conversion will be performed if different from AcquiredPixelFormat.
  /// </para></summary>
  /// <value><para>
  /// The <see cref="T:Cognex.VisionPro.CogPixelFormatConstants">pixel format</see> of the acquired image
  /// after any pixel conversions have been performed.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="OutputPixelFormat"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="OutputPixelFormat"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the specified format is not currently supported.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="OutputPixelFormat"]/exception[@cref="Exception"]/CONTENT' /></exception>
  CogImagePixelFormatConstants OutputPixelFormat
  {
    // When this differs from AcquiredPixelFormat(), every image is converted after capture. When
    // both are the same, no conversion is done.
    get;
    // An unsupported format throws rather than falling back to another format, so check support
    // before assigning.
    set;
  }

  /// <summary>
  /// Read or set the timeout in milliseconds used when calling Acquire or
  /// CompleteAcquire (typically used for handling the case of triggers that
  /// didn't occur).
  /// </summary>
  /// <value><para>
  /// Timeout in milliseconds.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Timeout"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Timeout"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when a value less than or equal to zero is specified.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Timeout"]/exception[@cref="Exception"]/CONTENT' /></exception>
  double Timeout
  {
    // Timeout must be greater than zero before TimeoutEnabled is set to true, or that setter
    // throws. The value is in milliseconds and, being a double, can be fractional: 250.0 waits a
    // quarter of a second.
    get;
    // Zero or negative values throw here rather than being clamped. A value assigned while
    // TimeoutEnabled is false is kept but has no effect on Acquire or CompleteAcquire until the
    // flag is turned on.
    set;
  }

  /// <summary>
  /// Camera port number which this fifo is attached to.
  /// </summary>
  /// <value><para>
  /// The value CameraPort takes on is device specific.  For the Cognex 8100 frame grabber it is dependent
  /// on how many cables and cameras are connected, but generally it will be in the range of 1 .. 12.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CameraPort"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CameraPort"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the associated frame grabber says the port number is not valid.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CameraPort"]/exception[@cref="Exception"]/CONTENT' /></exception>
  int CameraPort
  {
    // The valid range depends on the device and the cabling, so validate against the frame grabber
    // rather than a fixed bound.
    get;
    // The frame grabber decides whether the port number is valid and throws if it is not.
    // NumCameraPorts gives the count of physical ports for this fifo.
    set;
  }

  /// <summary>
  /// Frame grabber associated with this acquisition fifo.
  /// </summary>
  /// <value><para>
  /// This property defines the frame grabber that is acquiring images into this fifo.
  /// Since a frame grabber may have multiple fifos associated with it, this value tells
  /// you the source of the images.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="FrameGrabber"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="FrameGrabber"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when this fifo is not connected to a frame grabber.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="FrameGrabber"]/exception[@cref="Exception"]/CONTENT' /></exception>
  ICogFrameGrabber FrameGrabber
  {
    // Throws when the fifo is not connected to a frame grabber. Several fifos can share one
    // grabber, so this tells which source produced the images.
    get;
  }

  /// <summary>
  /// Video Format associated with this acquisition fifo.
  /// </summary>
  /// <value><para>
  /// Defines the video format being used for acquisitions made with this fifo.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="VideoFormat"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="VideoFormat"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the associated frame grabber has not yet been prepared.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="VideoFormat"]/exception[@cref="Exception"]/CONTENT' /></exception>
  string VideoFormat
  {
    // Throws until the associated frame grabber has been prepared, so read it after Prepare or
    // after an automatic prepare.
    get;
  }

  /// <summary>
  /// Number of physical camera ports available for this acquisition fifo.
  /// </summary>
  /// <value><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="NumCameraPorts"]/parameter[@retval="1"]/CONTENT' />
  /// </para></value>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="NumCameraPorts"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the associated frame grabber can't give a valid value.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="NumCameraPorts"]/exception[@cref="Exception"]/CONTENT' /></exception>
  int NumCameraPorts
  {
    // Throws when the frame grabber cannot report a valid count. Code that loops over ports
    // therefore has to handle the exception as well as a count.
    get;
  }

  /// <summary><para>
  /// Whether a fifo is automatically prepared after a property is changed. 
  /// Default is true.
  /// </para></summary>
  /// <value>
  /// <para>True if the fifo is automatically prepared after a property is changed, 
  /// false if it is not.
  /// </para><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="AutoPrepareEnabled"]/parameter[@retval="1"]/CONTENT' />
  /// </para>
  /// </value>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="AutoPrepareEnabled"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="Exception">Occurs when acquisition fails.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="AutoPrepareEnabled"]/exception[@cref="Exception"]/CONTENT' /></exception>
    bool AutoPrepareEnabled
  {
    // Uses the same one-byte bool marshaling as TimeoutEnabled, for the same reason. Keep the
    // getter and setter attributes in step.
    [return : MarshalAs(UnmanagedType.U1)]
    get;
    // Setting this can throw when acquisition fails. While it is false, property changes do not
    // prepare the fifo, so Prepare must run before it can take triggers immediately.
    [param : MarshalAs(UnmanagedType.U1)]
    set;
  }
    /// <summary>
    /// The <see cref="T:Cognex.VisionPro.CogPixelFormatConstants">pixel format</see> of
    /// the image as the camera acquires them.
    /// </summary>
    /// <returns><para>
    /// The <see cref="T:Cognex.VisionPro.CogPixelFormatConstants">pixel format</see> of
    /// the image as the camera acquires them.
    /// </para><para>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="AcquiredPixelFormat"]/parameter[@retval="1"]/CONTENT' />
    /// </para></returns>
    /// <remarks><para>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="AcquiredPixelFormat"]/CONTENT' />
    /// </para></remarks>
    /// <exception cref="Exception">Occurs when failed to get the frame grabber information.
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="AcquiredPixelFormat"]/exception[@cref="Exception"]/CONTENT' /></exception>
    CogImagePixelFormatConstants AcquiredPixelFormat();

  /// <summary><para>
  /// Acquire a new image.
  /// </para></summary>
  /// <param name="triggerNumber">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Acquire"]/parameter[@name="TriggerNumber"]/CONTENT' />
  /// </param>
  /// <returns>
  /// Returns the image that was acquired.  If there is an error capturing the image
  /// an exception will be thrown.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Acquire"]/parameter[@retval="1"]/CONTENT' /></returns>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Acquire"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the acquisition fifo is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Acquire"]/exception[@cref="Exception"]/CONTENT' />)</exception>
  ICogImage Acquire(out int triggerNumber);

  /// <summary><para>
  /// Acquire an object that can hold one of the following types: an image, a point cloud or a vision data container. 
  /// </para></summary>
  /// <param name="triggerNumber">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Acquire"]/parameter[@name="TriggerNumber"]/CONTENT' />
  /// </param>
  /// <returns><para>
  /// Returns a type that stores one of the types : an image, a point cloud or a vision data container.
  /// If there is an error acquiring an object, an exception will be thrown.
  /// </para></returns>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Acquire"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the acquisition fifo is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Acquire"]/exception[@cref="Exception"]/CONTENT' />)</exception>
  IPellaRioData AcquireVisionData(out int triggerNumber);

  /// <summary>
  /// Start a new acquisition. The returned value is a ticket that may be handed
  /// to CompleteAcquire.
  /// </summary>
  /// <returns>
  /// Returns a ticket that may be handed to CompleteAcquire to complete the acquisition.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="StartAcquire"]/parameter[@retval="1"]/CONTENT' /></returns>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="StartAcquire"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the acquisition fifo is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="StartAcquire"]/exception[@cref="Exception"]/CONTENT' />)</exception>
  int StartAcquire();

  /// <summary><para>
  /// Completes the acquisition specified by the given ticket and returns the acquired
  /// image.  If the ticket is omitted, or set to -1, the uncompleted acquire that was
  /// least recently started will be completed.
  /// </para></summary>
  /// <param name="requestedTicket">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquire"]/parameter[@name="RequestedTicket"]/CONTENT' />
  /// </param>
  /// <param name="ticket">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquire"]/parameter[@name="Ticket"]/CONTENT' />
  /// </param>
  /// <param name="triggerNumber">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquire"]/parameter[@name="TriggerNumber"]/CONTENT' />
  /// </param>
  /// <returns>
  /// Returns the image for the requested ticket. If there is an error capturing the image
  /// an exception will be thrown.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquire"]/parameter[@retval="1"]/CONTENT' /></returns>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquire"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the acquisition fifo is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquire"]/exception[@cref="Exception"]/CONTENT' />)</exception>
  ICogImage CompleteAcquire(int requestedTicket, out int ticket, out int triggerNumber);

  /// <summary><para>
  /// Completes the acquisition specified by the requested ticket and returns the acquired
  /// image.  This method is the same as <see cref="M:Cognex.VisionPro.ICogAcqFifo.CompleteAcquire(System.Int32,System.Int32@,System.Int32@)"/> 
  /// but passes and returns its results in an  <see cref="T:Cognex.VisionPro.ICogAcqInfo"/>.
  /// </para></summary>
  /// <param name="info">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquireEx"]/parameter[@name="info"]/CONTENT' />
  /// Contains information about the completed acquisition.
  /// </param>
  /// <returns>
  /// Returns the image for the requested ticket. If there is an error capturing the image
  /// an exception will be thrown.
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquire"]/parameter[@retval="1"]/CONTENT' /></returns>
  /// <exception cref="T:System.Exception">Occurs when the acquisition fifo is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquireEx"]/exception[@cref="Exception"]/CONTENT' />)</exception>
  ICogImage CompleteAcquireEx(ICogAcqInfo info);

  /// <summary><para>
  /// Returns an IPellaRioData that can hold one of the following types: an image, a point cloud or a vision data container.
  /// </para></summary>
  /// <param name="info">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquireEx"]/parameter[@name="info"]/CONTENT' />
  /// Contains information about the completed acquisition.
  /// </param>
  /// <returns><para>
  /// Returns a type that stores one of the types : an image, a point cloud or a vision data container.
  /// If there is an error acquiring an object, an exception will be thrown.
  /// </para></returns>
  /// <exception cref="T:System.Exception">Occurs when the acquisition fifo is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CompleteAcquireEx"]/exception[@cref="Exception"]/CONTENT' />)</exception>
  IPellaRioData CompleteAcquireVisionDataEx(ICogAcqInfo info);

  /// <summary><para>
  /// Flush all outstanding queued acquisitions.
  /// </para></summary>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Flush"]/CONTENT' />
  /// </para></remarks>
  /// <returns>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Flush"]/parameter[@retval="1"]/CONTENT' /></returns>
  /// <exception cref="T:System.Exception">Occurs when the acquisition fifo is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Flush"]/exception[@cref="Exception"]/CONTENT' />)</exception>
  void Flush();

  /// <summary>
  /// Returns the instantaneous state of the fifo.
  /// </summary>
  /// <param name="busy">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="GetFifoState"]/parameter[@name="Busy"]/CONTENT' />
  /// </param>
  /// <param name="numPending">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="GetFifoState"]/parameter[@name="NumPending"]/CONTENT' />
  /// </param>
  /// <param name="numReady">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="GetFifoState"]/parameter[@name="NumReady"]/CONTENT' />
  /// </param>
  /// <returns>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="GetFifoState"]/parameter[@retval="1"]/CONTENT' /></returns>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="GetFifoState"]/CONTENT' />
  /// </para></remarks>
  /// <exception cref="T:System.Exception">Occurs when the acquisition fifo is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="GetFifoState"]/exception[@cref="Exception"]/CONTENT' />)</exception>
  void GetFifoState(out int numPending, out int numReady, out bool busy);

  /// <summary>
  /// Prepare the fifo so it is ready to start taking triggers immediately.
  /// </summary>
  /// <returns>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Prepare"]/parameter[@retval="1"]/CONTENT' /></returns>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Prepare"]/CONTENT' />
  /// </para></remarks>
  ///<exception cref="T:System.Exception">Occurs when the acquisition is not properly prepared (consult the message for the exception
  /// for more details on what the exact problem is).
  /// (<include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="Prepare"]/exception[@cref="Exception"]/CONTENT' />)</exception>
    void Prepare();
    /// <summary>
    /// Cognex Internal use only.
    /// </summary>
    void Connect(Cognex.VisionPro.ICogFrameGrabber fg);
    /// <summary>
    /// Cognex Internal use only.
    /// </summary>
    [return : MarshalAs(UnmanagedType.U1)]
    bool GetInternal(ref double val, int select);
    /// <summary>
    /// Cognex Internal use only.
    /// </summary>
    [return : MarshalAs(UnmanagedType.U1)]
    bool SetInternal(double val, int select);

  /// <summary><para>
  /// Create an object in the event thread of this fifo. This allows single-threaded objects
  /// to sink acquisition events efficiently.
  /// </para></summary>
  /// <param name="progIDOrClassID">
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CreateEventSink"]/parameter[@name="ProgIDOrClassID"]/CONTENT' />
  /// </param>
  /// <returns>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CreateEventSink"]/parameter[@retval="1"]/CONTENT' /></returns>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="CreateEventSink"]/CONTENT' />
  /// </para></remarks>
  object CreateEventSink(string progIDOrClassID);

  /// <summary>
  /// Gets a CogDictionary object that can be used to store application-specific
  /// information for this acquisition fifo. Internal use only.
  /// </summary>
  /// <returns>The CogDictionary store for this acquisition fifo.</returns>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifo"]/function[@vbname="UserData"]/CONTENT' />
  /// </para></remarks>
  CogDictionary UserData{get;}


  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcq1394DCAM"/> interface for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcq1394DCAM Owned1394DCAMParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqBrightness"/> interface for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqBrightness OwnedBrightnessParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqBrightnessMultiChannel"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqBrightnessMultiChannel OwnedBrightnessMultiChannelParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqCameraCalibration"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqCameraCalibration OwnedCameraCalibrationParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqChargeTransferInterval"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqChargeTransferInterval OwnedChargeTransferIntervalParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqContrast"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqContrast OwnedContrastParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqContrastMultiChannel"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqContrastMultiChannel OwnedContrastMultiChannelParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqDigitalCameraGain"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqDigitalCameraGain OwnedDigitalCameraGainParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqExposure"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqExposure OwnedExposureParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqGenTLBuffers"/> interface   for a FIFO
  /// if one exists.
  /// </summary>
  ICogAcqGenTLBuffers OwnedGenTLBuffersParams { get; }
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqWhiteBalance"/> interface for a FIFO
  /// if one exists.
  /// </summary>
    ICogAcqWhiteBalance OwnedWhiteBalanceParams { get; }
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqHardwareImagePool"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqHardwareImagePool OwnedHardwareImagePoolParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqHorizontalAdjustment"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqHorizontalAdjustment OwnedHorizontalAdjustmentParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqLight"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqLight OwnedLightParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqLineScan"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqLineScan OwnedLineScanParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqLookupTable"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqLookupTable OwnedLookupTableParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqMasterClockFrequency"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqMasterClockFrequency OwnedMasterClockFrequencyParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqOffsetClamp"/> interface for   a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqOffsetClamp OwnedOffsetClampParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqROI"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqROI OwnedROIParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqReadoutDirection"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqReadoutDirection OwnedReadoutDirectionParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqSample"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqSample OwnedSampleParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqSettlingTime"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqSettlingTime OwnedSettlingTimeParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqSimultaneous"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqSimultaneous OwnedSimultaneousParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqStrobe"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqStrobe OwnedStrobeParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqStrobeDelay"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqStrobeDelay OwnedStrobeDelayParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqStrobePulseDuration"/> interface 
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqStrobePulseDuration OwnedStrobePulseDurationParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqSync"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqSync OwnedSyncParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqTrigger"/> interface   for a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqTrigger OwnedTriggerParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqTriggerFilter"/> interface for   a FIFO 
  /// if one exists.
  /// </summary>
  ICogAcqTriggerFilter OwnedTriggerFilterParams {get;}
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqCustomProperties"/> interface   for a FIFO
  /// if one exists.
  /// </summary>
  ICogAcqCustomProperties OwnedCustomPropertiesParams { get; }

  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqRangeImage"/> interface   for a FIFO
  /// if one exists.
  /// </summary>
  ICogAcqRangeImage OwnedRangeImageParams { get; }

  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqFieldCalibration"/> interface   for a FIFO
  /// if one exists.
  /// </summary>
  ICogAcqFieldCalibration OwnedFieldCalibrationParams { get; }


  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqGigEVisionTransport"/> interface  
  /// for a FIFO if one exists.
  /// </summary>
  ICogAcqGigEVisionTransport OwnedGigEVisionTransportParams { get; }
  /// <summary>
  /// Gets a <see cref="T:Cognex.VisionPro.ICogAcqProfileCamera"/> interface  
  /// for a FIFO if one exists.
  /// </summary>
    ICogAcqProfileCamera OwnedProfileCameraParams { get; }


  /// <summary>
  /// Occurs after an acquisition FIFO is flushed.
  /// </summary>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqFifoEvents"]/function[@title="Flushed"]/CONTENT' />
  /// </para></remarks>
  event System.EventHandler Flushed;
  /// <summary>
  /// Occurs when an acquisition FIFO determines that the camera's field of view can be
  /// changed without affecting the acquired image.
  /// </summary>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqMovePartEvent"]/CONTENT' />
  /// </para></remarks>
  event Cognex.VisionPro.CogMovePartEventHandler MovePart;
  /// <summary>
  /// Occurs after a FIFO has completed an acquisition, perhaps unsuccessfully.  If the
  /// acquisition was unsuccessful, Acquire or CompleteAcquire will return an error.  The
  /// acquisition may have been initiated by a call to Acquire, a call to StartAcquire, or
  /// by the acquisition system if you are using auto-trigger mode.
  /// </summary>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqCompleteEvent"]/function[@title="Complete"]/CONTENT' />
  /// </para></remarks>
  event Cognex.VisionPro.CogCompleteEventHandler Complete;
  /// <summary>
  /// Occurs after a FIFO has missed a trigger.  This usually means that triggers are
  /// coming in too fast to be processed.
  /// </summary>
  /// <remarks><para>
  /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqOverrunEvent"]/CONTENT' />
  /// </para></remarks>
  event Cognex.VisionPro.CogOverrunEventHandler Overrun;
};
}
