/*
 * Builds Telerik RadTreeNode hierarchies for the image folder, setup actions, test actions and
 * validation actions held by a TelvarenValidationInfo. Each public list method makes a root node
 * for the top folder and then calls a private recursive overload that adds a child node for every
 * entry and descends into entries that are folders. Every node's Tag holds the model object it
 * shows, and its ImageIndex comes from the constants, chosen by folder or leaf, new or existing,
 * or pass or fail. A null info or missing folder gives an empty list, and image nodes are also
 * filtered by the current variant.
 */
using System.Collections.Generic;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.JobValidation;
using Telerik.WinControls.UI;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.Telvaren.Services;

namespace Cognex.InSight.Validation
{
    /// <summary>
    /// Static factory to create tree nodes
    /// </summary>
    internal class TreeNodeFactory
    {
        /// <summary>
        /// The two index sets share values (Existing and Unknown are both 0, New and Pass both 1),
        /// so which icon a value shows depends on the image list of the tree holding the nodes.
        /// </summary>
        public const int ExistingImageIndex = 0;
        public const int NewImageIndex = 1;

        public const int UnknownImageIndex = 0;
        public const int PassImageIndex = 1;
        public const int FailImageIndex = 2;

        /// <summary>
        /// Pass maps to 1 and Fail to 2; any other status falls back to 0.
        /// </summary>
        public static int GetImageIndex(TelvarenValidationStatus status)
        {
            int imageIndex = UnknownImageIndex;

            if (status == TelvarenValidationStatus.Pass)
            {
                imageIndex = PassImageIndex;
            }
            else if (status == TelvarenValidationStatus.Fail)
            {
                imageIndex = FailImageIndex;
            }

            return imageIndex;
        }

        /// <summary>
        /// Returning on a null folder ends the recursion at leaf images, because the caller passes
        /// the result of an "as" cast that is null for non-folder images.
        /// </summary>
        private static void CreateImageNodes(Cognex.Telvaren.JobValidation.ImageActions.ImageFolder folder, RadTreeNode folderNode, ImageFilterMode filter, string currentVariantName)
        {
            if(folder == null)
            {
                return;
            }

            if(folderNode == null)
            {
                return;
            }

            foreach (ImageBase image in folder.Images)
            {
                Cognex.Telvaren.JobValidation.ImageActions.ImageFolder imageFolder = image as Cognex.Telvaren.JobValidation.ImageActions.ImageFolder;

                // In AllImages mode every image is added; otherwise an image is kept if it belongs to
                // the variant, or if it is a folder containing it somewhere below.
                if (filter == ImageFilterMode.AllImages
                    || image.BelongsToVariant(currentVariantName) 
                    || (imageFolder != null && imageFolder.ContainsVariant(currentVariantName)))
                {
                    RadTreeNode node = new RadTreeNode(image.Name);
                    if (image.IsNew)
                    {
                        node.ImageIndex = TreeNodeFactory.NewImageIndex;
                    }
                    else
                    {
                        node.ImageIndex = TreeNodeFactory.ExistingImageIndex;
                    }
                    node.Tag = image;
                    folderNode.Nodes.Add(node);
                    // The filter is applied again at each level, so a folder kept because it
                    // contains the variant shows only those children that also match.
                    CreateImageNodes(imageFolder, node, filter, currentVariantName);
                }
            }
        }

        public static List<RadTreeNode> CreateImageNodes(TelvarenValidationInfo validationInfo, ImageFilterMode filter)
        {
            List<RadTreeNode> imageResults = new List<RadTreeNode>();

            if (validationInfo != null && validationInfo.ImageFolder != null)
            {
                // When the root folder holds nothing for the current variant and the filter is not
                // AllImages, no root is made and the list stays empty.
                if (filter == ImageFilterMode.AllImages || validationInfo.ImageFolder.ContainsVariant(validationInfo.CurrentVariantName))
                {
                    RadTreeNode imageFolderNode = new RadTreeNode(validationInfo.ImageFolder.Name);
                    imageFolderNode.ImageIndex = TreeNodeFactory.ExistingImageIndex;
                    imageFolderNode.Tag = validationInfo.ImageFolder;
                    imageResults.Add(imageFolderNode);
                    CreateImageNodes(validationInfo.ImageFolder, imageFolderNode, filter, validationInfo.CurrentVariantName);
                }
            }

            return imageResults;
        }
        /// <summary>
        /// The action must not be null, as its Name is read directly; here index 1 just marks a
        /// leaf action and 0 a folder.
        /// </summary>
        public static RadTreeNode CreateSetupActionNode(SetupAction setupAction)
        {
            RadTreeNode node = new RadTreeNode(setupAction.Name);

            if (setupAction is SetupActionFolder)
            {
                node.ImageIndex = ExistingImageIndex;
            }
            else 
            {
                node.ImageIndex = NewImageIndex;
            }

            node.Tag = setupAction;
            return node;
        }

