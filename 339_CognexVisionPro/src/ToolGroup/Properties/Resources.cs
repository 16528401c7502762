namespace Cognex.VisionPro.ToolGroup.Properties
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal Resources() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.VisionPro.ToolGroup.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static global::System.Drawing.Icon blockinput {
			get {
				object obj = ResourceManager.GetObject("blockinput", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		internal static global::System.Drawing.Icon blockoutput {
			get {
				object obj = ResourceManager.GetObject("blockoutput", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		internal static global::System.Drawing.Icon CogToolBlock {
			get {
				object obj = ResourceManager.GetObject("CogToolBlock", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		internal static global::System.Drawing.Icon CogToolBlockCS {
			get {
				object obj = ResourceManager.GetObject("CogToolBlockCS", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		internal static global::System.Drawing.Icon CogToolBlockProtected {
			get {
				object obj = ResourceManager.GetObject("CogToolBlockProtected", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		internal static global::System.Drawing.Icon CogToolBlockVB {
			get {
				object obj = ResourceManager.GetObject("CogToolBlockVB", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		internal static global::System.Drawing.Icon CogToolGroup {
			get {
				object obj = ResourceManager.GetObject("CogToolGroup", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		internal static global::System.Drawing.Icon CogToolGroupCS {
			get {
				object obj = ResourceManager.GetObject("CogToolGroupCS", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		
		internal static global::System.Drawing.Icon CogToolGroupVB {
			get {
				object obj = ResourceManager.GetObject("CogToolGroupVB", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
	}
}
