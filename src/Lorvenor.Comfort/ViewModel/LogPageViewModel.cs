/*
 * Loads all logs from the repository, orders them newest first and exposes them as LogViewModel
 * items. A second list holds only the entries whose timestamp, formatted as a short date ("d",
 * current culture), equals the current UTC time formatted the same way. The timestamp itself is
 * compared as stored, with no conversion.
 */
namespace Lorvenor.Comfort.ViewModel
{
    using Lorvenor.Comfort.Interfaces;
    using Lorvenor.Comfort.Models;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Cyremex.SmartBuildings.SensorClient.Models;
    using Lorvenor.Comfort.Services;
    using Xamarin.Forms;

    public class LogPageViewModel : BaseViewModel
    {
        private readonly ILogRepository logRepository;
        private IList<LogViewModel> logData;
        private IList<LogViewModel> todaysLogData;
        private bool todaySelected = false;

        public LogPageViewModel(IAlertService alertService, ILogRepository logRepository) : base(alertService)
        {
            this.logRepository = logRepository;
        }

        public bool TodaySelected
        {
            get => todaySelected;
            set
            {
                todaySelected = value;
                RaisePropertyChanged();
            }
        }

        public IList<LogViewModel> LogData
        {
            get => logData;
            set
            {
                logData = value;
                RaisePropertyChanged();
            }
        }

        public IList<LogViewModel> TodaysLogData
        {
            get => todaysLogData;
            set
            {
                todaysLogData = value;
                RaisePropertyChanged();
            }
        }

        public override async Task Initialize()
        {
            // Reset at the start so bindings can tell that a reload is in progress.
            InitializationSuccessful = false;
            var logs = await logRepository.GetLogs();
            // Negating Ticks turns the ascending sort into newest first. For example, ticks 300
            // and 100 become -300 and -100, so the 300 entry comes first.
            var ordered = logs.OrderBy(l => -1 * l.Timestamp.Ticks).ToList();
            LogData = ordered.Select(l => new LogViewModel(l)).ToList();
            
            //todaysdata
            TodaysLogData = ordered.Where(l => (
                l.Timestamp.ToString("d") == System.DateTime.UtcNow.ToString("d"))).Select(l => new LogViewModel(l)).ToList();
            InitializationSuccessful = true;
        }
    }
}
