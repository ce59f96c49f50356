/*
 * Starts an action on a background task and returns the task without waiting for it.
 */
using System;
using System.Threading.Tasks;

namespace PrivoTor.Commons
{
    public static class TaskCommon
    {
        /// <summary>
        /// 在后台任务中执行
        /// </summary>
        public static Task CreateAsynTask(Action action)
        {
            return Task.Factory.StartNew(action);
        }
    }
}
