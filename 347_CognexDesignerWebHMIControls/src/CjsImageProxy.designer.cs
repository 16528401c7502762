using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using System;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsImage")]
	[DefaultComponentName("Image")]
	[DisplayName("Image")]
	[Category("Controls")]
	[Description(typeof(ControlResources), "CjsImageProxy_Description")]
	public partial class CjsImageProxy : CjsControlBaseProxy
	{
		[DisplayName("Resource")]
		[Category(typeof(ControlResources), "CjsImageProxy_Props_Resource_Category")]
		[Editable()]
		[TypeEditor("webhmi_filteredcomboboxeditor", typeof(ResourceProvider))]
		[Saved, Bindable]
		public string Resource
		{
			get { return resource; }
			set 
			{
				if (!Object.Equals(value, resource))
				{
					resource = value;
					NotifyChange("Resource");
				}
			}
		}

		[DisplayName("Width")]
		[CategoryAttribute(typeof(ControlResources), "CjsImageProxy_Props_Width_Category")]
		[Editable()]
		[Saved, Bindable]
		public override Double Width
		{
			get { return width; }
			set
			{
				if (!Object.Equals(value, width))
				{
					width = value;
					NotifyChange("Width");
				}
			}
		}

		[DisplayName("Height")]
		[CategoryAttribute(typeof(ControlResources), "CjsImageProxy_Props_Height_Category")]
		[Editable()]
		[Saved, Bindable]
		public override Double Height
		{
			get { return height; }
			set
			{
				if (!Object.Equals(value, height))
				{
					height = value;
					NotifyChange(nameof(Height));
				}
			}
		}
	}
}
