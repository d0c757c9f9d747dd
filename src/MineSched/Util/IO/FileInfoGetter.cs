/*
 * Builds a FileResult subtype for each path on worker threads through delegate BeginInvoke, and
 * calls resultCallback once per path as each one finishes. Callbacks run on those threads in
 * completion order, not in path order.
 */
using System;
using System.Collections.Generic;

namespace MineSched.Util.IO
{
    public static class FileInfoGetter<TResult> where TResult : FileResult, new()
    {
        public static void GetInfoAsync(IEnumerable<string> paths,
                                        Action<TResult> resultCallback)
        {
            Func<string, TResult> getInfo = CreateFileInfoInstance;

            foreach (var path in paths)
            {
                // EndInvoke rethrows any exception from InitFromPath inside the callback lambda,
                // so resultCallback is never called for that path.
                getInfo.BeginInvoke(path,
                                    asyncResult => resultCallback(getInfo.EndInvoke(asyncResult)),
                                    null);
            }
        }

        private static TResult CreateFileInfoInstance(string path)
        {
            TResult result = new TResult();

            result.InitFromPath(path);

            return result;
        }

    }
}
