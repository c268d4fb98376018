/*
 * A named menu section whose icon follows its selection state. It starts with the normal icon, and
 * each change of IsSelected switches Icon between the selected and normal icons. All three setters
 * skip their notification when the value is unchanged.
 */
namespace Lorvenor.Comfort.ViewModel
{
    using Lorvenor.Comfort.Services;

    public class SectionViewModel : BaseViewModel
    {
        private bool isSelected;
        private string name;
        private string icon;
        private readonly string normalIcon;
        private readonly string selectedIcon;

        public SectionViewModel(IAlertService alertService, string name, string normalIcon, string selectedIcon) : base(alertService)
        {
            this.name = name;
            this.icon = normalIcon;
            this.normalIcon = normalIcon;
            this.selectedIcon = selectedIcon;
        }

        public string Name
        {
            get => name;
            set
            {
                if (name == value) return;
                name = value;
                RaisePropertyChanged();
            }
        }

        public string Icon
        {
            get => icon;
            set
            {
                // An Icon set directly is replaced at the next selection change.
                if (icon == value) return;
                icon = value;
                RaisePropertyChanged();
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                    return;

                isSelected = value;
                RaisePropertyChanged();
                // Runs after the IsSelected notification, so bindings see the selection change
                // before the Icon change. If the two icons are equal, the Icon setter returns
                // without notifying.
                OnIsSelectedChanged();
            }
        }

        private void OnIsSelectedChanged()
        {
            Icon = isSelected ? selectedIcon : normalIcon;
        }
    }
}
