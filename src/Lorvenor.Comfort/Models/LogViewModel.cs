using System;
using Cyremex.SmartBuildings.SensorClient.Models;

namespace Lorvenor.Comfort.Models
{
    public class LogViewModel
    {
        /// <summary>
        /// Log entries are shown read-only; every property reads through to this instance.
        /// </summary>
        private readonly Log log;

        public LogViewModel(Log log)
        {
            this.log = log;
        }

        /// <summary>
        /// Gets the user name.
        /// </summary>
        /// <value>The user name.</value>
        public string User => log.User;
        /// <summary>
        /// Gets the time.
        /// </summary>
        /// <value>The time.</value>
        public string Time => log.Timestamp.ToLocalTime().ToString("T");
        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTime Date => log.Timestamp.ToLocalTime().Date;
        /// <summary>
        /// Gets the room.
        /// </summary>
        /// <value>The room.</value>
        public string Room => log.Room;
        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <value>The action.</value>
        public string Action
        {
            get
            {
                // Actions without a case here, including any added later, show as an empty string
                // rather than throwing.
                switch (log.Action)
                {
                    case LogAction.LightOff:
                        return "Light off";
                    case LogAction.LightOn:
                        return $"Licht on, {log.Intensity}%";
                    case LogAction.HeatingChange:
                        return $"Heating changed, {log.Temperature}c";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
