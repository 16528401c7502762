namespace Cognex.InSight.EZBuilderView.ContextPane {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DetailedResultSet : global::System.Data.DataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ToolsRow : global::System.Data.DataRow {

            #region Column accessor properties
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FixtureName {
                get {
                    try {
                        return ((string)(this[this.tableTools.FixtureNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FixtureName\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.FixtureNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public float ProcessingTime {
                get {
                    try {
                        return ((float)(this[this.tableTools.ProcessingTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProcessingTime\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.ProcessingTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Enabled {
                get {
                    try {
                        return ((bool)(this[this.tableTools.EnabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Enabled\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.EnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InputOn {
                get {
                    try {
                        return ((bool)(this[this.tableTools.InputOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InputOn\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.InputOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Enabler {
                get {
                    try {
                        return ((string)(this[this.tableTools.EnablerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Enabler\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.EnablerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ResultString {
                get {
                    try {
                        return ((string)(this[this.tableTools.ResultStringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResultString\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.ResultStringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TestOpportunities {
                get {
                    try {
                        return ((double)(this[this.tableTools.TestOpportunitiesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TestOpportunities\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.TestOpportunitiesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TestFailures {
                get {
                    try {
                        return ((double)(this[this.tableTools.TestFailuresColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TestFailures\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.TestFailuresColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TestSuccesses {
                get {
                    try {
                        return ((double)(this[this.tableTools.TestSuccessesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TestSuccesses\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.TestSuccessesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public float Wellness {
                get {
                    try {
                        return ((float)(this[this.tableTools.WellnessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Wellness\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.WellnessColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JobName {
                get {
                    try {
                        return ((string)(this[this.tableTools.JobNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JobName\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.JobNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowGraphic {
                get {
                    try {
                        return ((bool)(this[this.tableTools.ShowGraphicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowGraphic\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.ShowGraphicColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowTool {
                get {
                    try {
                        return ((bool)(this[this.tableTools.ShowToolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowTool\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.ShowToolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GroupName {
                get {
                    try {
                        return ((string)(this[this.tableTools.GroupNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupName\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.GroupNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SequenceNumber {
                get {
                    try {
                        return ((int)(this[this.tableTools.SequenceNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SequenceNumber\' in table \'Tools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTools.SequenceNumberColumn] = value;
                }
            }
            #endregion

            #region Foreign key accessor properties
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobsRow JobsRow {
                get {
                    return ((JobsRow)(this.GetParentRow(this.Table.ParentRelations["JobTools"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["JobTools"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ResultsTypesRow ResultsTypesRow {
                get {
                    return ((ResultsTypesRow)(this.GetParentRow(this.Table.ParentRelations["ResultOfTool"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ResultOfTool"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FixturesRow FixturesRow {
                get {
                    return ((FixturesRow)(this.GetParentRow(this.Table.ParentRelations["FixtureOfTool"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FixtureOfTool"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RelatedToolsRow RelatedToolsRow {
                get {
                    return ((RelatedToolsRow)(this.GetParentRow(this.Table.ParentRelations["RelationToTool"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["RelationToTool"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolTypesRow ToolTypesRow {
                get {
                    return ((ToolTypesRow)(this.GetParentRow(this.Table.ParentRelations["TypeOfTool"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TypeOfTool"]);
                }
            }
            #endregion
            
            #region Column null assignment methods
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeIDNull() {
                return this.IsNull(this.tableTools.TypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeIDNull() {
                this[this.tableTools.TypeIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResultIDNull() {
                return this.IsNull(this.tableTools.ResultIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResultIDNull() {
                this[this.tableTools.ResultIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFixtureNameNull() {
                return this.IsNull(this.tableTools.FixtureNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFixtureNameNull() {
                this[this.tableTools.FixtureNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProcessingTimeNull() {
                return this.IsNull(this.tableTools.ProcessingTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProcessingTimeNull() {
                this[this.tableTools.ProcessingTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledNull() {
                return this.IsNull(this.tableTools.EnabledColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnabledNull() {
                this[this.tableTools.EnabledColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInputOnNull() {
                return this.IsNull(this.tableTools.InputOnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInputOnNull() {
                this[this.tableTools.InputOnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnablerNull() {
                return this.IsNull(this.tableTools.EnablerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnablerNull() {
                this[this.tableTools.EnablerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResultStringNull() {
                return this.IsNull(this.tableTools.ResultStringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResultStringNull() {
                this[this.tableTools.ResultStringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTestOpportunitiesNull() {
                return this.IsNull(this.tableTools.TestOpportunitiesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTestOpportunitiesNull() {
                this[this.tableTools.TestOpportunitiesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTestFailuresNull() {
                return this.IsNull(this.tableTools.TestFailuresColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTestFailuresNull() {
                this[this.tableTools.TestFailuresColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTestSuccessesNull() {
                return this.IsNull(this.tableTools.TestSuccessesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTestSuccessesNull() {
                this[this.tableTools.TestSuccessesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWellnessNull() {
                return this.IsNull(this.tableTools.WellnessColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWellnessNull() {
                this[this.tableTools.WellnessColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJobNameNull() {
                return this.IsNull(this.tableTools.JobNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJobNameNull() {
                this[this.tableTools.JobNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowGraphicNull() {
                return this.IsNull(this.tableTools.ShowGraphicColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowGraphicNull() {
                this[this.tableTools.ShowGraphicColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowToolNull() {
                return this.IsNull(this.tableTools.ShowToolColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowToolNull() {
                this[this.tableTools.ShowToolColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupNameNull() {
                return this.IsNull(this.tableTools.GroupNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupNameNull() {
                this[this.tableTools.GroupNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSequenceNumberNull() {
                return this.IsNull(this.tableTools.SequenceNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSequenceNumberNull() {
                this[this.tableTools.SequenceNumberColumn] = global::System.Convert.DBNull;
            }
            #endregion
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FixturesRow[] GetFixturesRows() {
                if ((this.Table.ChildRelations["ToolFixtures"] == null)) {
                    return new FixturesRow[0];
                }
                else {
                    return ((FixturesRow[])(base.GetChildRows(this.Table.ChildRelations["ToolFixtures"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RelatedToolsRow[] GetRelatedToolsRows() {
                if ((this.Table.ChildRelations["ToolRelation"] == null)) {
                    return new RelatedToolsRow[0];
                }
                else {
                    return ((RelatedToolsRow[])(base.GetChildRows(this.Table.ChildRelations["ToolRelation"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RelatedToolsRow : global::System.Data.DataRow {
            
            private RelatedToolsDataTable tableRelatedTools;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RelatedToolsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRelatedTools = ((RelatedToolsDataTable)(this.Table));
            }
            
            #region Column accessor properties

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ToolName {
                get {
                    try {
                        return ((string)(this[this.tableRelatedTools.ToolNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ToolName\' in table \'RelatedTools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRelatedTools.ToolNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RelatedToolName {
                get {
                    try {
                        return ((string)(this[this.tableRelatedTools.RelatedToolNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelatedToolName\' in table \'RelatedTools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRelatedTools.RelatedToolNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Dependent {
                get {
                    try {
                        return ((bool)(this[this.tableRelatedTools.DependentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dependent\' in table \'RelatedTools\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRelatedTools.DependentColumn] = value;
                }
            }

            #endregion

            #region Foreign key accessor properties
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRow ToolsRow {
                get {
                    return ((ToolsRow)(this.GetParentRow(this.Table.ParentRelations["ToolRelation"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ToolRelation"]);
                }
            }
            #endregion
            
            #region Column null assignment methods
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsToolNameNull() {
                return this.IsNull(this.tableRelatedTools.ToolNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetToolNameNull() {
                this[this.tableRelatedTools.ToolNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelatedToolNameNull() {
                return this.IsNull(this.tableRelatedTools.RelatedToolNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelatedToolNameNull() {
                this[this.tableRelatedTools.RelatedToolNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDependentNull() {
                return this.IsNull(this.tableRelatedTools.DependentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDependentNull() {
                this[this.tableRelatedTools.DependentColumn] = global::System.Convert.DBNull;
            }
            #endregion
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRow[] GetToolsRows() {
                if ((this.Table.ChildRelations["RelationToTool"] == null)) {
                    return new ToolsRow[0];
                }
                else {
                    return ((ToolsRow[])(base.GetChildRows(this.Table.ChildRelations["RelationToTool"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ToolTypesRow : global::System.Data.DataRow {
            
            private ToolTypesDataTable tableToolTypes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ToolTypesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableToolTypes = ((ToolTypesDataTable)(this.Table));
            }
            
            #region Column accessor properties
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TypeID {
                get {
                    return ((int)(this[this.tableToolTypes.TypeIDColumn]));
                }
                set {
                    this[this.tableToolTypes.TypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableToolTypes.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'ToolTypes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolTypes.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PictureID {
                get {
                    try {
                        return ((int)(this[this.tableToolTypes.PictureIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictureID\' in table \'ToolTypes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolTypes.PictureIDColumn] = value;
                }
            }
            #endregion
            #region Column null assignment methods
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableToolTypes.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableToolTypes.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictureIDNull() {
                return this.IsNull(this.tableToolTypes.PictureIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictureIDNull() {
                this[this.tableToolTypes.PictureIDColumn] = global::System.Convert.DBNull;
            }
            #endregion
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRow[] GetToolsRows() {
                if ((this.Table.ChildRelations["TypeOfTool"] == null)) {
                    return new ToolsRow[0];
                }
                else {
                    return ((ToolsRow[])(base.GetChildRows(this.Table.ChildRelations["TypeOfTool"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ResultsTypesRow : global::System.Data.DataRow {
            
            private ResultsTypesDataTable tableResultsTypes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ResultsTypesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableResultsTypes = ((ResultsTypesDataTable)(this.Table));
            }
            
            #region Column accessor properties
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ResultID {
                get {
                    return ((int)(this[this.tableResultsTypes.ResultIDColumn]));
                }
                set {
                    this[this.tableResultsTypes.ResultIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PictureID {
                get {
                    try {
                        return ((int)(this[this.tableResultsTypes.PictureIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictureID\' in table \'ResultsTypes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableResultsTypes.PictureIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string String {
                get {
                    try {
                        return ((string)(this[this.tableResultsTypes.StringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'String\' in table \'ResultsTypes\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableResultsTypes.StringColumn] = value;
                }
            }
            #endregion
            #region Column null assignment methods
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictureIDNull() {
                return this.IsNull(this.tableResultsTypes.PictureIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictureIDNull() {
                this[this.tableResultsTypes.PictureIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStringNull() {
                return this.IsNull(this.tableResultsTypes.StringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStringNull() {
                this[this.tableResultsTypes.StringColumn] = global::System.Convert.DBNull;
            }
            #endregion
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JobsRow[] GetJobsRows() {
                if ((this.Table.ChildRelations["ResultOfJob"] == null)) {
                    return new JobsRow[0];
                }
                else {
                    return ((JobsRow[])(base.GetChildRows(this.Table.ChildRelations["ResultOfJob"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRow[] GetToolsRows() {
                if ((this.Table.ChildRelations["ResultOfTool"] == null)) {
                    return new ToolsRow[0];
                }
                else {
                    return ((ToolsRow[])(base.GetChildRows(this.Table.ChildRelations["ResultOfTool"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FixturesRow : global::System.Data.DataRow {
            
            private FixturesDataTable tableFixtures;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FixturesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFixtures = ((FixturesDataTable)(this.Table));
            }
            
            #region Column accessor properties
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FixtureName {
                get {
                    return ((string)(this[this.tableFixtures.FixtureNameColumn]));
                }
                set {
                    this[this.tableFixtures.FixtureNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentToolName {
                get {
                    if ((this.IsParentToolNameNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableFixtures.ParentToolNameColumn]));
                    }
                }
                set {
                    this[this.tableFixtures.ParentToolNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PictureID {
                get {
                    try {
                        return ((int)(this[this.tableFixtures.PictureIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictureID\' in table \'Fixtures\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFixtures.PictureIDColumn] = value;
                }
            }
            #endregion
            #region Foreign key accessor properties
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRow ToolsRow {
                get {
                    return ((ToolsRow)(this.GetParentRow(this.Table.ParentRelations["ToolFixtures"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ToolFixtures"]);
                }
            }
            #endregion
            #region Column null assignment methods
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentToolNameNull() {
                return this.IsNull(this.tableFixtures.ParentToolNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentToolNameNull() {
                this[this.tableFixtures.ParentToolNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictureIDNull() {
                return this.IsNull(this.tableFixtures.PictureIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictureIDNull() {
                this[this.tableFixtures.PictureIDColumn] = global::System.Convert.DBNull;
            }
            #endregion
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolsRow[] GetToolsRows() {
                if ((this.Table.ChildRelations["FixtureOfTool"] == null)) {
                    return new ToolsRow[0];
                }
                else {
                    return ((ToolsRow[])(base.GetChildRows(this.Table.ChildRelations["FixtureOfTool"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class JobsRow : global::System.Data.DataRow {
            
            private JobsDataTable tableJobs;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JobsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJobs = ((JobsDataTable)(this.Table));
            }
            
            #region Column accessor properties
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JobName {
                get {
                    return ((string)(this[this.tableJobs.JobNameColumn]));
                }
                set {
                    this[this.tableJobs.JobNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ResultID {
                get {
                    try {
                        return ((int)(this[this.tableJobs.ResultIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResultID\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.ResultIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ResultString {
                get {
                    try {
                        return ((string)(this[this.tableJobs.ResultStringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResultString\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.ResultStringColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public float ProcessingTime {
                get {
                    try {
                        return ((float)(this[this.tableJobs.ProcessingTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProcessingTime\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.ProcessingTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TestOpportunities {
                get {
                    try {
                        return ((double)(this[this.tableJobs.TestOpportunitiesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TestOpportunities\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.TestOpportunitiesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TestFailures {
                get {
                    try {
                        return ((double)(this[this.tableJobs.TestFailuresColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TestFailures\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.TestFailuresColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TestSuccesses {
                get {
                    try {
                        return ((double)(this[this.tableJobs.TestSuccessesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TestSuccesses\' in table \'Jobs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJobs.TestSuccessesColumn] = value;
                }
            }
            #endregion
        }
    }
}

#pragma warning restore 1591
