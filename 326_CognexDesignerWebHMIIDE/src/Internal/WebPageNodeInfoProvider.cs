using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using WebPage=Cognex.Designer.WebHMI.Controls.WebPage;

namespace Cognex.Designer.WebHMI.IDE.Internal{public class WebPageNodeInfoProvider:ComponentNodeInfoProvider{private static readonly ImageSource WebPageIcon=AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.WebHMI.IDE;component/Resources/WebPage/IconWebPage.png"));private static readonly ImageSource HomePageIcon=AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.WebHMI.IDE;component/Resources/WebPage/HomePage.png"));private static readonly ImageSource BaseWebPageIcon=AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.WebHMI.IDE;component/Resources/WebPage/IconBaseWebPage.png"));private static readonly ImageSource HiddenWebPageIcon=AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.WebHMI.IDE;component/Resources/WebPage/IconHiddenWebPage.png"));readonly IDevEnvModeProvider devEnvModeProvider;readonly IDocumentManager documentManager;readonly WebPage webPage;public WebPageNodeInfoProvider(WebPage webPage,IDevEnvModeProvider devEnvModeProvider,IDocumentManager documentManager):base(webPage,null,false){this.webPage=webPage;this.devEnvModeProvider=devEnvModeProvider;this.documentManager=documentManager;UpdateIcon();((NotifyObject)WebPage).PropertyChanged+=new PropertyChangedEventHandler(OnWebPagePropertyChanged);}internal WebPage WebPage=>webPage;public override string[]Path{get{Handle handle=WebPage?.Handle;if(handle==null){return new string[0];}var list=WebPage.Handle.Name.Split(new[]{'.'},StringSplitOptions.RemoveEmptyEntries).ToList();var folders=WebPage.DisplayFolder?.Split(new[]{'/'},StringSplitOptions.RemoveEmptyEntries).ToList()??new List<string>();list.InsertRange(1,folders);return list.ToArray();}}public override bool Filter(IRegisterBrowserFilter filter){if(!filter.EnableWebPages){return false;}if(!(filter is IWebPageBrowserFilter)){if(!(filter is RegisterBrowserViewModel)||filter.IncludeNode==null||!filter.IncludeNode(this)){return false;}}return StringUtil.SearchTermMatches(WebPage.Handle.Name,filter.FilterText);}public override void ExecuteDefaultAction(){if(devEnvModeProvider.Mode!=DevEnvMode.Command){return;}documentManager.OpenEditor(WebPage,"");}protected override void Dispose(bool disposing){((NotifyObject)WebPage).PropertyChanged-=new PropertyChangedEventHandler(OnWebPagePropertyChanged);base.Dispose(disposing);}void OnWebPagePropertyChanged(object sender,PropertyChangedEventArgs e){if(!sender.Equals(WebPage)){return;}if(e.PropertyName==System.String.Intern("Mode")||e.PropertyName==System.String.Intern("IsDefault")){UpdateIcon();}}void UpdateIcon(){switch(WebPage.Mode){case PageMode.Default:Icon=WebPage.IsDefault?HomePageIcon:WebPageIcon;return;case PageMode.Base:Icon=BaseWebPageIcon;return;case PageMode.Hidden:Icon=HiddenWebPageIcon;return;}}}}
