/*
 * Holds a user's login data: session key, names, mobile, secret and a bind flag.
 */
namespace PrivoTor.Dtos
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class LoginDto
    {
        public string SessionKey { get; set; }

        public string NikeName { get; set; }

        public string Mobile { get; set; }

        public string UserName { get; set; }

        public string UserSecret { get; set; }

        public bool IsBind { get; set; }
    }
}
