using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Views;
using Xamarin.Forms;

namespace Lorvenor.Comfort.Services
{
    /// <summary>
    /// Navigates by page key: each configured key names a page type, which NavigateTo creates and
    /// pushes on the NavigationPage handed to Initialize.
    /// </summary>
    public class NavigationService : INavigationService
    {
        private readonly Dictionary<string, Type> pagesByKey = new Dictionary<string, Type>();
        private NavigationPage navigationPage;

        public string CurrentPageKey =>
            pagesByKey.FirstOrDefault(p => p.Value == navigationPage?.CurrentPage?.GetType()).Key;

        /// <summary>
        /// Throws for a key that is already configured.
        /// </summary>
        public void Configure(string pageKey, Type pageType)
        {
            pagesByKey.Add(pageKey, pageType);
        }

        public void Initialize(NavigationPage navigation)
        {
            navigationPage = navigation;
        }

        public async void GoBack()
        {
            await navigationPage.PopAsync();
        }

        public void NavigateTo(string pageKey)
        {
            NavigateTo(pageKey, null);
        }

        /// <summary>
        /// A parameter is handed to the page's constructor; an unknown key throws.
        /// </summary>
        public async void NavigateTo(string pageKey, object parameter)
        {
            var pageType = pagesByKey[pageKey];
            var page = parameter == null ? Activator.CreateInstance(pageType) : Activator.CreateInstance(pageType, parameter);
            await navigationPage.PushAsync((Page)page);
        }
    }
}
