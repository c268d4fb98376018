/*
 * Backs the lighting panel for one room: it keeps the clusters sent in ClusterListChanged
 * messages, the selected cluster, an on/off flag and an intensity shown in steps of 20 backend
 * units. User changes go through the LightIntensity setter, which updates the cached cluster and
 * feeds a debounce timer that later posts the latest values through the repository. Values read
 * from the repository go through SetLightIntensityByBackend, which writes the fields directly so
 * they neither restart the timer nor post back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Lorvenor.Comfort.Messages;
using Lorvenor.Comfort.Services;
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Utils;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Cyremex.SmartBuildings.SensorClient.Models;
using System.Linq;

namespace Lorvenor.Comfort.ViewModel.RoomControl
{
    public class LightingControlsViewModel : BaseViewModel
    {
        private readonly IRoomRepository roomRepository;

        private RelayCommand setLightingCommand;
        private RelayCommand<object> pickClusterCommand;

        private ClusterDetails selectedCluster;

        private bool lightEnabled;
        private int lightIntensity;
        private string selectedClusterName;

        /// <summary>
        /// Debounces slider moves. The value passed to Update is not used; after 500 ms the
        /// callback posts whatever LightIntensity and LightEnabled hold at that moment.
        /// </summary>
        private EventTimer<int> lightIntensityTimer;

        public LightingControlsViewModel(IAlertService alertService, IRoomRepository roomRepository) : base(alertService)
        {
            this.roomRepository = roomRepository;
            InitializeDefaultValues();
            InitializeMessageHandling();
        }

        public ICommand SetLightingCommand
        {
            get
            {
                return setLightingCommand ??
                       (setLightingCommand =
                           new RelayCommand(async () => { await ToggleLightStatus(); }));
            }
        }
        public ICommand PickClusterCommand { get { return pickClusterCommand ?? (pickClusterCommand = new RelayCommand<object>(FocusOnPicker)); } }

        public bool DisplayClusterSelection => Clusters.Count > 1;

        public ObservableCollection<ClusterDetails> Clusters { get; set; } 
        public string SelectedClusterName
        {
            get { return selectedClusterName; }
            set
            {
                selectedClusterName = value;
                RaisePropertyChanged(nameof(SelectedClusterName));
            }
        }

        public bool LightEnabled
        {
            get { return lightEnabled; }
            set
            {
                lightEnabled = value;
                RaisePropertyChanged(nameof(LightEnabled));
            }
        }

        public int LightIntensity
        {
            get { return lightIntensity; }
            set
            {
                if (lightIntensity == value)
                    return;

                // Any positive step turns the light on and 0 turns it off, e.g. step 3 gives
                // LightEnabled true and a cached Intensity of 60.
                LightEnabled = value > 0;
                lightIntensity = value;
                RaisePropertyChanged(nameof(LightIntensity));
                RaisePropertyChanged(nameof(MultipliedLightIntensity));
                // Mirrors the change into the matching entry of Clusters; SelectedCluster's setter
                // reads LightEnabled from that entry when the cluster is picked again.
                var cluster = Clusters?.FirstOrDefault(c => c.ClusterId == SelectedCluster.ClusterId);
                if (cluster != null)
                {
                    cluster.LightEnabled = LightEnabled;
                    cluster.Intensity = value * 20;
                }
                lightIntensityTimer?.Update(value);
            }
        }

        public int MultipliedLightIntensity => LightIntensity * 20;

        public ClusterDetails SelectedCluster
        {
            get { return selectedCluster; }
            set
            {
                // Picking the same ClusterId again is ignored, so a repeated pick does not
                // refetch. A null value is ignored too and leaves the old cluster selected.
                if (value == null || value.ClusterId == selectedCluster?.ClusterId)
                    return;


                selectedCluster = value;
                SelectedClusterName = value.Name;
                LightEnabled = value.LightEnabled;
                // The intensity is fetched in the background. Until it arrives, the view shows the
                // new cluster's on/off flag with the previous intensity.
                Task.Run(async () => { await UpdateLightIntensityForCluster(SelectedCluster.ClusterId); });
                RaisePropertyChanged(nameof(SelectedCluster));
                
            }
        }

        private void InitializeMessageHandling()
        {
            MessengerInstance.Register<NotificationMessage<List<ClusterDetails>>>(this, notificationMessage =>
            {
                if (notificationMessage.Notification == Messages.Messages.ClusterListChanged)
                {
                    Clusters.Clear();
                    foreach (var cluster in notificationMessage.Content)
                    {
                        Clusters.Add(cluster);
                    }

                    // When the first cluster has a new ClusterId, this assignment already starts a
                    // fetch. The explicit fetch below also covers the case where the id is
                    // unchanged and the setter returns early.
                    SelectedCluster = notificationMessage.Content.FirstOrDefault();
                    RaisePropertyChanged(nameof(Clusters));
                    RaisePropertyChanged(nameof(DisplayClusterSelection));
                    if (SelectedCluster != null)
                        Task.Run(async () => { await UpdateLightIntensityForCluster(SelectedCluster.ClusterId); });
                }
            });
        }

        private void InitializeDefaultValues()
        {
            // Runs before Clusters and the timer exist. It is harmless only because the field
            // already holds 0, so the setter returns at its equality check.
            LightIntensity = 0;
            LightEnabled = false;
            Clusters = new ObservableCollection<ClusterDetails>();
            lightIntensityTimer = new EventTimer<int>(async () => { await SetLightStatusThroughSlider(); });
        }

        private async Task UpdateLightIntensityForCluster(int clusterId)
        {
            var cluster = await roomRepository.GetActiveClusterDetails(clusterId);

            // Compares against the field after the await, so a response for a cluster that is no
            // longer selected is dropped.
            if (selectedCluster.ClusterId == clusterId)
            {
                SetLightIntensityByBackend(cluster.Intensity);
            }
        }

        private async Task SetLightStatusThroughSlider()
        {
            if (SelectedCluster != null)
            {
                await PostLightStatus(LightIntensity, LightEnabled);
            }
        }

        private void SetLightIntensityByBackend(int intensity)
        {
            // Integer division truncates: 70 becomes 3, so posting it back would send 60.
            intensity = intensity / 20;
            if (lightIntensity == intensity && lightEnabled == intensity > 0)
                return;

            lightIntensity = intensity;
            lightEnabled = intensity > 0;

            RaisePropertyChanged(nameof(LightIntensity));
            RaisePropertyChanged(nameof(LightEnabled));
            RaisePropertyChanged(nameof(MultipliedLightIntensity));
        }

        private async Task ToggleLightStatus()
        {
            LightEnabled = !LightEnabled;
            // Turning on always uses backend 60, i.e. step 3; turning off uses 0.
            // SetLightIntensityByBackend then sets LightEnabled from the intensity, which matches
            // the toggled value.
            var intensity = LightEnabled ? 60 : 0;
            SetLightIntensityByBackend(intensity);
            await PostLightStatus(LightIntensity, LightEnabled);
        }

        private async Task PostLightStatus(int intensity, bool enabled)
        {
            if (SelectedCluster == null)
            {
                return;
            }

            await roomRepository.PostLightStatus(SelectedCluster.ClusterId, enabled, 20 * intensity);
        }
    }
}
