/*
 * Converts between remote Ref values and InSight Image wrappers in both directions; a Ref becomes
 * an Image only when its content type matches the image filter's extension.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.InSight;
using Cognex.Designer.Remote;

namespace ImageRefConverters {
	class ImageRefConverter: TypeConverter {
		/// <inheritdoc />
		public override bool CanConvertFrom(ITypeDescriptorContext c, Type o) {
			if (o == typeof(Ref)) return true;
			return base.CanConvertFrom(c, o);
		}

		/// <inheritdoc />
		public override object ConvertFrom(ITypeDescriptorContext c, System.Globalization.CultureInfo o, object s) {
			Ref r;
			// The content-type comparison ignores case, and a Ref with any other content type is
			// passed on to the base converter.
			if (s is Ref && (r = (Ref)s).ContentType.Equals(ImageFilter.GetExtension(), StringComparison.OrdinalIgnoreCase)) {
				return new Image() { Ref = r };
			}
			else {
				return base.ConvertFrom(c, o, s);
			}
		}

		/// <inheritdoc />
		public override bool CanConvertTo(ITypeDescriptorContext c, Type o) {
			return o == typeof(Ref);
		}

		/// <inheritdoc />
		public override object ConvertTo(ITypeDescriptorContext c, System.Globalization.CultureInfo o, object s, Type t) {
			Image sa;
			if (s is Image && (sa = (Image)s) != null) {
				if (t == typeof(Ref)) return sa.Ref;
			}
			// Any other source or target type yields null instead of a base-class conversion.
			return null;
		}
	}
}
