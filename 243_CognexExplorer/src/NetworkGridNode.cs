#pragma warning disable 1591

namespace Cognex.Explorer {
	using System;
	using System.Diagnostics.Contracts;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Net;
	using System.Runtime.CompilerServices;
	using System.Threading;

	/// <summary>
	/// A node in the network grid.  It's basically a "group" since the grid only required
	/// a hierarchical view for children.
	/// </summary>
	public abstract class NetworkGridNode : INotifyPropertyChanged, IEquatable<NetworkGridNode> {
		/// <summary>
		/// Used for hashing.
		/// </summary>
		private static int sId = int.MinValue;

		/// <summary>
		/// Is the image to use big or small?
		/// </summary>
		private bool mIsLarge;

		/// <summary>
		/// The parent node.
		/// </summary>
		private NetworkGridNode mParent;

		/// <summary>
		/// Fields in this node.  This is a bit faster than a DynamicPropertyCollection.
		/// </summary>
		private readonly Dictionary<string, object> mFields = new Dictionary<string, object>();

		/// <summary>
		/// The nodes of this group.
		/// </summary>
		private readonly BindingList<NetworkGridNode> mChildren = new BindingList<NetworkGridNode>();

		/// <summary>
		/// Should we fire property changed events?  This makes loading a bunch of items faster.
		/// </summary>
		protected bool FireChangedEvents { get; set; } = true;

		/// <summary>
		/// Init a node.
		/// </summary>
		public NetworkGridNode() {
			// making one base call is faster than making 9 individual calls at startup
			using(SuspendChangedEvents(false)) {
				// Interlocked keeps the ids unique across threads. Counting starts at
				// int.MinValue, so about four billion nodes can be created before ids repeat.
				HashKey = Interlocked.Increment(ref sId);
				Key = $"{HashKey}";
				// Each field is written once to set up its dictionary entry. Passing false means
				// no reset event is raised when the block ends.
				Image = null;
				Name = null;
				Type = null;
				IP = null;
				Version = null;
				MAC = null;
				Connection = null;
				ConnectionImage = null;
			}
		}

		/// <summary>
		/// Is this item a group?  By default, SolmetorDeviceGroups will be considered groups.
		/// </summary>
		public virtual bool IsGroup => false;

		/// <summary>
		/// The number of items in the group.
		/// </summary>
		public int Count => mChildren.Count;

		/// <summary>
		/// The hash key.
		/// </summary>
		public int HashKey { get; }

		/// <summary>
		/// The parent of this node.
		/// </summary>
		public NetworkGridNode Parent {
			get { return mParent; }
			private set {
				mParent = value;
				// ParentKey is derived here, so it stays in step with Parent and with the
				// hierarchy the grid builds from keys.
				ParentKey = mParent?.Key;
			}
		}

		/// <summary>
		/// The node's key.
		/// </summary>
		public string Key {
			get { return GetField<string>(); }
			private set { SetField(value); }
		}

		/// <summary>
		/// The key of the parent node.
		/// </summary>
		public string ParentKey {
			get { return GetField<string>(); }
			private set { SetField(value); }
		}

		/// <summary>
		/// Is the node large?
		/// </summary>
		public bool IsLarge {
			get { return mIsLarge; }
			set {
				// The flag is applied to the node before its children, and every node below
				// updates its own image.
				mIsLarge = value;
				UpdateImage();

				// change the flag of my children.
				foreach(var node in Children) {
					node.IsLarge = mIsLarge;
				}
			}
		}

		/// <summary>
		/// The node's image.
		/// </summary>
		public Image Image {
			get { return GetField<Image>(); }
			set { SetField(value); }
		}

		/// <summary>
		/// The name.
		/// </summary>
		public virtual string Name {
			get { return GetField<string>(); }
			set { SetField(value); }
		}

		/// <summary>
		/// The type.
		/// </summary>
		public string Type {
			get { return GetField<string>(); }
			set { SetField(value); }
		}

		/// <summary>
		/// The node's IP.
		/// </summary>
		public string IP {
			get { return GetField<string>(); }
			set {
				SetField(value);
				// Keeps IPValue in step with IP on every assignment, so the two always match.
				ParseIP(value);
			}
		}

		/// <summary>
		/// The numeric value of the IP.
		/// </summary>
		public int IPValue {
			// -1 stands for an address that could not be parsed, and may also hold when the grid
			// sorts on this value.
			get { return GetField<int>(); }
			private set {
				SetField(value);
			}
		}

		/// <summary>
		/// The design version.
		/// </summary>
		public string Version {
			get { return GetField<string>(); }
			set { SetField(value); }
		}

		/// <summary>
		/// The node's MAC.
		/// </summary>
		public string MAC {
			get { return GetField<string>(); }
			set { SetField(value); }
		}

		/// <summary>
		/// string to display in connection column.
		/// </summary>
		public string Connection {
			get { return GetField<string>(); }
			set { SetField(value); }
		}

