using System;

namespace SharedProjectQuamemex.CustomTypes
{
    /// <summary>
    /// Asks the platform for a permission; the callback gets true when something failed.
    /// </summary>
    public interface IAndroidPermissionGetter
    {
        void GetGooglePlayPermision(Action<bool> wasGooglePlayError);

        void GetExternalStoragePermission(Action<bool> wasErrorFunc);
    }
}
