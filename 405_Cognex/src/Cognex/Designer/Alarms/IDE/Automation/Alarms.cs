using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.Alarms.IDE.Automation
{
    /// <summary>
    /// Holds only static calls for project scripts; the private constructor keeps it from being
    /// instantiated.
    /// </summary>
    public sealed class Alarms
    {
        /// <summary>
        /// Cached after the first successful lookup and shared by every caller in the process.
        /// </summary>
        private static AlarmEventService _alarmService;

        private Alarms() { }

        /// <summary>
        /// Returns the AlarmEventService. It is looked up in the register on first use
        /// and kept for later calls.
        /// </summary>
        /// <returns>AlarmEventService</returns>
        public static AlarmEventService GetService()
        {
            // A null lookup result is not kept, so the next call asks the register again.
            if (_alarmService == null)
            {
                // The cast throws if the registered component is not an AlarmEventService.
                _alarmService = (AlarmEventService)Core.Internal.Host.Register.GetComponent("AlarmEventService");
            }
            return _alarmService;
        }

        /// <summary>
        /// Gets an Alarm with the given name
        /// </summary>
        /// <param name="name">Name of the alarm in the project</param>
        /// <returns>Alarm Component belonging to the AlarmEventService</returns>
        public static Alarm GetAlarm(string name)
        {
            // The name is appended to the service path, so the alarm is looked up as a child of
            // AlarmEventService.
            return (Alarm)Host.Register.GetComponent("AlarmEventService/" + name);
        }

        /// <summary>
        /// Add Alarm to AlarmService
        /// </summary>         
        /// <param name="name">Name of the alarm</param>
        /// <param name="description">Description of the alarm</param>
        /// <param name="expression">expression used for the Alarm</param>
        /// <param name="autoAcknowledge">Alarm gets auto acknowledged or not ,bool setting</param>
        /// <param name="priority">Priority of the alarm - High , Med or Low </param>        
        /// <param name="group">group to which the alarm belongs to</param>
        /// <param name="offMessage">OffMessage on the alarm</param>
        /// <param name="onMessage">OnMessage on the alarm</param>
        /// <returns>Alarm Component belonging to the AlarmEventService</returns>
        public static Alarm AddAlarm(string name, string description, string expression, bool autoAcknowledge, int priority, string group, string offMessage, string onMessage)
        {
            // Every property is set before the alarm is added, so the service only ever receives a
            // fully configured alarm.
            Alarm alarm = new Alarm();

            alarm.AutoAcknowledge = autoAcknowledge;

            alarm.Description = description;
            alarm.Group = group;

            alarm.Name = name;

            alarm.OffMessage = offMessage;
            alarm.OnMessage = onMessage;
            alarm.Priority = priority;

            ExpressionData exp = new ExpressionData();
            exp.Expression = expression;
            alarm.ExpressionData = exp;

            // Looks up the service first if no earlier call has cached it.
            GetService().AddChild(alarm);

            return alarm;
        }

        /// <summary>
        /// Remove a alarm from the AlarmService
        /// </summary>
        /// <param name="alarmName">string name of the alarm</param>
        public static void RemoveAlarm(string alarmName)
        {
            // Removal is by name through the service, without first fetching the alarm.
            GetService().RemoveChild(alarmName);
        }
    }
}