        private static void CreateSetupActionNodes(SetupActionFolder folder, RadTreeNode folderNode)
        {
            if (folder == null)
            {
                return;
            }

            if (folderNode == null)
            {
                return;
            }

            foreach (SetupAction action in folder.Actions)
            {
                RadTreeNode node = TreeNodeFactory.CreateSetupActionNode(action);
                folderNode.Nodes.Add(node);
                // A non-folder action casts to null, so the recursive call returns at once and the
                // leaf gets no children.
                CreateSetupActionNodes(action as SetupActionFolder, node);
            }
        }

        public static List<RadTreeNode> CreateSetupActionNodes(TelvarenValidationInfo validationInfo)
        {
            List<RadTreeNode> nodes = new List<RadTreeNode>();

            if (validationInfo != null && validationInfo.SetupActionFolder != null)
            {
                // The root is built by the same method as its children, so the top folder gets the
                // folder icon, index 0.
                RadTreeNode root = CreateSetupActionNode(validationInfo.SetupActionFolder);
                nodes.Add(root);
                CreateSetupActionNodes(validationInfo.SetupActionFolder, root);
            }

            return nodes;
        }

        /// <summary>
        /// Same icon rule as setup actions: folders get 0, any other test action 1, and the action
        /// must not be null.
        /// </summary>
        public static RadTreeNode CreateTestActionNode(TestAction testAction)
        {
            RadTreeNode node = new RadTreeNode(testAction.Name);

            if (testAction is TestActionFolder)
            {
                node.ImageIndex = ExistingImageIndex;
            }
            else
            {
                node.ImageIndex = NewImageIndex;
            }

            node.Tag = testAction;
            return node;
        }

        private static void CreateTestActionNodes(TestActionFolder folder, RadTreeNode folderNode)
        {
            if (folder == null)
            {
                return;
            }

            if (folderNode == null)
            {
                return;
            }

            foreach (TestAction action in folder.Actions)
            {
                RadTreeNode node = TreeNodeFactory.CreateTestActionNode(action);
                folderNode.Nodes.Add(node);
                // The cast is null for leaf test actions, which stops the descent there.
                CreateTestActionNodes(action as TestActionFolder, node);
            }
        }

        public static List<RadTreeNode> CreateTestActionNodes(TelvarenValidationInfo validationInfo)
        {
            List<RadTreeNode> nodes = new List<RadTreeNode>();

            if (validationInfo != null && validationInfo.TestActionFolder != null)
            {
                RadTreeNode root = CreateTestActionNode(validationInfo.TestActionFolder);
                nodes.Add(root);
                CreateTestActionNodes(validationInfo.TestActionFolder, root);
            }

            return nodes;
        }

        /// <summary>
        /// The validation service is passed down unchanged because every node's text is produced
        /// through it.
        /// </summary>
        private static void CreateValidationActionNodes(TelvarenValidationActionFolder folder, RadTreeNode folderNode, ITelvarenVisionValidationService valService)
        {
            if (folder == null)
            {
                return;
            }

            if (folderNode == null)
            {
                return;
            }

            foreach (TelvarenValidationActionBase action in folder.Actions)
            {
                // Each child, folder or leaf, goes through CreateValidationActionNode, so its text
                // and icon follow the same expected-result rules as the root.
                RadTreeNode node = TreeNodeFactory.CreateValidationActionNode(action, valService);
                folderNode.Nodes.Add(node);
                CreateValidationActionNodes(action as TelvarenValidationActionFolder, node, valService);
            }
        }

        public static List<RadTreeNode> CreateValidationActionNodes(TelvarenValidationInfo validationInfo, ITelvarenVisionValidationService valService)
        {
            List<RadTreeNode> nodes = new List<RadTreeNode>();

            if (validationInfo != null && validationInfo.ValidationFolder != null)
            {
                RadTreeNode root = CreateValidationActionNode(validationInfo.ValidationFolder, valService);
                nodes.Add(root);
                CreateValidationActionNodes(validationInfo.ValidationFolder, root, valService);
            }

            return nodes;
        }

        public static RadTreeNode CreateValidationActionNode(TelvarenValidationActionBase actionBase, ITelvarenVisionValidationService valService)
        {
            RadTreeNode node = new RadTreeNode();
            // The node text is the action's expected-result text from the service, not a plain
            // name.
            node.Text = actionBase.GetExpectedText(valService);
            if(actionBase is TelvarenValidationActionFolder)
            {
                node.ImageIndex = TreeNodeFactory.ExistingImageIndex;
            }
            else if (actionBase is TelvarenValidationAction)
            {
                TelvarenValidationAction action = actionBase as TelvarenValidationAction;
                // Only an expected Pass shows the pass icon; every other expected status, Unknown
                // included, shows the fail icon, index 2.
                node.ImageIndex = action.ExpectedResult == TelvarenValidationStatus.Pass ?
                    TreeNodeFactory.PassImageIndex : TreeNodeFactory.FailImageIndex;
            }
            // Actions that are neither folders nor TelvarenValidationAction keep the default image
            // index.
            node.Tag = actionBase;

            return node;
        }
    }
}
