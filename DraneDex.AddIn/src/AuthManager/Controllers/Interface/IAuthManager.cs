using System;

namespace AuthManager.Controllers.Interface
{
    /// <summary>
    /// The account actions the sign-in commands ask of the authentication manager; the result of
    /// each reaches its callback.
    /// </summary>
    public interface IAuthManager
    {
        void Login(Action<bool> callback);

        void Logout(Action<bool> callback);

        void ChangePassword(Action<bool> callback = null);
    }
}
