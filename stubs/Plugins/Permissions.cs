// Stand-in for Plugin.Permissions: the location permission answers with the phone's permission
// state (StandIns.Phone.Permission).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using StandIns;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Location,
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown,
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);

        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static IPermissions Current { get; } = new PermissionsImplementation();

        private class PermissionsImplementation : IPermissions
        {
            private static PermissionStatus Answer => (PermissionStatus)Enum.Parse(typeof(PermissionStatus), Phone.Permission);

            public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) => Task.FromResult(Answer);

            /// <summary>Android asks for a rationale once the user has denied the permission.</summary>
            public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) =>
                Task.FromResult(Answer == PermissionStatus.Denied);

            /// <summary>
            /// Returns the phone's current answer without asking the user; the plugin shows the
            /// system permission dialog when the permission is not yet granted.
            /// </summary>
            public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
            {
                var answers = new Dictionary<Permission, PermissionStatus>();
                foreach (var permission in permissions)
                {
                    answers[permission] = Answer;
                }

                return Task.FromResult(answers);
            }
        }
    }
}
