namespace PrivoTor.Dtos
{
    /// <summary>
    /// 商城授权
    /// </summary>
    public class AuthorizeDto
    {
        /// <summary>
        /// 商城登录地址
        /// </summary>
        public string AuthorizeUrl { get; set; }
    }
}
