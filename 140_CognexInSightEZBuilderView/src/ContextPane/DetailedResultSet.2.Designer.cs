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
