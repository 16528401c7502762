/*
 * Converts alarms to and from CSV using a fixed eight-column header. Export flattens each Alarm
 * into strings in header order. Import parses each row into an AlarmViewModel through GetAlarm,
 * then writes each one into the project's alarms component, replacing any alarm of the same name.
 * The column order in _header, the export lambda and GetAlarm's indices must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Expressions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.Alarms.IDE
{
	/// <summary>
	/// Provides an alarms data export capability.
	/// </summary>
	public abstract class AlarmsExporter
	{
		#region Public Methods

		/// <summary>
		/// Exports the alarms config to the specified file name.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="alarms">The alarms.</param>
		public static void Export(string fileName, IList<Alarm> alarms)
		{
			// Export to file.
			CsvHelper.Export(fileName, _header,
				(g) =>
				{
					// A missing expression is written as an empty string, which GetAlarm reads
					// back as a null Expression.
					return new List<string>()
					{
						g.Name,
						g.Description,
						(g.ExpressionData != null) ? g.ExpressionData.Expression : string.Empty,
						Convert.ToString(g.AutoAcknowledge),
						Convert.ToString(g.Priority),
						g.Group,
						g.OffMessage,
						g.OnMessage,
					};
				},
			alarms);
		}

		/// <summary>
		/// Imports from the specified file name.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		public static List<AlarmViewModel> Import(string fileName)
		{
			var _alarmViewModels = new List<AlarmViewModel>() { };
			CsvHelper.Import(fileName, _header,
							(a, b) =>
							{
								return GetAlarm(a);
							},
							ref _alarmViewModels);

			// The registered alarms component is cast directly, so a component of another type
			// raises InvalidCastException.
			var list = (AlarmEventService)Cognex.Designer.Core.Internal.Host.Register.GetComponent(Constants.Alarms);
			foreach (var alarm in _alarmViewModels)
			{
				var alarmObject = alarm.CreateOrUpdateObject();
				// Removing before adding makes an import replace rather than duplicate: importing
				// "A1" when "A1" exists leaves one "A1" holding the CSV values.
				if (list.ContainsChild(alarmObject.Name))
				{
					list.RemoveChild(alarmObject.Name);
				}

				list.AddChild(alarmObject);
			}

			return _alarmViewModels;
		}

		#endregion Public Methods

		#region Private Methods

		private static AlarmViewModel GetAlarm(IList<string> values)
		{
			// Short rows are rejected; values past the eighth are ignored.
			if (values.Count < 8)
			{
				throw new Exception("The column count is not complete.");
			}

			var alarm = new AlarmViewModel()
			{
				Name = values[0],
			};

			var invalidChar = string.Empty;
			if (!ObjectRegister.IsFullyQualifiedNameValid(alarm.Name, ref invalidChar))
			{
				throw new Exception("The alarm name is not valid.\r\n" + alarm.Name + "\r\n" + invalidChar);
			}

			alarm.Description = values[1];
			if (string.IsNullOrEmpty(values[2]))
			{
				alarm.Expression = null;
			}
			else
			{
				Expression expressionTree = new Expression(values[2]);
				// The parsed tree is validated only when connected; otherwise it is stored
				// unvalidated.
				if (expressionTree.IsConnected)
				{
					expressionTree.Validate();
				}

				alarm.Expression = new ExpressionData()
				{
					Expression = values[2],
					ExpressionTree = expressionTree,
				};
			}

			// Convert.ToString on a bool writes "True" or "False", which bool.Parse reads back. A
			// non-numeric priority makes int.Parse throw FormatException.
			alarm.AutoAcknowledge = bool.Parse(values[3]);
			alarm.Priority = int.Parse(values[4]);
			alarm.Group = values[5];

			alarm.OffMessage = values[6];
			alarm.OnMessage = values[7];
			return alarm;
		}

		#endregion Private Methods

		#region Private Fields

		private static readonly List<string> _header = new List<string>()
		{
			"Name", "Description", "Expression", "AutoAcknowledge", "Priority", "Group", "OffMessage", "OnMessage"
		};

		#endregion Private Fields
	}
}
