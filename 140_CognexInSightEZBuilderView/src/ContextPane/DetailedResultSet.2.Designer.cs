namespace Cognex.InSight.EZBuilderView.ContextPane {
    
    
    public partial class DetailedResultSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class JobsRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Wellness {
                get {
                    try {
                        return ((int)(this[this.tableJobs.WellnessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Wellness\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.WellnessColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IOModuleTypeName {
                get {
                    try {
                        return ((string)(this[this.tableJobs.IOModuleTypeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IOModuleTypeName\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.IOModuleTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ForcedInputs {
                get {
                    try {
                        return ((bool)(this[this.tableJobs.ForcedInputsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ForcedInputs\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.ForcedInputsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ForcedOutputs {
                get {
                    try {
                        return ((bool)(this[this.tableJobs.ForcedOutputsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ForcedOutputs\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.ForcedOutputsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ResultsTypesRow ResultsTypesRow {
                get {
                    return ((ResultsTypesRow)(this.GetParentRow(this.Table.ParentRelations["ResultOfJob"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ResultOfJob"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResultIDNull() {
                return this.IsNull(this.tableJobs.ResultIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResultIDNull() {
                this[this.tableJobs.ResultIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResultStringNull() {
                return this.IsNull(this.tableJobs.ResultStringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResultStringNull() {
                this[this.tableJobs.ResultStringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProcessingTimeNull() {
                return this.IsNull(this.tableJobs.ProcessingTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProcessingTimeNull() {
                this[this.tableJobs.ProcessingTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTestOpportunitiesNull() {
                return this.IsNull(this.tableJobs.TestOpportunitiesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTestOpportunitiesNull() {
                this[this.tableJobs.TestOpportunitiesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTestFailuresNull() {
                return this.IsNull(this.tableJobs.TestFailuresColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTestFailuresNull() {
                this[this.tableJobs.TestFailuresColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTestSuccessesNull() {
                return this.IsNull(this.tableJobs.TestSuccessesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTestSuccessesNull() {
                this[this.tableJobs.TestSuccessesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWellnessNull() {
                return this.IsNull(this.tableJobs.WellnessColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWellnessNull() {
                this[this.tableJobs.WellnessColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIOModuleTypeNameNull() {
                return this.IsNull(this.tableJobs.IOModuleTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIOModuleTypeNameNull() {
                this[this.tableJobs.IOModuleTypeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsForcedInputsNull() {
                return this.IsNull(this.tableJobs.ForcedInputsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetForcedInputsNull() {
                this[this.tableJobs.ForcedInputsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsForcedOutputsNull() {
                return this.IsNull(this.tableJobs.ForcedOutputsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetForcedOutputsNull() {
                this[this.tableJobs.ForcedOutputsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IORow[] GetIORows() {
                if ((this.Table.ChildRelations["JobIO"] == null)) {
                    return new IORow[0];
                }
                else {
                    return ((IORow[])(base.GetChildRows(this.Table.ChildRelations["JobIO"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRow[] GetToolsRows() {
                if ((this.Table.ChildRelations["JobTools"] == null)) {
                    return new ToolsRow[0];
                }
                else {
                    return ((ToolsRow[])(base.GetChildRows(this.Table.ChildRelations["JobTools"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IORow : global::System.Data.DataRow {
            private IODataTable tableIO;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IORow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIO = ((IODataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableIO.NameColumn]));
                }
                set {
                    this[this.tableIO.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LineID {
                get {
                    try {
                        return ((int)(this[this.tableIO.LineIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LineID\' in table \'IO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIO.LineIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IOTypeID {
                get {
                    return ((int)(this[this.tableIO.IOTypeIDColumn]));
                }
                set {
                    this[this.tableIO.IOTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Caption {
                get {
                    try {
                        return ((string)(this[this.tableIO.CaptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Caption\' in table \'IO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIO.CaptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StateID {
                get {
                    try {
                        return ((int)(this[this.tableIO.StateIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StateID\' in table \'IO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIO.StateIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JobName {
                get {
                    try {
                        return ((string)(this[this.tableIO.JobNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobName\' in table \'IO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIO.JobNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Forced {
                get {
                    try {
                        return ((bool)(this[this.tableIO.ForcedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Forced\' in table \'IO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIO.ForcedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Enabled {
                get {
                    try {
                        return ((bool)(this[this.tableIO.EnabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Enabled\' in table \'IO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIO.EnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobsRow JobsRow {
                get {
                    return ((JobsRow)(this.GetParentRow(this.Table.ParentRelations["JobIO"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["JobIO"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IOStateTypesRow IOStateTypesRow {
                get {
                    return ((IOStateTypesRow)(this.GetParentRow(this.Table.ParentRelations["StateOfIO"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["StateOfIO"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IOTypeRow IOTypeRow {
                get {
                    return ((IOTypeRow)(this.GetParentRow(this.Table.ParentRelations["TypeOfIO"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TypeOfIO"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLineIDNull() {
                return this.IsNull(this.tableIO.LineIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLineIDNull() {
                this[this.tableIO.LineIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaptionNull() {
                return this.IsNull(this.tableIO.CaptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCaptionNull() {
                this[this.tableIO.CaptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateIDNull() {
                return this.IsNull(this.tableIO.StateIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateIDNull() {
                this[this.tableIO.StateIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobNameNull() {
                return this.IsNull(this.tableIO.JobNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobNameNull() {
                this[this.tableIO.JobNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsForcedNull() {
                return this.IsNull(this.tableIO.ForcedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetForcedNull() {
                this[this.tableIO.ForcedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledNull() {
                return this.IsNull(this.tableIO.EnabledColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnabledNull() {
                this[this.tableIO.EnabledColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IOStateTypesRow : global::System.Data.DataRow {
            private IOStateTypesDataTable tableIOStateTypes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IOStateTypesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIOStateTypes = ((IOStateTypesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StateID {
                get {
                    return ((int)(this[this.tableIOStateTypes.StateIDColumn]));
                }
                set {
                    this[this.tableIOStateTypes.StateIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PictureID {
                get {
                    try {
                        return ((int)(this[this.tableIOStateTypes.PictureIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictureID\' in table \'IOStateTypes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIOStateTypes.PictureIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string String {
                get {
                    try {
                        return ((string)(this[this.tableIOStateTypes.StringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'String\' in table \'IOStateTypes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIOStateTypes.StringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictureIDNull() {
                return this.IsNull(this.tableIOStateTypes.PictureIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictureIDNull() {
                this[this.tableIOStateTypes.PictureIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStringNull() {
                return this.IsNull(this.tableIOStateTypes.StringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStringNull() {
                this[this.tableIOStateTypes.StringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IORow[] GetIORows() {
                if ((this.Table.ChildRelations["StateOfIO"] == null)) {
                    return new IORow[0];
                }
                else {
                    return ((IORow[])(base.GetChildRows(this.Table.ChildRelations["StateOfIO"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IOTypeRow : global::System.Data.DataRow {
            private IOTypeDataTable tableIOType;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IOTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIOType = ((IOTypeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IOTypeID {
                get {
                    return ((int)(this[this.tableIOType.IOTypeIDColumn]));
                }
                set {
                    this[this.tableIOType.IOTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PictureID {
                get {
                    try {
                        return ((int)(this[this.tableIOType.PictureIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictureID\' in table \'IOType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIOType.PictureIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string String {
                get {
                    try {
                        return ((string)(this[this.tableIOType.StringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'String\' in table \'IOType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIOType.StringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictureIDNull() {
                return this.IsNull(this.tableIOType.PictureIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictureIDNull() {
                this[this.tableIOType.PictureIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStringNull() {
                return this.IsNull(this.tableIOType.StringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStringNull() {
                this[this.tableIOType.StringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IORow[] GetIORows() {
                if ((this.Table.ChildRelations["TypeOfIO"] == null)) {
                    return new IORow[0];
                }
                else {
                    return ((IORow[])(base.GetChildRows(this.Table.ChildRelations["TypeOfIO"])));
                }
            }
        }
        #region Delegates

        /// <summary>
        ///Represents the method that handles the ToolsRowChanged event.
        ///</summary>
        public delegate void ToolsRowChangeEventHandler(object sender, ToolsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that handles the RelatedToolsRowChanged event.
        ///</summary>
        public delegate void RelatedToolsRowChangeEventHandler(object sender, RelatedToolsRowChangeEvent e);
         
        /// <summary>
        ///Represents the method that handles the ToolTypesRowChanged event.
        ///</summary>
        public delegate void ToolTypesRowChangeEventHandler(object sender, ToolTypesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that handles the ResultsTypesRowChanged event.
        ///</summary>
        public delegate void ResultsTypesRowChangeEventHandler(object sender, ResultsTypesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that handles the FixturesRowChanged event.
        ///</summary>
        public delegate void FixturesRowChangeEventHandler(object sender, FixturesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that handles the JobsRowChanged event.
        ///</summary>
        public delegate void JobsRowChangeEventHandler(object sender, JobsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that handles the IORowChanged event.
        ///</summary>
        public delegate void IORowChangeEventHandler(object sender, IORowChangeEvent e);
        
        /// <summary>
        ///Represents the method that handles the IOStateTypesRowChanged event.
        ///</summary>
        public delegate void IOStateTypesRowChangeEventHandler(object sender, IOStateTypesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that handles the IOTypeRowChanged event.
        ///</summary>
        public delegate void IOTypeRowChangeEventHandler(object sender, IOTypeRowChangeEvent e);
        
        #endregion

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ToolsRowChangeEvent : global::System.EventArgs {
            private ToolsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRowChangeEvent(ToolsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RelatedToolsRowChangeEvent : global::System.EventArgs {
            private RelatedToolsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RelatedToolsRowChangeEvent(RelatedToolsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RelatedToolsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
                
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ToolTypesRowChangeEvent : global::System.EventArgs {
            private ToolTypesRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolTypesRowChangeEvent(ToolTypesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolTypesRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ResultsTypesRowChangeEvent : global::System.EventArgs {
            private ResultsTypesRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ResultsTypesRowChangeEvent(ResultsTypesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ResultsTypesRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FixturesRowChangeEvent : global::System.EventArgs {
            private FixturesRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FixturesRowChangeEvent(FixturesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FixturesRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
       
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JobsRowChangeEvent : global::System.EventArgs {
            private JobsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobsRowChangeEvent(JobsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IORowChangeEvent : global::System.EventArgs {
            private IORow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IORowChangeEvent(IORow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IORow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IOStateTypesRowChangeEvent : global::System.EventArgs {
            private IOStateTypesRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IOStateTypesRowChangeEvent(IOStateTypesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IOStateTypesRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IOTypeRowChangeEvent : global::System.EventArgs {
            private IOTypeRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IOTypeRowChangeEvent(IOTypeRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IOTypeRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }                       
    }
}

#pragma warning restore 1591

namespace Cognex.InSight.EZBuilderView.ContextPane {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    // The tables, keys and relations of the results view's data set, whose rows the two DetailedResultSet
    // pieces hold: tools, their types, results, fixtures and related tools; jobs; and I/O lines with their
    // types and states. Every relation is without constraints, so rows can come in any order.
    public partial class DetailedResultSet {
        private ToolsDataTable tableTools;
        private RelatedToolsDataTable tableRelatedTools;
        private ToolTypesDataTable tableToolTypes;
        private ResultsTypesDataTable tableResultsTypes;
        private FixturesDataTable tableFixtures;
        private JobsDataTable tableJobs;
        private IODataTable tableIO;
        private IOStateTypesDataTable tableIOStateTypes;
        private IOTypeDataTable tableIOType;

        public DetailedResultSet() {
            DataSetName = "DetailedResultSet";
            tableTools = new ToolsDataTable();
            Tables.Add(tableTools);
            tableRelatedTools = new RelatedToolsDataTable();
            Tables.Add(tableRelatedTools);
            tableToolTypes = new ToolTypesDataTable();
            Tables.Add(tableToolTypes);
            tableResultsTypes = new ResultsTypesDataTable();
            Tables.Add(tableResultsTypes);
            tableFixtures = new FixturesDataTable();
            Tables.Add(tableFixtures);
            tableJobs = new JobsDataTable();
            Tables.Add(tableJobs);
            tableIO = new IODataTable();
            Tables.Add(tableIO);
            tableIOStateTypes = new IOStateTypesDataTable();
            Tables.Add(tableIOStateTypes);
            tableIOType = new IOTypeDataTable();
            Tables.Add(tableIOType);
            Relations.Add(new DataRelation("JobTools", tableJobs.JobNameColumn, tableTools.JobNameColumn, false));
            Relations.Add(new DataRelation("ResultOfTool", tableResultsTypes.ResultIDColumn, tableTools.ResultIDColumn, false));
            Relations.Add(new DataRelation("FixtureOfTool", tableFixtures.FixtureNameColumn, tableTools.FixtureNameColumn, false));
            Relations.Add(new DataRelation("RelationToTool", tableRelatedTools.RelatedToolNameColumn, tableTools.NameColumn, false));
            Relations.Add(new DataRelation("TypeOfTool", tableToolTypes.TypeIDColumn, tableTools.TypeIDColumn, false));
            Relations.Add(new DataRelation("ToolFixtures", tableTools.NameColumn, tableFixtures.ParentToolNameColumn, false));
            Relations.Add(new DataRelation("ToolRelation", tableTools.NameColumn, tableRelatedTools.ToolNameColumn, false));
            Relations.Add(new DataRelation("ResultOfJob", tableResultsTypes.ResultIDColumn, tableJobs.ResultIDColumn, false));
            Relations.Add(new DataRelation("JobIO", tableJobs.JobNameColumn, tableIO.JobNameColumn, false));
            Relations.Add(new DataRelation("StateOfIO", tableIOStateTypes.StateIDColumn, tableIO.StateIDColumn, false));
            Relations.Add(new DataRelation("TypeOfIO", tableIOType.IOTypeIDColumn, tableIO.IOTypeIDColumn, false));
        }

        public ToolsDataTable Tools { get { return tableTools; } }
        public RelatedToolsDataTable RelatedTools { get { return tableRelatedTools; } }
        public ToolTypesDataTable ToolTypes { get { return tableToolTypes; } }
        public ResultsTypesDataTable ResultsTypes { get { return tableResultsTypes; } }
        public FixturesDataTable Fixtures { get { return tableFixtures; } }
        public JobsDataTable Jobs { get { return tableJobs; } }
        public IODataTable IO { get { return tableIO; } }
        public IOStateTypesDataTable IOStateTypes { get { return tableIOStateTypes; } }
        public IOTypeDataTable IOType { get { return tableIOType; } }

        public partial class ToolsRow {
            private readonly ToolsDataTable tableTools;

            internal ToolsRow(DataRowBuilder rb) : base(rb) {
                tableTools = (ToolsDataTable)Table;
            }

            public string Name {
                get { return (string)this[tableTools.NameColumn]; }
                set { this[tableTools.NameColumn] = value; }
            }

            public int TypeID {
                get { return (int)this[tableTools.TypeIDColumn]; }
                set { this[tableTools.TypeIDColumn] = value; }
            }

            public int ResultID {
                get { return (int)this[tableTools.ResultIDColumn]; }
                set { this[tableTools.ResultIDColumn] = value; }
            }
        }

        public class ToolsDataTable : DataTable, IEnumerable<ToolsRow> {
            private readonly DataColumn columnName;
            private readonly DataColumn columnTypeID;
            private readonly DataColumn columnResultID;
            private readonly DataColumn columnFixtureName;
            private readonly DataColumn columnProcessingTime;
            private readonly DataColumn columnEnabled;
            private readonly DataColumn columnInputOn;
            private readonly DataColumn columnEnabler;
            private readonly DataColumn columnResultString;
            private readonly DataColumn columnTestOpportunities;
            private readonly DataColumn columnTestFailures;
            private readonly DataColumn columnTestSuccesses;
            private readonly DataColumn columnWellness;
            private readonly DataColumn columnJobName;
            private readonly DataColumn columnShowGraphic;
            private readonly DataColumn columnShowTool;
            private readonly DataColumn columnGroupName;
            private readonly DataColumn columnSequenceNumber;

            public ToolsDataTable() : base("Tools") {
                columnName = new DataColumn("Name", typeof(string));
                Columns.Add(columnName);
                columnTypeID = new DataColumn("TypeID", typeof(int));
                Columns.Add(columnTypeID);
                columnResultID = new DataColumn("ResultID", typeof(int));
                Columns.Add(columnResultID);
                columnFixtureName = new DataColumn("FixtureName", typeof(string));
                Columns.Add(columnFixtureName);
                columnProcessingTime = new DataColumn("ProcessingTime", typeof(float));
                Columns.Add(columnProcessingTime);
                columnEnabled = new DataColumn("Enabled", typeof(bool));
                Columns.Add(columnEnabled);
                columnInputOn = new DataColumn("InputOn", typeof(bool));
                Columns.Add(columnInputOn);
                columnEnabler = new DataColumn("Enabler", typeof(string));
                Columns.Add(columnEnabler);
                columnResultString = new DataColumn("ResultString", typeof(string));
                Columns.Add(columnResultString);
                columnTestOpportunities = new DataColumn("TestOpportunities", typeof(double));
                Columns.Add(columnTestOpportunities);
                columnTestFailures = new DataColumn("TestFailures", typeof(double));
                Columns.Add(columnTestFailures);
                columnTestSuccesses = new DataColumn("TestSuccesses", typeof(double));
                Columns.Add(columnTestSuccesses);
                columnWellness = new DataColumn("Wellness", typeof(float));
                Columns.Add(columnWellness);
                columnJobName = new DataColumn("JobName", typeof(string));
                Columns.Add(columnJobName);
                columnShowGraphic = new DataColumn("ShowGraphic", typeof(bool));
                Columns.Add(columnShowGraphic);
                columnShowTool = new DataColumn("ShowTool", typeof(bool));
                Columns.Add(columnShowTool);
                columnGroupName = new DataColumn("GroupName", typeof(string));
                Columns.Add(columnGroupName);
                columnSequenceNumber = new DataColumn("SequenceNumber", typeof(int));
                Columns.Add(columnSequenceNumber);
                columnName.AllowDBNull = false;
                PrimaryKey = new[] { columnName };
            }

            public DataColumn NameColumn { get { return columnName; } }
            public DataColumn TypeIDColumn { get { return columnTypeID; } }
            public DataColumn ResultIDColumn { get { return columnResultID; } }
            public DataColumn FixtureNameColumn { get { return columnFixtureName; } }
            public DataColumn ProcessingTimeColumn { get { return columnProcessingTime; } }
            public DataColumn EnabledColumn { get { return columnEnabled; } }
            public DataColumn InputOnColumn { get { return columnInputOn; } }
            public DataColumn EnablerColumn { get { return columnEnabler; } }
            public DataColumn ResultStringColumn { get { return columnResultString; } }
            public DataColumn TestOpportunitiesColumn { get { return columnTestOpportunities; } }
            public DataColumn TestFailuresColumn { get { return columnTestFailures; } }
            public DataColumn TestSuccessesColumn { get { return columnTestSuccesses; } }
            public DataColumn WellnessColumn { get { return columnWellness; } }
            public DataColumn JobNameColumn { get { return columnJobName; } }
            public DataColumn ShowGraphicColumn { get { return columnShowGraphic; } }
            public DataColumn ShowToolColumn { get { return columnShowTool; } }
            public DataColumn GroupNameColumn { get { return columnGroupName; } }
            public DataColumn SequenceNumberColumn { get { return columnSequenceNumber; } }

            public int Count { get { return Rows.Count; } }

            public ToolsRow this[int index] { get { return (ToolsRow)Rows[index]; } }

            public ToolsRow NewToolsRow() { return (ToolsRow)NewRow(); }

            public void AddToolsRow(ToolsRow row) { Rows.Add(row); }

            public void RemoveToolsRow(ToolsRow row) { Rows.Remove(row); }

            public ToolsRow FindByName(string name) { return (ToolsRow)Rows.Find(new object[] { name }); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ToolsRow(builder); }

            protected override Type GetRowType() { return typeof(ToolsRow); }

            public IEnumerator<ToolsRow> GetEnumerator() { foreach (DataRow row in Rows) yield return (ToolsRow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class RelatedToolsDataTable : DataTable, IEnumerable<RelatedToolsRow> {
            private readonly DataColumn columnToolName;
            private readonly DataColumn columnRelatedToolName;
            private readonly DataColumn columnDependent;

            public RelatedToolsDataTable() : base("RelatedTools") {
                columnToolName = new DataColumn("ToolName", typeof(string));
                Columns.Add(columnToolName);
                columnRelatedToolName = new DataColumn("RelatedToolName", typeof(string));
                Columns.Add(columnRelatedToolName);
                columnDependent = new DataColumn("Dependent", typeof(bool));
                Columns.Add(columnDependent);
            }

            public DataColumn ToolNameColumn { get { return columnToolName; } }
            public DataColumn RelatedToolNameColumn { get { return columnRelatedToolName; } }
            public DataColumn DependentColumn { get { return columnDependent; } }

            public int Count { get { return Rows.Count; } }

            public RelatedToolsRow this[int index] { get { return (RelatedToolsRow)Rows[index]; } }

            public RelatedToolsRow NewRelatedToolsRow() { return (RelatedToolsRow)NewRow(); }

            public void AddRelatedToolsRow(RelatedToolsRow row) { Rows.Add(row); }

            public void RemoveRelatedToolsRow(RelatedToolsRow row) { Rows.Remove(row); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RelatedToolsRow(builder); }

            protected override Type GetRowType() { return typeof(RelatedToolsRow); }

            public IEnumerator<RelatedToolsRow> GetEnumerator() { foreach (DataRow row in Rows) yield return (RelatedToolsRow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class ToolTypesDataTable : DataTable, IEnumerable<ToolTypesRow> {
            private readonly DataColumn columnTypeID;
            private readonly DataColumn columnName;
            private readonly DataColumn columnPictureID;

            public ToolTypesDataTable() : base("ToolTypes") {
                columnTypeID = new DataColumn("TypeID", typeof(int));
                Columns.Add(columnTypeID);
                columnName = new DataColumn("Name", typeof(string));
                Columns.Add(columnName);
                columnPictureID = new DataColumn("PictureID", typeof(int));
                Columns.Add(columnPictureID);
                columnTypeID.AllowDBNull = false;
                PrimaryKey = new[] { columnTypeID };
            }

            public DataColumn TypeIDColumn { get { return columnTypeID; } }
            public DataColumn NameColumn { get { return columnName; } }
            public DataColumn PictureIDColumn { get { return columnPictureID; } }

            public int Count { get { return Rows.Count; } }

            public ToolTypesRow this[int index] { get { return (ToolTypesRow)Rows[index]; } }

            public ToolTypesRow NewToolTypesRow() { return (ToolTypesRow)NewRow(); }

            public void AddToolTypesRow(ToolTypesRow row) { Rows.Add(row); }

            public void RemoveToolTypesRow(ToolTypesRow row) { Rows.Remove(row); }

            public ToolTypesRow FindByTypeID(int typeID) { return (ToolTypesRow)Rows.Find(new object[] { typeID }); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ToolTypesRow(builder); }

            protected override Type GetRowType() { return typeof(ToolTypesRow); }

            public IEnumerator<ToolTypesRow> GetEnumerator() { foreach (DataRow row in Rows) yield return (ToolTypesRow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class ResultsTypesDataTable : DataTable, IEnumerable<ResultsTypesRow> {
            private readonly DataColumn columnResultID;
            private readonly DataColumn columnPictureID;
            private readonly DataColumn columnString;

            public ResultsTypesDataTable() : base("ResultsTypes") {
                columnResultID = new DataColumn("ResultID", typeof(int));
                Columns.Add(columnResultID);
                columnPictureID = new DataColumn("PictureID", typeof(int));
                Columns.Add(columnPictureID);
                columnString = new DataColumn("String", typeof(string));
                Columns.Add(columnString);
                columnResultID.AllowDBNull = false;
                PrimaryKey = new[] { columnResultID };
            }

            public DataColumn ResultIDColumn { get { return columnResultID; } }
            public DataColumn PictureIDColumn { get { return columnPictureID; } }
            public DataColumn StringColumn { get { return columnString; } }

            public int Count { get { return Rows.Count; } }

            public ResultsTypesRow this[int index] { get { return (ResultsTypesRow)Rows[index]; } }

            public ResultsTypesRow NewResultsTypesRow() { return (ResultsTypesRow)NewRow(); }

            public void AddResultsTypesRow(ResultsTypesRow row) { Rows.Add(row); }

            public void RemoveResultsTypesRow(ResultsTypesRow row) { Rows.Remove(row); }

            public ResultsTypesRow FindByResultID(int resultID) { return (ResultsTypesRow)Rows.Find(new object[] { resultID }); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResultsTypesRow(builder); }

            protected override Type GetRowType() { return typeof(ResultsTypesRow); }

            public IEnumerator<ResultsTypesRow> GetEnumerator() { foreach (DataRow row in Rows) yield return (ResultsTypesRow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class FixturesDataTable : DataTable, IEnumerable<FixturesRow> {
            private readonly DataColumn columnFixtureName;
            private readonly DataColumn columnParentToolName;
            private readonly DataColumn columnPictureID;

            public FixturesDataTable() : base("Fixtures") {
                columnFixtureName = new DataColumn("FixtureName", typeof(string));
                Columns.Add(columnFixtureName);
                columnParentToolName = new DataColumn("ParentToolName", typeof(string));
                Columns.Add(columnParentToolName);
                columnPictureID = new DataColumn("PictureID", typeof(int));
                Columns.Add(columnPictureID);
                columnFixtureName.AllowDBNull = false;
                PrimaryKey = new[] { columnFixtureName };
            }

            public DataColumn FixtureNameColumn { get { return columnFixtureName; } }
            public DataColumn ParentToolNameColumn { get { return columnParentToolName; } }
            public DataColumn PictureIDColumn { get { return columnPictureID; } }

            public int Count { get { return Rows.Count; } }

            public FixturesRow this[int index] { get { return (FixturesRow)Rows[index]; } }

            public FixturesRow NewFixturesRow() { return (FixturesRow)NewRow(); }

            public void AddFixturesRow(FixturesRow row) { Rows.Add(row); }

            public void RemoveFixturesRow(FixturesRow row) { Rows.Remove(row); }

            public FixturesRow FindByFixtureName(string fixtureName) { return (FixturesRow)Rows.Find(new object[] { fixtureName }); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FixturesRow(builder); }

            protected override Type GetRowType() { return typeof(FixturesRow); }

            public IEnumerator<FixturesRow> GetEnumerator() { foreach (DataRow row in Rows) yield return (FixturesRow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class JobsDataTable : DataTable, IEnumerable<JobsRow> {
            private readonly DataColumn columnJobName;
            private readonly DataColumn columnResultID;
            private readonly DataColumn columnResultString;
            private readonly DataColumn columnProcessingTime;
            private readonly DataColumn columnTestOpportunities;
            private readonly DataColumn columnTestFailures;
            private readonly DataColumn columnTestSuccesses;
            private readonly DataColumn columnWellness;
            private readonly DataColumn columnIOModuleTypeName;
            private readonly DataColumn columnForcedInputs;
            private readonly DataColumn columnForcedOutputs;

            public JobsDataTable() : base("Jobs") {
                columnJobName = new DataColumn("JobName", typeof(string));
                Columns.Add(columnJobName);
                columnResultID = new DataColumn("ResultID", typeof(int));
                Columns.Add(columnResultID);
                columnResultString = new DataColumn("ResultString", typeof(string));
                Columns.Add(columnResultString);
                columnProcessingTime = new DataColumn("ProcessingTime", typeof(float));
                Columns.Add(columnProcessingTime);
                columnTestOpportunities = new DataColumn("TestOpportunities", typeof(double));
                Columns.Add(columnTestOpportunities);
                columnTestFailures = new DataColumn("TestFailures", typeof(double));
                Columns.Add(columnTestFailures);
                columnTestSuccesses = new DataColumn("TestSuccesses", typeof(double));
                Columns.Add(columnTestSuccesses);
                columnWellness = new DataColumn("Wellness", typeof(int));
                Columns.Add(columnWellness);
                columnIOModuleTypeName = new DataColumn("IOModuleTypeName", typeof(string));
                Columns.Add(columnIOModuleTypeName);
                columnForcedInputs = new DataColumn("ForcedInputs", typeof(bool));
                Columns.Add(columnForcedInputs);
                columnForcedOutputs = new DataColumn("ForcedOutputs", typeof(bool));
                Columns.Add(columnForcedOutputs);
                columnJobName.AllowDBNull = false;
                PrimaryKey = new[] { columnJobName };
            }

            public DataColumn JobNameColumn { get { return columnJobName; } }
            public DataColumn ResultIDColumn { get { return columnResultID; } }
            public DataColumn ResultStringColumn { get { return columnResultString; } }
            public DataColumn ProcessingTimeColumn { get { return columnProcessingTime; } }
            public DataColumn TestOpportunitiesColumn { get { return columnTestOpportunities; } }
            public DataColumn TestFailuresColumn { get { return columnTestFailures; } }
            public DataColumn TestSuccessesColumn { get { return columnTestSuccesses; } }
            public DataColumn WellnessColumn { get { return columnWellness; } }
            public DataColumn IOModuleTypeNameColumn { get { return columnIOModuleTypeName; } }
            public DataColumn ForcedInputsColumn { get { return columnForcedInputs; } }
            public DataColumn ForcedOutputsColumn { get { return columnForcedOutputs; } }

            public int Count { get { return Rows.Count; } }

            public JobsRow this[int index] { get { return (JobsRow)Rows[index]; } }

            public JobsRow NewJobsRow() { return (JobsRow)NewRow(); }

            public void AddJobsRow(JobsRow row) { Rows.Add(row); }

            public void RemoveJobsRow(JobsRow row) { Rows.Remove(row); }

            public JobsRow FindByJobName(string jobName) { return (JobsRow)Rows.Find(new object[] { jobName }); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new JobsRow(builder); }

            protected override Type GetRowType() { return typeof(JobsRow); }

            public IEnumerator<JobsRow> GetEnumerator() { foreach (DataRow row in Rows) yield return (JobsRow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class IODataTable : DataTable, IEnumerable<IORow> {
            private readonly DataColumn columnName;
            private readonly DataColumn columnLineID;
            private readonly DataColumn columnIOTypeID;
            private readonly DataColumn columnCaption;
            private readonly DataColumn columnStateID;
            private readonly DataColumn columnJobName;
            private readonly DataColumn columnForced;
            private readonly DataColumn columnEnabled;

            public IODataTable() : base("IO") {
                columnName = new DataColumn("Name", typeof(string));
                Columns.Add(columnName);
                columnLineID = new DataColumn("LineID", typeof(int));
                Columns.Add(columnLineID);
                columnIOTypeID = new DataColumn("IOTypeID", typeof(int));
                Columns.Add(columnIOTypeID);
                columnCaption = new DataColumn("Caption", typeof(string));
                Columns.Add(columnCaption);
                columnStateID = new DataColumn("StateID", typeof(int));
                Columns.Add(columnStateID);
                columnJobName = new DataColumn("JobName", typeof(string));
                Columns.Add(columnJobName);
                columnForced = new DataColumn("Forced", typeof(bool));
                Columns.Add(columnForced);
                columnEnabled = new DataColumn("Enabled", typeof(bool));
                Columns.Add(columnEnabled);
                columnName.AllowDBNull = false;
                PrimaryKey = new[] { columnName };
            }

            public DataColumn NameColumn { get { return columnName; } }
            public DataColumn LineIDColumn { get { return columnLineID; } }
            public DataColumn IOTypeIDColumn { get { return columnIOTypeID; } }
            public DataColumn CaptionColumn { get { return columnCaption; } }
            public DataColumn StateIDColumn { get { return columnStateID; } }
            public DataColumn JobNameColumn { get { return columnJobName; } }
            public DataColumn ForcedColumn { get { return columnForced; } }
            public DataColumn EnabledColumn { get { return columnEnabled; } }

            public int Count { get { return Rows.Count; } }

            public IORow this[int index] { get { return (IORow)Rows[index]; } }

            public IORow NewIORow() { return (IORow)NewRow(); }

            public void AddIORow(IORow row) { Rows.Add(row); }

            public void RemoveIORow(IORow row) { Rows.Remove(row); }

            public IORow FindByName(string name) { return (IORow)Rows.Find(new object[] { name }); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new IORow(builder); }

            protected override Type GetRowType() { return typeof(IORow); }

            public IEnumerator<IORow> GetEnumerator() { foreach (DataRow row in Rows) yield return (IORow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class IOStateTypesDataTable : DataTable, IEnumerable<IOStateTypesRow> {
            private readonly DataColumn columnStateID;
            private readonly DataColumn columnPictureID;
            private readonly DataColumn columnString;

            public IOStateTypesDataTable() : base("IOStateTypes") {
                columnStateID = new DataColumn("StateID", typeof(int));
                Columns.Add(columnStateID);
                columnPictureID = new DataColumn("PictureID", typeof(int));
                Columns.Add(columnPictureID);
                columnString = new DataColumn("String", typeof(string));
                Columns.Add(columnString);
                columnStateID.AllowDBNull = false;
                PrimaryKey = new[] { columnStateID };
            }

            public DataColumn StateIDColumn { get { return columnStateID; } }
            public DataColumn PictureIDColumn { get { return columnPictureID; } }
            public DataColumn StringColumn { get { return columnString; } }

            public int Count { get { return Rows.Count; } }

            public IOStateTypesRow this[int index] { get { return (IOStateTypesRow)Rows[index]; } }

            public IOStateTypesRow NewIOStateTypesRow() { return (IOStateTypesRow)NewRow(); }

            public void AddIOStateTypesRow(IOStateTypesRow row) { Rows.Add(row); }

            public void RemoveIOStateTypesRow(IOStateTypesRow row) { Rows.Remove(row); }

            public IOStateTypesRow FindByStateID(int stateID) { return (IOStateTypesRow)Rows.Find(new object[] { stateID }); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new IOStateTypesRow(builder); }

            protected override Type GetRowType() { return typeof(IOStateTypesRow); }

            public IEnumerator<IOStateTypesRow> GetEnumerator() { foreach (DataRow row in Rows) yield return (IOStateTypesRow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        public class IOTypeDataTable : DataTable, IEnumerable<IOTypeRow> {
            private readonly DataColumn columnIOTypeID;
            private readonly DataColumn columnPictureID;
            private readonly DataColumn columnString;

            public IOTypeDataTable() : base("IOType") {
                columnIOTypeID = new DataColumn("IOTypeID", typeof(int));
                Columns.Add(columnIOTypeID);
                columnPictureID = new DataColumn("PictureID", typeof(int));
                Columns.Add(columnPictureID);
                columnString = new DataColumn("String", typeof(string));
                Columns.Add(columnString);
                columnIOTypeID.AllowDBNull = false;
                PrimaryKey = new[] { columnIOTypeID };
            }

            public DataColumn IOTypeIDColumn { get { return columnIOTypeID; } }
            public DataColumn PictureIDColumn { get { return columnPictureID; } }
            public DataColumn StringColumn { get { return columnString; } }

            public int Count { get { return Rows.Count; } }

            public IOTypeRow this[int index] { get { return (IOTypeRow)Rows[index]; } }

            public IOTypeRow NewIOTypeRow() { return (IOTypeRow)NewRow(); }

            public void AddIOTypeRow(IOTypeRow row) { Rows.Add(row); }

            public void RemoveIOTypeRow(IOTypeRow row) { Rows.Remove(row); }

            public IOTypeRow FindByIOTypeID(int iOTypeID) { return (IOTypeRow)Rows.Find(new object[] { iOTypeID }); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new IOTypeRow(builder); }

            protected override Type GetRowType() { return typeof(IOTypeRow); }

            public IEnumerator<IOTypeRow> GetEnumerator() { foreach (DataRow row in Rows) yield return (IOTypeRow)row; }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }
    }
}
