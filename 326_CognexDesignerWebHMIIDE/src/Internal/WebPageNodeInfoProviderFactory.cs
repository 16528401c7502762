using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using System.Collections.Generic;
using System.Composition;
using WebPage=Cognex.Designer.WebHMI.Controls.WebPage;

namespace Cognex.Designer.WebHMI.IDE.Internal{[Export(typeof(INodeInfoProviderFactory))]public class WebPageNodeInfoProviderFactory:INodeInfoProviderFactory{readonly IDevEnvModeProvider devEnvModeProvider;readonly IDocumentManager documentManager;[ImportingConstructor]public WebPageNodeInfoProviderFactory(IDevEnvModeProvider devEnvModeProvider,IDocumentManager documentManager){this.devEnvModeProvider=devEnvModeProvider;this.documentManager=documentManager;}public IEnumerable<ITreeNodeInfoProvider>CreateNodeInfoProvider(IApplicationComponent component){var webPage=component as WebPage;if(webPage!=null){return new WebPageNodeInfoProvider[]{new WebPageNodeInfoProvider(webPage,devEnvModeProvider,documentManager)};}return new ITreeNodeInfoProvider[0];}}}
