namespace Cognex.VisionProUI.Controls.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{\"MivaNix.ImageFile.ImageFileTool\":{\"Position\":{\"IsEmpty\":true,\"X\":0,\"Y" +
            "\":0},\"Size\":{\"IsEmpty\":true,\"Width\":0,\"Height\":0},\"State\":0},\"MivaNix.Image" +
            "Processing.HistogramTool\":{\"Position\":{\"IsEmpty\":true,\"X\":0,\"Y\":0},\"Size\":{\"IsE" +
            "mpty\":true,\"Width\":0,\"Height\":0},\"State\":0},\"MivaNix.PMRedLine.PMRedLineTool\"" +
            ":{\"Position\":{\"IsEmpty\":true,\"X\":0,\"Y\":0},\"Size\":{\"IsEmpty\":true,\"Width\":0,\"Hei" +
            "ght\":0},\"State\":0},\"MivaNix.ToolBlock.ToolBlock\":{\"Position\":{\"IsEmpty\":true," +
            "\"X\":0,\"Y\":0},\"Size\":{\"IsEmpty\":true,\"Width\":0,\"Height\":0},\"State\":0},\"Cognex.Visi" +
            "on.Blob.BlobTool\":{\"Position\":{\"IsEmpty\":true,\"X\":0,\"Y\":0},\"Size\":{\"IsEmpty\":true,\"" +
            "Width\":0,\"Height\":0},\"State\":0},\"MivaNix.Caliper.CaliperTool\":{\"Position\":{\"Is" +
            "Empty\":true,\"X\":0,\"Y\":0},\"Size\":{\"IsEmpty\":true,\"Width\":0,\"Height\":0},\"State\":0}," +
            "\"MivaNix.CalibFix.FixtureTool\":{\"Position\":{\"IsEmpty\":true,\"X\":0,\"Y\":0},\"Siz" +
            "e\":{\"IsEmpty\":true,\"Width\":0,\"Height\":0},\"State\":0},\"MivaNix.ImageProcessing." +
            "IPOneImageTool\":{\"Position\":{\"IsEmpty\":true,\"X\":0,\"Y\":0},\"Size\":{\"IsEmpty\":true,\"" +
            "Width\":0,\"Height\":0},\"State\":0},\"MivaNix.ImageProcessing.ImageSharpnessTool\":{" +
            "\"Position\":{\"IsEmpty\":true,\"X\":0,\"Y\":0},\"Size\":{\"IsEmpty\":true,\"Width\":0,\"Height" +
            "\":0},\"State\":0}}")]
        public string ToolEditorsWindowSettings {
            get {
                return ((string)(this["ToolEditorsWindowSettings"]));
            }
            set {
                this["ToolEditorsWindowSettings"] = value;
            }
        }
    }
}
