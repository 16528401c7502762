using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Cognex.VisionPro{
  /// <summary>
  /// <para>This class holds data provided by the SegmentsRemoved event. The SegmentsRemoved event fires just prior to and in addition to the standard Changed event after one, or possibly several segments are deleted from the CogGeneralContour.</para>
  /// </summary>
[CogDocSummary("This class holds data provided by the SegmentsRemoved event. The SegmentsRemoved event fires just prior to and in addition to the standard Changed event after one, or possibly several segments are deleted from the CogGeneralContour.")]
public class CogSegmentsRemovedEventArgs: System.EventArgs{
    /// <summary>
    /// Both indices are documented as the first and last removed segment, which makes the range
    /// inclusive. A start of 3 and an end of 5 removes three segments: 5 - 3 + 1. When a single
    /// segment is removed, the two values are equal.
    /// </summary>
    private int _startIndex;
    private int _endIndex;
    /// <summary>
    /// <para>Construct the CogSegmentsRemovedEventArgs object with the supplied start index and end index.</para>
    /// </summary>
    /// <param name="startIndex">The index of the first removed segment.</param>
    /// <param name="endIndex">The index of the last removed segment.</param>
  [CogDocParam("startIndex", "The index of the first removed segment.")]
  [CogDocParam("endIndex", "The index of the last removed segment.")]
  [CogDocSummary("Construct the CogSegmentsRemovedEventArgs object with the supplied start index and end index.")]
  public CogSegmentsRemovedEventArgs (int startIndex, int endIndex){
      // The indices are stored without validation. The constructor does not enforce that
      // startIndex is no greater than endIndex, nor that either is non-negative.
      _startIndex=startIndex;
      _endIndex=endIndex;
    }
    /// <summary>
    /// <para>The index of the first removed segment.</para>
    /// </summary>
  [CogDocSummary("The index of the first removed segment.")]
  public int startIndex{
    get{
        return _startIndex;
    }
  }
    /// <summary>
    /// <para>The index of the last removed segment.</para>
    /// </summary>
  [CogDocSummary("The index of the last removed segment.")]
  public int endIndex{
    get{
        return _endIndex;
    }
  }
}
  /// <summary>
  /// <para>This class provides data for the Dragging and DraggingStopped events of graphic shapes.</para>
  /// </summary>
[CogDocSummary("This class provides data for the Dragging and DraggingStopped events of graphic shapes.")]
public class CogDraggingEventArgs: System.EventArgs{
    /// <summary>
    /// The handler receives the same graphic reference the caller passed in, not a copy. Changes a
    /// handler makes to it are therefore seen by the caller once the event returns.
    /// </summary>
    private ICogGraphicInteractive _dragGraphic;
    /// <summary>
    /// <para>Constructor for these EventArgs.  You typically will not need to use this method.</para>
    /// </summary>
  [CogDocSummary("Constructor for these EventArgs.  You typically will not need to use this method.")]
  public CogDraggingEventArgs (ICogGraphicInteractive dragGraphic){
      _dragGraphic=dragGraphic;
    }
    /// <summary>
    /// <para>The graphic, as moved to the current drag location.  Your handler is permitted to modify this graphic.</para>
    /// </summary>
  [CogDocSummary("The graphic, as moved to the current drag location.  Your handler is permitted to modify this graphic.")]
  public ICogGraphicInteractive DragGraphic{
    // The same object is returned on every read. Any edits made by one handler are visible to the
    // handlers that run after it.
    get{
        return _dragGraphic;
    }
  }
}
  /// <summary>
  /// <para>This class provides data for the LowToHigh and HighToLow events of <see cref="T:Cognex.VisionPro.CogInputLine"/>.</para>
  /// </summary>
[CogDocSummary("This class provides data for the LowToHigh and HighToLow events of <see cref=\"T:Cognex.VisionPro.CogInputLine\"/>.")]
public class CogInputLineEventArgs: System.EventArgs{
    /// <summary>
    /// The value is stored exactly as the constructor receives it, and no range is enforced.
    /// </summary>
    private int _overlap;
    /// <summary>
    /// <para>Constructor for these EventArgs.  You typically will not need to use this method.</para>
    /// </summary>
  [CogDocSummary("Constructor for these EventArgs.  You typically will not need to use this method.")]
  public CogInputLineEventArgs (int overlap){
      _overlap=overlap;
    }
    /// <summary>
    /// <para>Currently, always returns 0.</para>
    /// </summary>
  [CogDocSummary("Currently, always returns 0.")]
  public int Overlap{
    get{
        return _overlap;
    }
  }
}
  /// <summary>
  /// <para>This class provides data for the Evaluate event of <see cref="T:Cognex.VisionPro.CogMaximizer"/>.</para>
  /// </summary>
[CogDocSummary("This class provides data for the Evaluate event of <see cref=\"T:Cognex.VisionPro.CogMaximizer\"/>.")]
public class CogMaximizerEvaluateEventArgs: System.EventArgs{
    /// <summary>
    /// Position is read-only because the maximizer chooses it. Fitness and ContinueRunning are
    /// settable because they flow back from the handler to the maximizer.
    /// </summary>
    private int _Position;
    private int _Fitness;
    private bool _ContinueRunning;
    /// <summary>
    /// <para>Constructor for these EventArgs.  You typically will not need to use this method.</para>
    /// </summary>
  [CogDocSummary("Constructor for these EventArgs.  You typically will not need to use this method.")]
  public CogMaximizerEvaluateEventArgs (int position, int fitness, [MarshalAs(UnmanagedType.U1)] bool continueRunning){
      _Position=position;
      _Fitness=fitness;
      _ContinueRunning=continueRunning;
    }
    /// <summary>
    /// <para>The input value for the handler to evaluate.  This value is guaranteed to be in the range of values specified in the call to Execute.</para>
    /// </summary>
  [CogDocSummary("The input value for the handler to evaluate.  This value is guaranteed to be in the range of values specified in the call to Execute.")]
  public int Position{
    get{
        return _Position;
    }
  }
    /// <summary>
    /// <para>This value, which your event handler sets, is the output value that corresponds to the supplied Position value.</para>
    /// </summary>
  [CogDocSummary("This value, which your event handler sets, is the output value that corresponds to the supplied Position value.")]
  public int Fitness{
    get{
        return _Fitness;
    }
    // This is one of the few writable members in these event args. The handler writes its result
    // here, and whoever raised the Evaluate event reads it back after the handlers return. Until a
    // handler assigns it, it holds whatever fitness the constructor received.
    set{
        _Fitness=value;
    }
  }
    /// <summary>
    /// <para>Your handler should set a value of true to continue the maximization, or false to terminate it.  If you specify a value of false, the Execute function throws a CogMaximizerCancelledException.</para>
    /// </summary>
  [CogDocSummary("Your handler should set a value of true to continue the maximization, or false to terminate it.  If you specify a value of false, the Execute function throws a CogMaximizerCancelledException.")]
  public bool ContinueRunning{
    // The getter carries the same one-byte marshaling as the setter and the constructor parameter.
    // This keeps the value one byte wide whenever the property is reached through interop. If the
    // attribute is removed from only one side, the getter and setter marshal the bool at different
    // widths.
    [return: MarshalAs(UnmanagedType.U1)]
    get{
        return _ContinueRunning;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set{
        _ContinueRunning=value;
    }
  }
}
  /// <summary>
  /// <para>This class holds data provided by the VertexChanged event. The VertexChanged event fires in addition to the standard Changed event after the x-coordinate, y-coordinate, or both have changed for a single vertex.  The change may occur as a result of calling a Polygon&apos;s SetVertexX(), SetVertexY(), or SetVertex() methods.  It also may occur if the vertex position is manipulated interactively in a display.</para>
  /// </summary>
[CogDocSummary("This class holds data provided by the VertexChanged event. The VertexChanged event fires in addition to the standard Changed event after the x-coordinate, y-coordinate, or both have changed for a single vertex.  The change may occur as a result of calling a Polygon's SetVertexX(), SetVertexY(), or SetVertex() methods.  It also may occur if the vertex position is manipulated interactively in a display.")]
public class CogVertexChangedEventArgs: System.EventArgs{
    private int _index;
    private double _newX;
    private double _newY;
    /// <summary>
    /// <para>Construct the CogVertexChangedEventArgs object with the supplied index, x-coordinate, and y-coordinate. The x-coordinate and y-coordinate values reflect those of the specified vertex after the change has been made.</para>
    /// </summary>
    /// <param name="index">The index of the changed vertex. In the range of zero to one less than the number of vertices in the CogPolygon.</param>
    /// <param name="newX">The new x-coordinate.</param>
    /// <param name="newY">The new y-coordinate.</param>
  [CogDocSummary("Construct the CogVertexChangedEventArgs object with the supplied index, x-coordinate, and y-coordinate. The x-coordinate and y-coordinate values reflect those of the specified vertex after the change has been made.")]
  [CogDocParam("index", "The index of the changed vertex. In the range of zero to one less than the number of vertices in the CogPolygon.")]
  [CogDocParam("newX", "The new x-coordinate.")]
  [CogDocParam("newY", "The new y-coordinate.")]
  public CogVertexChangedEventArgs (int index, double newX, double newY){
      // The coordinates describe the vertex after the change. The prior position is not carried,
      // so a handler that needs it must keep its own copy.
      _index=index;
      _newX=newX;
      _newY=newY;
    }
    /// <summary>
    /// <para>The index of the changed vertex. In the range of zero to one less than the number of vertices in the CogPolygon.</para>
    /// </summary>
  [CogDocSummary("The index of the changed vertex. In the range of zero to one less than the number of vertices in the CogPolygon.")]
  public int Index{
    // The documented range runs from zero to one less than the vertex count. Unlike the add and
    // remove events, no -1 sentinel is described for this event.
    get{
        return _index;
    }
  }
    /// <summary>
    /// <para>The new x-coordinate.</para>
    /// </summary>
  [CogDocSummary("The new x-coordinate.")]
  public double NewX{
    get{
        return _newX;
    }
  }
    /// <summary>
    /// <para>The new y-coordinate.</para>
    /// </summary>
  [CogDocSummary("The new y-coordinate.")]
  public double NewY{
    get{
        return _newY;
    }
  }
}
  /// <summary>
  /// <para>This class holds data provided by the VertexAdded event. The VertexAdded event fires after one, or possibly several vertices are added to the CogPolygon as a result of calling AddVertex() or NumVertices().</para>
  /// </summary>
[CogDocSummary("This class holds data provided by the VertexAdded event. The VertexAdded event fires after one, or possibly several vertices are added to the CogPolygon as a result of calling AddVertex() or NumVertices().")]
public class CogVertexAddedEventArgs: System.EventArgs{
    private int _index;
    private double _newX;
    private double _newY;
    private int _newNumVertices;
    /// <summary>
    /// <para>Construct the CogVertexAddedEventArgs object with the supplied index, x-coordinate, y-coordinate, and new number of vertices. When the VertexAdded event has been caused by calling NumVertices() with an argument greater than the existing number of vertices, the index will be -1 (i.e. added to the end of the list of vertices) and the x-coordinate and y-coordinate will both be zero.</para>
    /// </summary>
    /// <param name="index">The index of the added vertex. -1 means that new vertices were added at the end until the number of vertices equaled newNumVertices.</param>
    /// <param name="newNumVertices">The new number of vertices in the CogPolygon.</param>
    /// <param name="newX">X-coordinate of the new vertex.</param>
    /// <param name="newY">Y-coordinate of the new vertex.</param>
  [CogDocSummary("Construct the CogVertexAddedEventArgs object with the supplied index, x-coordinate, y-coordinate, and new number of vertices. When the VertexAdded event has been caused by calling NumVertices() with an argument greater than the existing number of vertices, the index will be -1 (i.e. added to the end of the list of vertices) and the x-coordinate and y-coordinate will both be zero.")]
  [CogDocParam("newNumVertices", "The new number of vertices in the CogPolygon.")]
  [CogDocParam("index", "The index of the added vertex. -1 means that new vertices were added at the end until the number of vertices equaled newNumVertices.")]
  [CogDocParam("newY", "Y-coordinate of the new vertex.")]
  [CogDocParam("newX", "X-coordinate of the new vertex.")]
  public CogVertexAddedEventArgs (int index, double newX, double newY, int newNumVertices){
      // An index of -1 is a sentinel, not a position. It marks vertices appended to the end by a
      // NumVertices() call. In that case newX and newY are documented as zero, and only
      // newNumVertices tells how many vertices now exist.
      _index=index;
      _newX=newX;
      _newY=newY;
      _newNumVertices=newNumVertices;
    }
    /// <summary>
    /// <para>The index of the added vertex. -1 means that new vertices were added at the end until the number of vertices equaled newNumVertices.</para>
    /// </summary>
  [CogDocSummary("The index of the added vertex. -1 means that new vertices were added at the end until the number of vertices equaled newNumVertices.")]
  public int Index{
    // Check for -1 before using this as an array index. A -1 means one or more vertices were
    // appended at the end. The number added is not carried here, so it has to come from the
    // handler's own previous count. For example, a previous count of 4 and a NewNumVertices of 7
    // means three vertices were appended.
    get{
        return _index;
    }
  }
    /// <summary>
    /// <para>X-coordinate of the new vertex.</para>
    /// </summary>
  [CogDocSummary("X-coordinate of the new vertex.")]
  public double NewX{
    get{
        return _newX;
    }
  }
    /// <summary>
    /// <para>Y-coordinate of the new vertex.</para>
    /// </summary>
  [CogDocSummary("Y-coordinate of the new vertex.")]
  public double NewY{
    get{
        return _newY;
    }
  }
    /// <summary>
    /// <para>The new number of vertices in the CogPolygon.</para>
    /// </summary>
  [CogDocSummary("The new number of vertices in the CogPolygon.")]
  public int NewNumVertices{
    get{
        return _newNumVertices;
    }
  }
}
  /// <summary>
  /// <para>This class holds data provided by the VertexRemoved event. The VertexRemoved event fires after one, or possibly several vertices are removed from the CogPolygon as a result of calling RemoveVertex() or NumVertices().</para>
  /// </summary>
[CogDocSummary("This class holds data provided by the VertexRemoved event. The VertexRemoved event fires after one, or possibly several vertices are removed from the CogPolygon as a result of calling RemoveVertex() or NumVertices().")]
public class CogVertexRemovedEventArgs: System.EventArgs{
    private int _index;
    private int _newNumVertices;
    /// <summary>
    /// <para>Construct the CogVertexRemovedEventArgs object with the supplied index and new number of vertices. When the VertexRemoved event has been caused by calling NumVertices() with an argument less than the existing number of vertices, the index will be -1 (i.e. removed from the end of the list of vertices).</para>
    /// </summary>
    /// <param name="newNumVertices">The new number of vertices in the CogPolygon.</param>
    /// <param name="index">The index of the removed vertex. -1 means that vertices were removed at the end until the number of vertices equaled newNumVertices.</param>
  [CogDocParam("newNumVertices", "The new number of vertices in the CogPolygon.")]
  [CogDocParam("index", "The index of the removed vertex. -1 means that vertices were removed at the end until the number of vertices equaled newNumVertices.")]
  [CogDocSummary("Construct the CogVertexRemovedEventArgs object with the supplied index and new number of vertices. When the VertexRemoved event has been caused by calling NumVertices() with an argument less than the existing number of vertices, the index will be -1 (i.e. removed from the end of the list of vertices).")]
  public CogVertexRemovedEventArgs (int index, int newNumVertices){
      // An index of -1 marks vertices trimmed from the end by NumVertices(). In that case
      // newNumVertices is the only measure of what remains.
      _index=index;
      _newNumVertices=newNumVertices;
    }
    /// <summary>
    /// <para>The index of the removed vertex. -1 means that vertices were removed at the end until the number of vertices equaled newNumVertices.</para>
    /// </summary>
  [CogDocSummary("The index of the removed vertex. -1 means that vertices were removed at the end until the number of vertices equaled newNumVertices.")]
  public int Index{
    // Check for -1 before indexing. When it is -1, the number of vertices removed is the handler's
    // earlier count minus NewNumVertices. For example, 9 - 5 = 4 vertices were dropped from the
    // end.
    get{
        return _index;
    }
  }
    /// <summary>
    /// <para>The new number of vertices in the CogPolygon.</para>
    /// </summary>
  [CogDocSummary("The new number of vertices in the CogPolygon.")]
  public int NewNumVertices{
    get{
        return _newNumVertices;
    }
  }
}
  /// <summary>
  /// <para>This class holds data provided by the BulkChanged event. The BulkChanged event fires after a bulk change to the CogPolygon, such as a call to SetVertices() or loading from an archived polygon. Since the amount of changed data could be quite large, the BulkChanged event only reports the new number of vertices after the change.</para>
  /// </summary>
[CogDocSummary("This class holds data provided by the BulkChanged event. The BulkChanged event fires after a bulk change to the CogPolygon, such as a call to SetVertices() or loading from an archived polygon. Since the amount of changed data could be quite large, the BulkChanged event only reports the new number of vertices after the change.")]
public class CogBulkChangedEventArgs: System.EventArgs{
    private int _newNumVertices;
    /// <summary>
    /// <para>Construct the CogBulkChangedEventArgs object with the specified new number of vertices.</para>
    /// </summary>
    /// <param name="newNumVertices">The new number of vertices in the CogPolygon.</param>
  [CogDocParam("newNumVertices", "The new number of vertices in the CogPolygon.")]
  [CogDocSummary("Construct the CogBulkChangedEventArgs object with the specified new number of vertices.")]
  public CogBulkChangedEventArgs (int newNumVertices){
      // Only the resulting count is carried, not which vertices changed. A handler that depends on
      // vertex positions must re-read the whole polygon.
      _newNumVertices=newNumVertices;
    }
    /// <summary>
    /// <para>The new number of vertices in the CogPolygon.</para>
    /// </summary>
  [CogDocSummary("The new number of vertices in the CogPolygon.")]
  public int NewNumVertices{
    get{
        return _newNumVertices;
    }
  }
}
  /// <summary>
  /// <para>This class provides data for the BusConfigurationChanged event of 1394DCAM frame grabbers.</para>
  /// </summary>
[CogDocSummary("This class provides data for the BusConfigurationChanged event of 1394DCAM frame grabbers.")]
public class Cog1394DCAMBusConfigurationChangedEventArgs: System.EventArgs{
    /// <summary>
    /// The fields mirror the constructor's parameters one to one and are never changed after
    /// construction, so every property here is read-only.
    /// </summary>
    private bool unplugged_;
    private bool busReset_;
    private bool busResetInitiator_;
    private int busResetInitiatorNodeNumber_;
    private bool nodeNumberChanged_;
    private int hostNodeNumber_;
    private int nodeCount_;
    private int busGenerationCount_;
    /// <summary>
    /// <para>Constructor for these EventArgs.  You typically will not need to use this method.</para>
    /// </summary>
  [CogDocSummary("Constructor for these EventArgs.  You typically will not need to use this method.")]
  public Cog1394DCAMBusConfigurationChangedEventArgs ([MarshalAs(UnmanagedType.U1)] bool unplugged, [MarshalAs(UnmanagedType.U1)] bool busReset, [MarshalAs(UnmanagedType.U1)] bool busResetInitiator, int busResetInitiatorNodeNumber, [MarshalAs(UnmanagedType.U1)] bool nodeNumberChanged, int hostNodeNumber, int nodeCount, int busGenerationCount){
      unplugged_=unplugged;
      busReset_=busReset;
      busResetInitiator_=busResetInitiator;
      busResetInitiatorNodeNumber_=busResetInitiatorNodeNumber;
      nodeNumberChanged_=nodeNumberChanged;
      hostNodeNumber_=hostNodeNumber;
      nodeCount_=nodeCount;
      busGenerationCount_=busGenerationCount;
    }
    /// <summary>
    /// <para>True if the BusConfigurationChanged event is the result of the camera being unplugged.</para>
    /// </summary>
  [CogDocSummary("True if the BusConfigurationChanged event is the result of the camera being unplugged.")]
  public bool Unplugged{
    [return: MarshalAs(UnmanagedType.U1)]
    get{
        return unplugged_;
    }
  }
    /// <summary>
    /// <para>True if the BusConfigurationChanged event is the result of an IEEE 1394 bus reset.</para>
    /// </summary>
  [CogDocSummary("True if the BusConfigurationChanged event is the result of an IEEE 1394 bus reset.")]
  public bool BusReset{
    [return: MarshalAs(UnmanagedType.U1)]
    get{
        return busReset_;
    }
  }
    /// <summary>
    /// <para>True if the camera initiated the bus reset. Valid only if BusReset is true.</para>
    /// </summary>
  [CogDocSummary("True if the camera initiated the bus reset. Valid only if BusReset is true.")]
  public bool BusResetInitiator{
    [return: MarshalAs(UnmanagedType.U1)]
    get{
        return busResetInitiator_;
    }
  }
    /// <summary>
    /// <para>The node number of the device on the IEEE 1394 bus that was reported to have initiated the bus reset. Valid only if BusReset is true.</para>
    /// </summary>
  [CogDocSummary("The node number of the device on the IEEE 1394 bus that was reported to have initiated the bus reset. Valid only if BusReset is true.")]
  public int BusResetInitiatorNodeNumber{
    // This value, NodeNumberChanged, HostNodeNumber, NodeCount and BusGenerationCount are
    // documented as meaningful only when BusReset is true. When BusReset is false they hold
    // whatever the constructor received, so check BusReset before reading them.
    get{
        return busResetInitiatorNodeNumber_;
    }
  }
    /// <summary>
    /// <para>True if the node number of this camera changed as a result of the bus reset. Valid only if BusReset is true.</para>
    /// </summary>
  [CogDocSummary("True if the node number of this camera changed as a result of the bus reset. Valid only if BusReset is true.")]
  public bool NodeNumberChanged{
    [return: MarshalAs(UnmanagedType.U1)]
    get{
        return nodeNumberChanged_;
    }
  }
    /// <summary>
    /// <para>The node number of the host device on the IEEE 1394 bus. Will be in the range [0, 63]. Valid only BusReset is true.</para>
    /// </summary>
  [CogDocSummary("The node number of the host device on the IEEE 1394 bus. Will be in the range [0, 63]. Valid only BusReset is true.")]
  public int HostNodeNumber{
    get{
        return hostNodeNumber_;
    }
  }
    /// <summary>
    /// <para>The number of nodes on the IEEE 1394 bus. Will be in the range [2, 64]. Valid only if BusReset is true.</para>
    /// </summary>
  [CogDocSummary("The number of nodes on the IEEE 1394 bus. Will be in the range [2, 64]. Valid only if BusReset is true.")]
  public int NodeCount{
    // The documented range runs from 2 to 64 nodes, and the host node number runs from 0 to 63. A
    // valid host number is therefore always below NodeCount. For example, with 3 nodes the host is
    // 0, 1 or 2.
    get{
        return nodeCount_;
    }
  }
    /// <summary>
    /// <para>The IEEE 1394 bus generation count at the time of the bus reset. Will be in the range [0, 255]. This value rolls over, that is, the next value after 255 is 0. Valid only if BusReset is true.</para>
    /// </summary>
  [CogDocSummary("The IEEE 1394 bus generation count at the time of the bus reset. Will be in the range [0, 255]. This value rolls over, that is, the next value after 255 is 0. Valid only if BusReset is true.")]
  public int BusGenerationCount{
    // The generation count wraps at 256. To compare two readings, use modular arithmetic rather
    // than plain subtraction. For example, going from 254 to 1 is (1 - 254 + 256) % 256 = 3
    // generations, while 1 - 254 gives -253.
    get{
        return busGenerationCount_;
    }
  }
}
}
