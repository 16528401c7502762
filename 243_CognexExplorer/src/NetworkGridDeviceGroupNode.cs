/*
 * Represents a device group row in the network grid. Its name and images come from the wrapped
 * enumerator, and the size flag picks the large or small image.
 */
#pragma warning disable 1591

namespace Cognex.Explorer {
	using System;
	using System.Diagnostics.Contracts;
	using System.Diagnostics.CodeAnalysis;

	public class NetworkGridDeviceGroupNode : NetworkGridNode {
		public NetworkGridDeviceGroupNode(ISolmetorDeviceEnumerator enumerator, bool large) {
			Contract.Requires(enumerator != null);

			Enumerator = enumerator;
			IsLarge = large;
		}

		public override bool IsGroup => true;

		/// <summary>
		/// The SolmetorDeviceEnumerator.
		/// </summary>
		public ISolmetorDeviceEnumerator Enumerator { get; }

		/// <summary>
		/// Rename the group.  Only supports GroupDeviceEnumerators.
		/// </summary>
		public override string Name {
			get { return Enumerator.GroupName; }
			set {
				var gde = Enumerator as GroupDeviceEnumerator;
				// With any other enumerator, the new name is dropped and no change event fires.
				if(gde != null) {
					gde.UpdateName(value);
					FirePropertyChanged();
				}
			}
		}

		/// <summary>
		/// Access a field.
		/// </summary>
		public override object this[string name] {
			// Sends "Name" to the enumerator, because the base indexer only reads stored fields.
			get { return string.Equals(name, "Name") ? Name : base[name]; }
		}

		protected override void UpdateImage() {
			Image = IsLarge ? Enumerator.LargeImage : Enumerator.Image;
		}
	}
}
