// Stand-in for the OPC UA .NET stack's address-space types (Opc.Ua): node ids, names, node states and the
// attribute constants of the OPC UA specification. Values stay in memory; nothing is served on a network.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Opc.Ua
{
    public sealed class NodeId : IEquatable<NodeId>
    {
        public static readonly NodeId Null = new NodeId(0u, 0);
        public NodeId(uint value, ushort namespaceIndex = 0) { Identifier = value; NamespaceIndex = namespaceIndex; }
        public NodeId(string value, ushort namespaceIndex) { Identifier = value; NamespaceIndex = namespaceIndex; }
        public object Identifier { get; }
        public ushort NamespaceIndex { get; }
        public bool Equals(NodeId other) => !(other is null) && NamespaceIndex == other.NamespaceIndex && Equals(Identifier, other.Identifier);
        public override bool Equals(object obj) => Equals(obj as NodeId);
        public override int GetHashCode() => NamespaceIndex ^ (Identifier?.GetHashCode() ?? 0);
        public static bool operator ==(NodeId a, NodeId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(NodeId a, NodeId b) => !(a == b);
        public override string ToString() => (Identifier is string ? "ns=" + NamespaceIndex + ";s=" : "ns=" + NamespaceIndex + ";i=") + Identifier;
    }

    public class QualifiedName
    {
        public QualifiedName(string name, ushort namespaceIndex = 0) { Name = name; NamespaceIndex = namespaceIndex; }
        public string Name { get; }
        public ushort NamespaceIndex { get; }
        public static implicit operator QualifiedName(string name) => new QualifiedName(name);
        public override string ToString() => Name;
    }

    public class LocalizedText
    {
        public LocalizedText(string locale, string text) { Locale = locale; Text = text; }
        public string Locale { get; }
        public string Text { get; }
        public static implicit operator LocalizedText(string text) => new LocalizedText(null, text);
        public override string ToString() => Text;
    }

    public struct StatusCode
    {
        public StatusCode(uint code) { Code = code; }
        public uint Code { get; }
        public static implicit operator StatusCode(uint code) => new StatusCode(code);
    }

    public static class StatusCodes
    {
        public const uint Good = 0;
        public const uint BadNotWritable = 0x803B0000;
    }

    public class ServiceResult
    {
        public static readonly ServiceResult Good = new ServiceResult(StatusCodes.Good);
        public ServiceResult(StatusCode code) { StatusCode = code; }
        public StatusCode StatusCode { get; }
        public static implicit operator ServiceResult(uint code) => new ServiceResult(code);
    }

    public class ServiceResultException : Exception
    {
        public ServiceResultException(uint statusCode, string message) : base(message) { StatusCode = statusCode; }
        public uint StatusCode { get; }
    }

    public interface ISystemContext { }

    public interface IReference
    {
        NodeId ReferenceTypeId { get; }
        bool IsInverse { get; }
        NodeId TargetId { get; }
    }

    public class NodeStateReference : IReference
    {
        public NodeStateReference(NodeId referenceTypeId, bool isInverse, NodeId targetId) { ReferenceTypeId = referenceTypeId; IsInverse = isInverse; TargetId = targetId; }
        public NodeId ReferenceTypeId { get; }
        public bool IsInverse { get; }
        public NodeId TargetId { get; }
    }

    public class ReadOnlyList<T> : ReadOnlyCollection<T>
    {
        public ReadOnlyList(IList<T> list) : base(new List<T>(list)) { }
    }

    [Flags]
    public enum AttributeWriteMask : uint { None = 0, Description = 0x20, DisplayName = 0x40 }

    public static class AccessLevels
    {
        public const byte CurrentRead = 1;
        public const byte CurrentReadOrWrite = 3;
    }

    public static class EventNotifiers
    {
        public const byte None = 0;
        public const byte SubscribeToEvents = 1;
    }

    public static class ValueRanks
    {
        public const int Scalar = -1;
        public const int OneDimension = 1;
    }

    public static class ObjectIds { public static readonly NodeId ObjectsFolder = new NodeId(85u); }
    public static class ObjectTypeIds { public static readonly NodeId FolderType = new NodeId(61u); }
    public static class ReferenceTypes { public static readonly NodeId Organizes = new NodeId(35u); }
    public static class ReferenceTypeIds
    {
        public static readonly NodeId Organizes = new NodeId(35u);
        public static readonly NodeId HasProperty = new NodeId(46u);
        public static readonly NodeId HasComponent = new NodeId(47u);
    }
    public static class VariableTypeIds
    {
        public static readonly NodeId BaseDataVariableType = new NodeId(63u);
        public static readonly NodeId PropertyType = new NodeId(68u);
    }
    public static class DataTypeIds
    {
        public static readonly NodeId String = new NodeId(12u);
        public static readonly NodeId Argument = new NodeId(296u);
    }
    public static class BrowseNames
    {
        public const string InputArguments = "InputArguments";
        public const string OutputArguments = "OutputArguments";
    }

    /// <summary>The built-in data types of the specification (ids 1 to 15) for .NET types; arrays give rank 1.</summary>
    public static class DataTypes
    {
        private static readonly Type[] BuiltIn = { typeof(bool), typeof(sbyte), typeof(byte), typeof(short), typeof(ushort),
            typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(string),
            typeof(DateTime), typeof(Guid), typeof(byte[]) };

        public static NodeId GetDataTypeId(Type type)
        {
            if (type == null) return NodeId.Null;
            var index = Array.IndexOf(BuiltIn, type);
            if (index < 0 && type.IsArray && type != typeof(byte[])) index = Array.IndexOf(BuiltIn, type.GetElementType());
            return index < 0 ? NodeId.Null : new NodeId((uint)index + 1);
        }

        public static int GetValueRank(Type type) =>
            type != null && type.IsArray && type != typeof(byte[]) ? type.GetArrayRank() : ValueRanks.Scalar;
    }

    public class Argument
    {
        public string Name { get; set; }
        public LocalizedText Description { get; set; }
        public NodeId DataType { get; set; }
        public int ValueRank { get; set; }
    }

    public static class Utils
    {
        public static void Trace(Exception e, string message) => System.Diagnostics.Trace.WriteLine(message + " " + e);
    }

    public delegate void NodeStateChangedHandler(ISystemContext context, NodeState node);
    public delegate ServiceResult NodeValueSimpleEventHandler(ISystemContext context, NodeState node, ref object value);
    public delegate ServiceResult GenericMethodCalledEventHandler(ISystemContext context, MethodState method, IList<object> inputArguments, IList<object> outputArguments);

    public abstract class NodeState : IDisposable
    {
        private readonly List<BaseInstanceState> children = new List<BaseInstanceState>();
        private readonly List<IReference> references = new List<IReference>();

        public NodeId NodeId { get; set; }
        public QualifiedName BrowseName { get; set; }
        public LocalizedText DisplayName { get; set; }
        public string SymbolicName { get; set; }
        public AttributeWriteMask WriteMask { get; set; }
        public AttributeWriteMask UserWriteMask { get; set; }
        public IList<BaseInstanceState> Children => children;
        public IList<IReference> References => references;

        /// <summary>Raised by ClearChangeMasks: a node whose value changed tells its monitors.</summary>
        public event NodeStateChangedHandler StateChanged;

        public void AddReference(NodeId referenceTypeId, bool isInverse, NodeId targetId) =>
            references.Add(new NodeStateReference(referenceTypeId, isInverse, targetId));

        public void AddChild(BaseInstanceState child)
        {
            if (!children.Contains(child)) children.Add(child);
            child.Parent = this;
        }

        public void ClearChangeMasks(ISystemContext context, bool includeChildren)
        {
            StateChanged?.Invoke(context, this);
            if (includeChildren) foreach (var child in children) child.ClearChangeMasks(context, true);
        }

        public void Dispose() { Dispose(true); }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing) { foreach (var child in children) child.Dispose(); children.Clear(); StateChanged = null; }
        }
    }

    public abstract class BaseInstanceState : NodeState
    {
        protected BaseInstanceState(NodeState parent) { Parent = parent; }
        public NodeState Parent { get; internal set; }
        public NodeId ReferenceTypeId { get; set; }
        public NodeId TypeDefinitionId { get; set; }
    }

    public class BaseObjectState : BaseInstanceState
    {
        public BaseObjectState(NodeState parent) : base(parent) { }
        public byte EventNotifier { get; set; }
    }

    public class FolderState : BaseObjectState
    {
        public FolderState(NodeState parent) : base(parent) { }
    }

    public class BaseVariableState : BaseInstanceState
    {
        public BaseVariableState(NodeState parent) : base(parent) { }
        public object Value { get; set; }
        public DateTime Timestamp { get; set; }
        public StatusCode StatusCode { get; set; }
        public NodeId DataType { get; set; }
        public int ValueRank { get; set; }
        public byte AccessLevel { get; set; }
        public byte UserAccessLevel { get; set; }
        public bool Historizing { get; set; }
        public ReadOnlyList<uint> ArrayDimensions { get; set; }
        public NodeValueSimpleEventHandler OnSimpleWriteValue { get; set; }
    }

    public class BaseDataVariableState : BaseVariableState
    {
        public BaseDataVariableState(NodeState parent) : base(parent) { }
    }

    public class PropertyState<T> : BaseVariableState
    {
        public PropertyState(NodeState parent) : base(parent) { }
        public new T Value { get => (T)base.Value; set => base.Value = value; }
    }

    public class MethodState : BaseInstanceState
    {
        public MethodState(NodeState parent) : base(parent) { }
        public bool Executable { get; set; }
        public bool UserExecutable { get; set; }
        public GenericMethodCalledEventHandler OnCallMethod { get; set; }
        public PropertyState<Argument[]> InputArguments { get; set; }
        public PropertyState<Argument[]> OutputArguments { get; set; }
    }
}
