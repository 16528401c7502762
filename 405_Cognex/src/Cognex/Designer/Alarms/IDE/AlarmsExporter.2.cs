/*
 * Writes alarms to a CSV file and reads them back, one row per alarm, in the column order fixed by
 * csvHeaders. Export turns each Alarm into its eight text fields. Import parses each row into an
 * AlarmViewModel, builds an Alarm from it, and puts that alarm into the project's alarm service,
 * replacing any alarm of the same name.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Alarms.IDE
{
    public abstract class AlarmsExporter
    {
        /// <summary>
        /// Eight column names, whose order must match the indexes used by CreateCsvData and
        /// ParseData.
        /// </summary>
        private static readonly List<string> csvHeaders;
        
        public static void Export(string fileName, IList<Alarm> alarms)
        {
            Utils.IO.CsvHelper.Export(fileName, csvHeaders, a => CreateCsvData(a), alarms);
        }

        #region import

        public static List<AlarmViewModel> Import(string fileName)
        {
            var out_data = new List<AlarmViewModel>();

            // The header list passed to the row callback is not used; each row is parsed by
            // position.
            Utils.IO.CsvHelper.Import(fileName, csvHeaders, (data, headers) => ParseData(data), out out_data, int.MaxValue);

            var alarms = (AlarmEventService)Host.Register.GetComponent(SpecialProjectComponentName.EventStream_Alarms);
            
            foreach (var m in out_data)
            {
                var alarm = (Alarm)m.CreateOrUpdateObject();
                if (alarms.ContainsChild(alarm.Name))
                {
                    alarms.RemoveChild(alarm.Name);
                }

                alarms.AddChild(alarm);
            }
            
            return out_data;
        }
        
        private static AlarmViewModel ParseData(IList<string> data)
        {
            // Rows with fewer than eight fields throw; fields past the eighth are ignored.
            if (data.Count < 8)
            {
                throw new Exception("Invalid data for creating Alarm");
            }
            var model = new AlarmViewModel();
            var name = data[0];
            var error = string.Empty;
            if (!ObjectRegister.IsFullyQualifiedNameValid(name, out error))
            {
                throw new Exception("Cannot import Alarm: " + name + ". " + error);
            }

            model.Name = name; 
            model.Description = data[1];
            // An empty expression cell, which Export writes for an alarm without ExpressionData,
            // becomes null.
            if (string.IsNullOrEmpty(data[2]))
            {
                model.Expression = null;
            }
            else
            {
                // The file holds only the expression text, so the tree is rebuilt by parsing that
                // text again.
                var expr = new Core.Expressions.Expression(data[2]);
                if (expr.IsConnected)
                {
                    expr.Validate();
                }
                model.Expression = new Core.Expressions.ExpressionData {Expression = data[2], ExpressionTree = expr};
            }
            
            // bool.Parse accepts "True" or "False" in any case, matching what Convert.ToString
            // writes on export; int.Parse throws on non-numeric text.
            model.AutoAcknowledge = bool.Parse(data[3]);
            model.Priority = int.Parse(data[4]);
            model.Group = data[5]; 
            model.OffMessage = data[6];
            model.OnMessage = data[7];

            return model;
        }
        #endregion

        #region export

        private static IList<string> CreateCsvData(Alarm a)
        {
            var expr = string.Empty;
            if (a.ExpressionData != null)
            {
                expr = a.ExpressionData.Expression;
            }

            // The order matches csvHeaders; for example, an auto-acknowledged alarm with priority
            // 3 gives "True" and "3" in columns four and five.
            return new List<string> { a.Name, a.Description, expr, Convert.ToString(a.AutoAcknowledge), Convert.ToString(a.Priority), a.Group,  a.OffMessage, a.OnMessage };
        }
        #endregion

        static AlarmsExporter()
        {
            csvHeaders = new List<string>(new[] { "Name", "Description", "Expression", "AutoAcknowledge", "Priority", "Group", "OffMessage", "OnMessage"});
        }
    }
}
