/*
 * Generic response envelope: a message, a numeric status and typed data.
 */
namespace PrivoTor.Dtos
{
    public class ApiResult<R>
    {
        public string Msg { get; set; }

        public int Status { get; set; }

        public R Data { get; set; }
    }
}
