using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.WebHMI.IDE.WebElements;
using System;
using System.Composition;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.Internal{[Export(typeof(IWebElementCreator))][Shared]public class WebElementCreator:IWebElementCreator{readonly IDocumentManager documentManager;readonly IRegister register;[ImportingConstructor]public WebElementCreator(IDocumentManager manager,IRegister register){documentManager=manager;this.register=register;}public IWebElement CreateElement(Type bindingTargetType,WebPage webpage){WebElement element=TemplateWebElementFactory.AddElementFromTemplate(webpage,bindingTargetType);var documentEditor=documentManager.CurrentDocuments.OfType<WebUIDocumentEditor>().SingleOrDefault(document=>document.WebEditor?.Page==webpage);var left=(webpage.Width-(int)element.Width)/2;var top=(webpage.Height-(int)element.Height)/2;element.X=left<0?0:left;element.Y=top<0?0:top;if(documentEditor?.WebEditor!=null){documentEditor.WebEditor.LoadControl(element);}return element;}public T CreateElement<T>(WebPage webpage,Point position)where T:WebElement{return TemplateWebElementFactory.AddElementFromTemplate<T>(webpage,position);}public void LoadControl(WebPage webpage,WebElement element){var documentEditor=documentManager.CurrentDocuments.OfType<WebUIDocumentEditor>().SingleOrDefault(document=>document.WebEditor?.Page==webpage);if(documentEditor==null){return;}var editor=documentEditor.WebEditor;if(editor==null){return;}editor.LoadControl(element);}public void SetUniqueElementName(WebPage page,WebElement element,string baseName){baseName=baseName.Replace('.','_');var nameExists=new Predicate<string>(name=>page.ChildComponents.FirstOrDefault(component=>component.Name==name)!=null);var uniqueName=NameHelper.GenerateUniqueName(baseName,nameExists);if(uniqueName==null){return;}register.ChangeComponentName(element.Handle,uniqueName);}}}
