namespace Cognex.Designer.Sequences.Properties {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.Sequences.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        public static string And => ResourceManager.GetString("And", resourceCulture);

        public static string ASequenceItemWhichAllowsAddingCommentsToThe => ResourceManager.GetString("ASequenceItemWhichAllowsAddingCommentsToThe", resourceCulture);

        public static string AStructuralItemForGroupingLogicallyConnected {
            get {
                return ResourceManager.GetString("AStructuralItemForGroupingLogicallyConnected", resourceCulture);
            }
        }
        
        public static string BendPointAlreadyHasParentLink => ResourceManager.GetString("BendPointAlreadyHasParentLink", resourceCulture);

        public static string BinarySequenceBlockWhichOutputsTheLogical => ResourceManager.GetString("BinarySequenceBlockWhichOutputsTheLogical", resourceCulture);

        public static string BinarySequenceBlockWhichOutputsTheLogicalOROfThe => ResourceManager.GetString("BinarySequenceBlockWhichOutputsTheLogicalOROfThe", resourceCulture);

        public static string BinarySequenceBlockWhichOutputsTheResultOfThe => ResourceManager.GetString("BinarySequenceBlockWhichOutputsTheResultOfThe", resourceCulture);

        public static string Cameras => ResourceManager.GetString("Cameras", resourceCulture);

        public static string Common {
            get {
                return ResourceManager.GetString("Common", resourceCulture);
            }
        }
        
        public static string Communication {
            get {
                return ResourceManager.GetString("Communication", resourceCulture);
            }
        }
        
        public static string DatabaseWriter => ResourceManager.GetString("DatabaseWriter", resourceCulture);

        public static string DataStorage => ResourceManager.GetString("DataStorage", resourceCulture);

        public static string DataWriterBlockWhichEnablesTheUserToInsert => ResourceManager.GetString("DataWriterBlockWhichEnablesTheUserToInsert", resourceCulture);

        public static string Divide {
            get {
                return ResourceManager.GetString("Divide", resourceCulture);
            }
        }
        
        public static string EncapsulatesMultipleBlocksIntoASingleBlock => ResourceManager.GetString("EncapsulatesMultipleBlocksIntoASingleBlock", resourceCulture);

        public static string EqualsOperator {
            get {
                return ResourceManager.GetString("EqualsOperator", resourceCulture);
            }
        }
        
        public static string GreaterThan {
            get {
                return ResourceManager.GetString("GreaterThan", resourceCulture);
            }
        }
        
        public static string GreaterThanEqual {
            get {
                return ResourceManager.GetString("GreaterThanEqual", resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        public static string LessThan {
            get {
                return ResourceManager.GetString("LessThan", resourceCulture);
            }
        }
        
        public static string LessThanEqual {
            get {
                return ResourceManager.GetString("LessThanEqual", resourceCulture);
            }
        }
        
        public static string LogicalOperatorBlockWhichReturnsWhetherTheFirst {
            get {
                return ResourceManager.GetString("LogicalOperatorBlockWhichReturnsWhetherTheFirst", resourceCulture);
            }
        }
        
        public static string LogicalOperatorBlockWhichReturnsWhetherTheFirst__2 {
            get {
                return ResourceManager.GetString("LogicalOperatorBlockWhichReturnsWhetherTheFirst_2", resourceCulture);
            }
        }
        
        public static string LogicalOperatorBlockWhichReturnsWhetherTheFirst__3 {
            get {
                return ResourceManager.GetString("LogicalOperatorBlockWhichReturnsWhetherTheFirst_3", resourceCulture);
            }
        }
        
        public static string LogicalOperatorBlockWhichReturnsWhetherTheFirst__4 {
            get {
                return ResourceManager.GetString("LogicalOperatorBlockWhichReturnsWhetherTheFirst_4", resourceCulture);
            }
        }
        
        public static string LogicalOperatorBlockWhichReturnsWhetherTheTwo {
            get {
                return ResourceManager.GetString("LogicalOperatorBlockWhichReturnsWhetherTheTwo", resourceCulture);
            }
        }
        
        public static string MathAndLogicComparison {
            get {
                return ResourceManager.GetString("MathAndLogicComparison", resourceCulture);
            }
        }
        
        public static string MathAndLogicLogic {
            get {
                return ResourceManager.GetString("MathAndLogicLogic", resourceCulture);
            }
        }
        
        public static string MathAndLogicMath {
            get {
                return ResourceManager.GetString("MathAndLogicMath", resourceCulture);
            }
        }
        
        public static string MathematicalSequenceBlockWhichAddsTheNumerical {
            get {
                return ResourceManager.GetString("MathematicalSequenceBlockWhichAddsTheNumerical", resourceCulture);
            }
        }
        
        public static string MathematicalSequenceBlockWhichDividesTheNumerical => ResourceManager.GetString("MathematicalSequenceBlockWhichDividesTheNumerical", resourceCulture);

        public static string MathematicalSequenceBlockWhichMultipliesThe => ResourceManager.GetString("MathematicalSequenceBlockWhichMultipliesThe", resourceCulture);

        public static string MathematicalSequenceBlockWhichSubtractsThe => ResourceManager.GetString("MathematicalSequenceBlockWhichSubtractsThe", resourceCulture);

        public static string Multiply {
            get {
                return ResourceManager.GetString("Multiply", resourceCulture);
            }
        }
        
        public static string Not {
            get {
                return ResourceManager.GetString("Not", resourceCulture);
            }
        }
        
        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        public static string Or => ResourceManager.GetString("Or", resourceCulture);

        public static string Parallel {
            get {
                return ResourceManager.GetString("Parallel", resourceCulture);
            }
        }
        
        public static string Performance {
            get {
                return ResourceManager.GetString("Performance", resourceCulture);
            }
        }
        
        public static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        public static string ScriptBlock {
            get {
                return ResourceManager.GetString("ScriptBlock", resourceCulture);
            }
        }
        
        public static string Scripts {
            get {
                return ResourceManager.GetString("Scripts", resourceCulture);
            }
        }
        
        public static string SequenceBlockWhichEnablesTheUserToCreateScript => ResourceManager.GetString("SequenceBlockWhichEnablesTheUserToCreateScript", resourceCulture);

        public static string StructuralItemWhichAllowsParallelRunOfThe => ResourceManager.GetString("StructuralItemWhichAllowsParallelRunOfThe", resourceCulture);

        public static string Structure {
            get {
                return ResourceManager.GetString("Structure", resourceCulture);
            }
        }
        
        public static string SubSequence {
            get {
                return ResourceManager.GetString("SubSequence", resourceCulture);
            }
        }
        
        public static string SubTask {
            get {
                return ResourceManager.GetString("SubTask", resourceCulture);
            }
        }
        
        public static string Subtract {
            get {
                return ResourceManager.GetString("Subtract", resourceCulture);
            }
        }
        
        public static string UnarySequenceBlockWhichNegatesTheValueReceivedOn => ResourceManager.GetString("UnarySequenceBlockWhichNegatesTheValueReceivedOn", resourceCulture);

        public static string Value1 {
            get {
                return ResourceManager.GetString("Value1", resourceCulture);
            }
        }
        
        public static string Value2 {
            get {
                return ResourceManager.GetString("Value2", resourceCulture);
            }
        }
        
        public static string Vision {
            get {
                return ResourceManager.GetString("Vision", resourceCulture);
            }
        }

        public static string XOR => ResourceManager.GetString("XOR", resourceCulture);
    }
}
