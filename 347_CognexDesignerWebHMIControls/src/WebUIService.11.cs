/*
 * Hosts the web HMI as a project component container whose child components are WebPage objects,
 * and publishes the current user, access level and current page size, border and colours as local
 * tags that only this class can set. When a new project starts it imports resource assemblies,
 * adds the data-change script and creates a first page, in that order; when saved content is
 * applied it imports the resources again. Each import first removes the hidden resource components
 * it finds and then rebuilds them from the DLL files under the executing assembly's folder. The
 * static Pages property reaches the service through the service locator rather than through an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

using Cognex.Designer.WebHMI.Controls.Scripts;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Функциональный блок "Веб-интерфейс"
    /// </summary>
    [ComponentZone("Web")]
    [TypeName("WebHMI")]
    [AutoImport(ConflictResolution.Overwrite)]
    [Layer(ApplicationLayer.Web, -500000d)]
    public partial class WebUIService: ProjectComponentContainerService
    {
        /// <summary>
        /// Логгер
        /// </summary>
        static readonly ILogger Logger;

        #region Переменные

        /// <summary>
        /// Имя текущего пользователя
        /// </summary>
        [Published(TagCreationOption.Local)]
        public string CurrentUsername { get; private set; }

        /// <summary>
        /// Уровень доступа к операции 
        /// </summary>
        [Published(TagCreationOption.Local)]
        public int CurrentAccessLevel { get; private set; }

        /// <summary>
        /// Имя текущей страницы
        /// </summary>
        [Published(TagCreationOption.Local)]
        public string CurrentPageName { get; private set; }

        /// <summary>
        /// Заголовок текущей страницы
        /// </summary>
        [Published(TagCreationOption.Local)]
        public string CurrentPageTitle { get; private set; }

        /// <summary>
        /// Высота текущей страницы
        /// </summary>
        [Published(TagCreationOption.Local)]
        public int CurrentPageHeight { get; private set; }

        /// <summary>
        /// Ширина текущей страницы
        /// </summary>
        [Published(TagCreationOption.Local)]
        public int CurrentPageWidth { get; private set; }

        /// <summary>
        /// Ширина рамки текущей страницы
        /// </summary>
        [Published(TagCreationOption.Local)]
        public int CurrentPageBorderWidth { get; private set; }

        /// <summary>
        /// Цвет фона текущей страницы
        /// </summary>
        [Published(TagCreationOption.Local)]
        public CjsColor CurrentPageBackgroundColor { get; private set; }

        /// <summary>
        /// Цвет рамки текущей страницы
        /// </summary>
        [Published(TagCreationOption.Local)]
        public CjsColor CurrentPageBorderColor { get; private set; }

        /// <summary>
        /// Порт jpgSocket 
        /// </summary>
        public int CogSocketPort { get; private set; }

        /// <summary>
        /// Вернуть страницы
        /// </summary>
        public static IEnumerable<WebPage> Pages
        {
            get
            {
                // The service is resolved from the locator on every read, and OfType is lazy, so
                // the pages are filtered when the caller enumerates the result, not when the
                // property is read.
                var service = Locator.Current.GetInstance<WebUIService>();
                return service.ChildComponents.OfType<WebPage>();
            }
        }

        /// <summary>
        /// Необходимость авторизации
        /// </summary>
        [Saved]
        public bool RequiresAuthentication { get; set; }

        [Saved]
        public string[] LocalTags
        {
            get
            {
                // The list is computed on each read: host tags of the Local category whose handle
                // parent is this service, giving their names.
                var host = Host.Tags.Tags;
                return (from t in host
                        where t.Category == TagCategory.Local
                        && t.Handle.Parent == Handle
                        select t.Handle.Name).ToArray();
            }
            // Assigned values are ignored, so loading a saved value does not change what the
            // getter returns.
            set { }
        }

        #endregion


        #region Методы

        /// <summary>
        /// Задание страниц по умолчанию
        /// </summary>
        /// <param name="content"></param>
        /// <param name="largeObjects"></param>
        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // The base content is applied first so that UpdateResources works on the restored
            // resources collection.
            base.Apply(content, largeObjects);
            UpdateResources();
        }

        /// <summary>
        /// Создать страницу веб-HMI
        /// </summary>
        /// <param name="pathToFolder">Путь к папке, в которой лежит страница</param>
        /// <returns>Новая страница</returns>
        public WebPage CreateNewPage(string pathToFolder)
        {
            // The page is created with this service as its parent and gets a fixed 1024 by 768
            // size, whatever the folder.
            var newPage = componentFactory.CreateComponent<WebPage>(null, this);
            newPage.Width = 1024;
            newPage.Height = 768;
            // This check runs before AddChild, so it sees only the existing pages: the first page
            // created becomes the default and later ones keep their default value.
            if (!ChildComponents.OfType<WebPage>().Any())
            {
                newPage.IsDefault = true;
            }

            newPage.BackgroundColor = Colors.DimGray;
            newPage.BorderColor = Colors.Black;
            newPage.BorderSize = 2;
            newPage.DisplayFolder = pathToFolder;
            AddChild(newPage);

            return newPage;
        }

        /// <summary>
        /// Получает имя службы
        /// </summary>
        protected override string GetServiceName()
        {
            return "WebHMI";
        }

        /// <summary>
        /// Вся инициализация сервиса происходит здесь
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            // Resources and the data-change script are set up before the first page is created,
            // with a null display folder.
            UpdateResources();

            CreateResourceFromTable();

            CreateNewPage(null);
        }

        /// <summary>
        /// Обновить ресурсы
        /// </summary>
        void UpdateResources()
        {
            // Import is skipped entirely when the register has no "WebHMIResources" entry, leaving
            // any existing resources untouched.
            if (!register.Exists("WebHMIResources")) return;

            // Collect the resource assemblies
            var assemblies = Directory.EnumerateFiles(
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                    "*.dll",
                    SearchOption.AllDirectories)
                .Where(@file =>
                    !file.ToLower().EndsWith("jint.dll")
                    && !file.ToLower().EndsWith("cognex.dataman.address-extractor.dll")
                    && !file.ToLower().EndsWith("cognex.dataman.ocv.dll"))
                .ToList();

            // Remove the previously imported resources
            var currentResources = resources.ChildComponents.Reverse().OfType<WebHMIResourceComponent>();
    
            // Enumerable.Reverse buffers the whole sequence before yielding, so removing children
            // inside this loop does not disturb the enumeration.
            foreach (var rc in currentResources)
            {
                resources.RemoveChild(rc.Name);
            }

            foreach (var name in assemblies)
            {
                var rc = new WebHMIResourceComponent();

                // IndexOf returns -1 when "ItemType" is absent, giving 3: for "C:\bin\x.dll" the
                // name becomes "bin\x.dll". When it is found at position 3, as in
                // "C:\ItemTypeA.dll", index is 7 and the name is "TypeA.dll".
                var index = name.IndexOf("ItemType") + 4;
                var newName = name.Substring(index);
                // Every occurrence of an equals sign followed by a double quote is removed from
                // the derived name.
                newName = newName.Replace("=\"", string.Empty);
                rc.Name = newName;
                rc.ResourceType = "";
                // The component's data is loaded from the DLL path itself, and the component is
                // hidden.
                rc.LoadData(name);
                rc.IsHidden = true;
                // Two files that give the same name overwrite each other, so the file enumerated
                // last is the one kept.
                if (resources.ContainsChild(rc.Name))
                {
                    resources.RemoveChild(rc.Name);
                }

                resources.AddChild(rc);
            }
        }

        static WebUIService()
        {
            // The logger is created once per type, before any instance or static member is used.
            Logger = LogManager.GetLogger(typeof(WebUIService));
        }

        /// <summary>
        /// Добавить скрипт изменения данных
        /// </summary>
        void CreateResourceFromTable()
        {
            // Without a scripts collection nothing is added.
            if (scripts == null) return;

            // The "WebUIData" check keeps repeated calls from adding a second data-change script.
            if (scripts.ContainsChild("WebUIData")) return;

            scripts.AddChild(new WebHMIDataChangeScripts());
        }

        #endregion
    }
}
