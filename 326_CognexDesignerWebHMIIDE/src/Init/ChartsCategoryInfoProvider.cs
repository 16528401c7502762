using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init{[Export(typeof(ICategoryInfoProvider))]public class ChartsCategoryInfoProvider:ICategoryInfoProvider,IIconProvider{object subject;public object Subject{get{return subject;}set{subject=value;}}public bool IsOverlaySupported=>false;public string CategoryName=>System.String.Intern("Charts");public string CategoryImagePath=>System.String.Intern("pack://application:,,,/Cognex.WebHMI.IDE;component/Resources/Categories/CategoryVisual.svg");public byte OrderNumber=>4;public ImageSource GetIcon(){return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));}}}
