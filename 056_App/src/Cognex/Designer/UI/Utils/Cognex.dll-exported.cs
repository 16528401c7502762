/*
 * Pairs a name with a WPF dependency property so that pairs holding the same name and the same
 * property instance compare equal and hash alike.
 */
using System.Windows;

namespace Cognex.Designer.UI.Utils
{
	internal class NamedDependencyProperty
	{
		private string name;

		private DependencyProperty property;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public DependencyProperty Property
		{
			get
			{
				return property;
			}
			set
			{
				property = value;
			}
		}

		public override bool Equals(object obj)
		{
			NamedDependencyProperty other = obj as NamedDependencyProperty;
			if (other == null)
			{
				return false;
			}
			if (Name != other.Name)
			{
				return false;
			}
			// The object cast makes this a reference comparison, so only the identical registered
			// property instance matches.
			return (object)Property == other.Property;
		}

		public override int GetHashCode()
		{
			// Name and Property must both be non-null before hashing, since each is dereferenced
			// here.
			int hashCode = Name.GetHashCode();
			return hashCode ^ Property.GetHashCode();
		}
	}
}
