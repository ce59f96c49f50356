namespace PrivoTor.Dtos
{
    /// <summary>
    /// Fail leaves Data as default(R), so check Success before reading Data.
    /// </summary>
    public class HandleResult<R>
    {
        /// <summary>
        /// 成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public R Data { get; set; }

        public static HandleResult<R> Successful(string msg, R data)
        {
            return new HandleResult<R>
            {
                Success = true,
                Msg = msg,
                Data = data,
            };
        }

        public static HandleResult<R> Fail(string msg)
        {
            return new HandleResult<R>
            {
                Success = false,
                Msg = msg,
            };
        }

        /// <summary>
        /// Status 1 is success; any other keeps only the server's Msg.
        /// </summary>
        public static HandleResult<R> From(ApiResult<R> result)
        {
            return result.Status == 1 ? Successful(result.Msg, result.Data) : Fail(result.Msg);
        }
    }
}
