/*
 * Reply models that Form1 fills with Newtonsoft.Json. Result carries Status, Msg and a LoginDto
 * holding the session key, user secret, profile fields and bind flag. LoginResult reuses the
 * generic ApiResult<AuthorizeDto> shape for the shop-address call. Fields missing from the JSON
 * keep their defaults.
 */
using PrivoTor.Dtos;

namespace ralvaVo
{
    public class Result
    {
        private string _Rows;
        /// <summary>
        /// Newtonsoft matches names regardless of case, so either "rows" or "Rows" in the JSON
        /// fills this.
        /// </summary>
        public string rows
        {
            get
            {
                return this._Rows;
            }
            set
            {
                this._Rows = value;
            }
        }


        /// <summary>
        /// 1成功 0失败
        /// </summary>
        private int _Status;
        /// <summary>
        /// Form1 compares this to 1; a reply without Status reads as 0 and takes the failure path.
        /// </summary>
        public int Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }

        private string _Msg;
        /// <summary>
        /// 返回内容
        /// </summary>
        public string Msg
        {
            get { return this._Msg; }
            set { this._Msg = value; }
        }

        /// <summary>
        /// 跳转地址
        /// </summary>
        private string _BackUrl;
        public string BackUrl
        {
            get { return this._BackUrl; }
            set { this._BackUrl = value; }
        }
        /// <summary>
        /// 返回参数
        /// </summary>
        private LoginDto _Data;
        /// <summary>
        /// Data is null when the reply lacks it; Form1 reads it only after Status is 1.
        /// </summary>
        public LoginDto Data
        {
            get
            {
                return this._Data;
            }
            set
            {
                this._Data = value;
            }
        }
    }

    public class LoginDto
    {


        private string _SessionKey;
        /// <summary>
        /// Form1 sends this back as the Authorization header on every later request.
        /// </summary>
        public string SessionKey
        {
            get
            {
                return this._SessionKey;
            }
            set
            {
                this._SessionKey = value;
            }
        }
        private string _NikeName;
        /// <summary>
        /// Form1 shows this as the displayed user name after login.
        /// </summary>
        public string NikeName
        {
            get
            {
                return this._NikeName;
            }
            set
            {
                this._NikeName = value;
            }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        private string _Mobile;
        public string Mobile
        {
            get { return _Mobile; }
            set { this._Mobile = value; }
        }

        /// <summary>
        /// 账号
        /// </summary>
        private string _UserName;
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                this._UserName = value;
            }
        }
        private string _UserSecret;
        /// <summary>
        /// Form1 encrypts the machine fingerprints with this before binding or verifying.
        /// </summary>
        public string UserSecret
        {
            get
            {
                return this._UserSecret;
            }
            set
            {
                this._UserSecret = value;
            }
        }

        private bool _IsBind;
        /// <summary>
        /// False when absent, so Form1 then offers the bind button instead of running the machine
        /// check.
        /// </summary>
        public bool IsBind
        {
            get
            {
                return this._IsBind;
            }
            set
            {
                this._IsBind = value;
            }
        }
    }

    /// <summary>
    /// 登录商城的返回, Data.AuthorizeUrl 为商城地址
    /// </summary>
    public class LoginResult : ApiResult<AuthorizeDto>
    {
    }
}
