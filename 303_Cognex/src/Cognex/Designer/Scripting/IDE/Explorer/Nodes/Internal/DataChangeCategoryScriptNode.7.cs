/*
 * Explorer category node for data-change scripts, where each script is keyed by the tag it
 * watches. AddNewItemToParent lets the user pick a tag from the current Zone, then either opens
 * the existing script whose name is that tag or creates, adds and opens a new
 * DataChangeScriptItem. CreateNode wraps each child DataChangeScriptItem in a
 * DataChangeScriptNode.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    #region DataChangeCategoryScriptNode

    public class DataChangeCategoryScriptNode : ScriptCategoryNode, IDefaultExport
    {
        public override string HelpTopic
        {
            get
            {
                return "QTID:7deb6406-3cfe-416d-bf24-f1d46a6d9678";
            }
        }

        public override string Description
        {
            get
            {
                return Resources.AddScriptThatExecutesOnDataChange;
            }
        }

        /// <summary>
        /// Virtual so a derived node can point the tag browser at a different zone; by default it
        /// is the register's default zone.
        /// </summary>
        protected virtual string Zone
        {
            get { return Host.Register.DefaultZone; }
        }

        public override void AddNewItemToParent(string folderPath = null)
        {
            TagBrowserWindow selectTagWindow = new TagBrowserWindow();
            selectTagWindow.Zone = this.Zone;
            // A false result from the browser stops here and nothing is added.
            if (!selectTagWindow.ShowTags(null))
            {
                return;
            }

            // The resolved tag doubles as the script name, so picking a tag that already has a
            // script reopens it instead of adding a second one.
            ScriptItem script = this.Container.GetChild(selectTagWindow.ResolvedTag) as ScriptItem;
            if (script == null)
            {
                // The new script takes the tag as its Name and the caller's folder path, which may
                // be null, as its DisplayFolder.
                DataChangeScriptItem dataChangeScript = new DataChangeScriptItem(Locator.Current.GetInstance<IRuntime>(null), Register)
                {
                    Name = selectTagWindow.ResolvedTag,
                    DisplayFolder = folderPath
                };
                // The item must be in the container before Edit opens it in the script editor.
                this.Container.AddChild(dataChangeScript);
                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(dataChangeScript, Resources.Script, -1, -1, -1);
            }
            else
            {
                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(script, Resources.Script, -1, -1, -1);
            }
        }

        protected override IBaseNode CreateNode(object script)
        {
            var dataChangeScriptItem = script as Cognex.Designer.Scripting.Internal.Model.DataChangeScriptItem;

            // A null argument or any type other than DataChangeScriptItem throws, so the cast
            // result is non-null afterwards.
            if (!(script is DataChangeScriptItem))
            {
                throw new ArgumentNullException("item", string.Format("Item should be type of: {0}", typeof(DataChangeCategoryScriptNode)));
            }

            return new DataChangeScriptNode(dataChangeScriptItem, ModeProvider, Register);
        }
    }

    #endregion
}
