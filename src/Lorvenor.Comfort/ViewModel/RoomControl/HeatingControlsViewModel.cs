/*
 * Holds the heating offset for the selected cluster. A ClusterListChanged notification replaces
 * Clusters and selects the first entry. Selecting a cluster fetches its temperature in the
 * background and applies the backend Delta without posting it back. Changes made through
 * HeatingChange are passed to an EventTimer, created with 500 and a callback that posts the
 * current offset for the selected cluster.
 */
namespace Lorvenor.Comfort.ViewModel.RoomControl
{
    using System;
    using Lorvenor.Comfort.Interfaces;
    using Lorvenor.Comfort.Services;
    using Lorvenor.Comfort.Utils;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Cyremex.SmartBuildings.SensorClient.Models;

    public class HeatingControlsViewModel : BaseViewModel
    {
        private readonly IRoomRepository roomRepository;
        private string selectedClusterName;
        /// <summary>
        /// Kept alongside selectedCluster so that a background fetch can check whether its cluster
        /// is still selected when the result arrives.
        /// </summary>
        private int selectedClusterId;
        private int heatingChange;
        private RelayCommand<object> pickClusterCommand;
        private EventTimer<int> heatingChangeTimer;
        private ClusterDetails selectedCluster;

        public HeatingControlsViewModel(IAlertService alertService, IRoomRepository roomRepository) : base(alertService)
        {
            this.roomRepository = roomRepository;
            InitializeDefaultValues();
            InitializeMessageHandling();
        }

        public ICommand PickClusterCommand =>
            pickClusterCommand ?? (pickClusterCommand = new RelayCommand<object>(FocusOnPicker));

        /// <summary>
        /// Zero counts as no sign. For example, 0 and -1 show no plus sign and 2 shows one.
        /// </summary>
        public bool ShowNoSign => HeatingChange <= 0;

        public bool ShowPositiveSign => HeatingChange > 0;

        /// <summary>
        /// The cluster picker is shown only when there is more than one cluster to choose from.
        /// </summary>
        public bool DisplayClusterSelection => Clusters.Count > 1;

        public ObservableCollection<ClusterDetails> Clusters { get; set; }

        public int HeatingChange
        {
            get => heatingChange;
            set
            {
                // An unchanged value returns early, so it raises no notifications and does not
                // reach the timer.
                if (heatingChange == value)
                    return;
                heatingChange = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(ShowNoSign));
                RaisePropertyChanged(nameof(ShowPositiveSign));
                // Only changes made through this setter reach the timer. Backend values bypass it,
                // so they are not posted back.
                heatingChangeTimer?.Update(value);
            }
        }

        public string SelectedClusterName
        {
            get => selectedClusterName;
            set
            {
                selectedClusterName = value;
                RaisePropertyChanged();
            }
        }

        public ClusterDetails SelectedCluster
        {
            get => selectedCluster;
            set
            {
                // Null is ignored, and reselecting the same ClusterId does nothing and does not
                // refetch. On the first selection, selectedCluster is null, so the comparison is
                // false and the selection proceeds.
                if (value == null || value.ClusterId == selectedCluster?.ClusterId) return;
                selectedCluster = value;
                selectedClusterId = value.ClusterId;
                SelectedClusterName = value.Name;
                // Runs without being awaited, so the setter raises its notification before the
                // temperature arrives.
                Task.Run(async () =>
                {
                    await UpdateTemperatureForCluster(value.ClusterId);
                });
                RaisePropertyChanged();
            }
        }
        
        private void InitializeDefaultValues()
        {
            Clusters = new ObservableCollection<ClusterDetails>();

            //timer for (+ / -)
            heatingChangeTimer = new EventTimer<int>(async () =>
            {
                // Reads SelectedCluster and HeatingChange when it fires, not the value that was
                // passed to Update.
                await SetHeatingChangeThroughButton();
            }, 500);
        }

        private void InitializeMessageHandling()
        {
            // The final false is the keepTargetAlive argument, so the messenger does not keep this
            // view model alive.
            MessengerInstance.Register<NotificationMessage<List<ClusterDetails>>>(
                this,
                notificationMessage =>
                {
                    // Other notifications carrying the same payload type are ignored.
                    if (notificationMessage.Notification == Messages.Messages.ClusterListChanged)
                    {
                        Clusters.Clear();
                        foreach (var cluster in notificationMessage.Content)
                        {
                            Clusters.Add(cluster);
                        }
                        RaisePropertyChanged(nameof(Clusters));
                        RaisePropertyChanged(nameof(DisplayClusterSelection));



                        // An empty list yields null, which the setter ignores. The previous
                        // selection then stays even though Clusters is empty.
                        SelectedCluster = notificationMessage.Content.FirstOrDefault();
                    }
                }, false);
        }

        private async Task UpdateTemperatureForCluster(int clusterId)
        {
            // A result is applied only if its cluster is still selected. If cluster A is selected,
            // then B, and A's result arrives afterwards, that result is dropped.
            var temperature = await roomRepository.GetTemperature(clusterId);
            //onlythis cluster matters
            if (selectedClusterId == clusterId)
                ChangeHeatingByBackend((int)temperature.Delta);
        }

        private async Task SetHeatingChangeThroughButton()
        {
            // With no cluster selected, nothing is posted.
            if (SelectedCluster != null)
            {
                await roomRepository.PostTemperature(SelectedCluster.ClusterId, HeatingChange);
            }
        }


        private void ChangeHeatingByBackend(int delta)
        {
            // Writes the field directly, bypassing the setter, so the backend value does not reach
            // the timer and is not posted again.
            this.heatingChange = delta;
            RaisePropertyChanged(nameof(HeatingChange));
            RaisePropertyChanged(nameof(ShowNoSign));
            RaisePropertyChanged(nameof(ShowPositiveSign));
        }
    }
}
