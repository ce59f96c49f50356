/*
 * Keeps the logged-in user for the whole process in one lazily created instance; LoginForm stores
 * it and both forms read the secret and profile from it.
 */
using PrivoTor.Dtos;

namespace PrivoTor.Models
{
    public class UserService
    {
        private static UserService userService;

        /// <summary>
        /// 登录的用户, null before login
        /// </summary>
        private LoginDto userStatus;

        private UserService()
        {

        }

        /// <summary>
        /// 当前类的实例
        /// </summary>
        public static UserService Current
        {
            get
            {
                if (userService == null)
                {
                    userService = new UserService();
                }
                return userService;
            }
        }

        public LoginDto GetUserStatus()
        {
            return userStatus;
        }

        /// <summary>
        /// LoginForm.Login calls this only on success, so a failed retry keeps the earlier user.
        /// </summary>
        public void SetUserStatus(LoginDto loginDto)
        {
            userStatus = loginDto;
        }
    }
}