		/// <summary>
		/// image to display in connection column.
		/// </summary>
		public Image ConnectionImage {
			get { return GetField<Image>(); }
			set { SetField(value); }
		}

		/// <summary>
		/// All the nodes in this group.  If this is not a group, this enumeration will be empty.
		/// </summary>
		public IEnumerable<NetworkGridNode> Children => mChildren;

		/// <summary>
		/// Access a field.
		/// </summary>
		public virtual object this[string name] {
			get {
				object result;
				if(!mFields.TryGetValue(name, out result)) {
					// A missing field returns a new, unique object instead of null, and nothing is
					// stored in the dictionary.
					result = new object();
				}

				return result;
			}
		}

		/// <summary>
		/// Fired when a property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Update the node's image.
		/// </summary>
		protected abstract void UpdateImage();

		/// <summary>
		/// Add a child node.
		/// </summary>
		public void Add(NetworkGridNode node) {
			Contract.Requires(node != null);

			// Parent is set before the child is added to the list, so BindingList listeners see
			// ParentKey already filled in.
			node.Parent = this;
			mChildren.Add(node);
		}

		/// <summary>
		/// Clear all the children.
		/// </summary>
		public void Clear() {
			foreach(var node in mChildren) {
				// Every child is detached before the list is cleared, so no former child keeps a
				// key pointing to this node.
				node.Parent = null;
			}
			mChildren.Clear();
		}

		/// <summary>
		/// Remove the specified node.
		/// </summary>
		public bool Remove(NetworkGridNode node) {
			var result = mChildren.Remove(node);
			if(result) {
				// Only a node that was actually removed is detached, so passing a node from
				// another parent leaves that node unchanged.
				node.Parent = null;
			}

			return result;
		}

		/// <summary>
		/// Get a fields value.
		/// </summary>
		protected T GetField<T>([CallerMemberName] string name = "") {
			object value;
			// A stored value of the wrong type, or a stored null, is replaced by default(T) and
			// written back.
			if(mFields.TryGetValue(name, out value) && value is T) {
				return (T)value;
			}

			var result = default(T);
			mFields[name] = result;
			
			return result;
		}

		/// <summary>
		/// Set a fields value.
		/// </summary>
		protected void SetField<T>(T value, [CallerMemberName] string name = "") {
			mFields[name] = value;
			// The value is stored even while events are suspended. Only the notification is
			// skipped.
			FirePropertyChanged(name);
		}

		/// <summary>
		/// Fire that the property value has changed.
		/// </summary>
		protected void FirePropertyChanged([CallerMemberName] string name = "") {
			if(FireChangedEvents) {
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// Suspend property changed events.
		/// </summary>
		/// <param name="reset">When resumed, should a pseudo-reset occur?</param>
		protected IDisposable SuspendChangedEvents(bool reset) {
			// The caller must dispose the result to turn events back on. Nested suspensions are
			// not counted, so the inner one turns events back on early.
			return new SuspendNotifyChangedEvents(this, reset);
		}

		/// <summary>
		/// The node's hash.
		/// </summary>
		public override int GetHashCode() => HashKey;

		/// <summary>
		/// Is this node the specified one?
		/// </summary>
		public override bool Equals(object obj) {
			var other = obj as NetworkGridNode;
			if(other == null) {
				return false;
			}

			return AreEqual(this, other);
		}

		/// <summary>
		/// Is this node the specified one?
		/// </summary>
		bool IEquatable<NetworkGridNode>.Equals(NetworkGridNode node) => AreEqual(this, node);

		/// <summary>
		/// Are they equal.
		/// </summary>
		private static bool AreEqual(NetworkGridNode x, NetworkGridNode y) {
			// Equality is identity by HashKey, so two nodes with the same device data are still
			// different nodes.
			return x.HashKey == y.HashKey;
		}

		/// <summary>
		/// Parse the string to a value.
		/// </summary>
		private void ParseIP(string value) {
			IPAddress ip;
			if(IPAddress.TryParse(value, out ip)) {
				// The bytes are in network order and are converted to machine byte order. An IPv6 address
				// contributes only its first four bytes.
				IPValue = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ip.GetAddressBytes(), 0));
			} else {
				IPValue = -1;
			}
		}

		/// <summary>
		/// Suspends property change events until disposed.
		/// </summary>
		private class SuspendNotifyChangedEvents : IDisposable {
			private NetworkGridNode mNode;
			private bool mReset;
			
			public SuspendNotifyChangedEvents(NetworkGridNode node, bool reset) {
				mNode = node;
				mNode.FireChangedEvents = false;
				mReset = reset;
			}

			public void Dispose() {
				if(mNode != null) {
					mNode.FireChangedEvents = true;
					if(mReset) {
						// A null property name tells WPF and WinForms binding that every property
						// has changed.
						mNode.FirePropertyChanged(null);
					}
					// Setting mNode to null makes a second Dispose do nothing.
					mNode = null;
				}
			}
		}
	}
}
