using System;
using System.Diagnostics;
using System.Threading.Tasks;
using MagicOnion;
using MagicOnion.Client;

// Logging Filter
public class LoggingFilter : IClientFilter
{
    /// <summary>
    /// Logs the method path before and after the call, along with the elapsed wall time.
    /// </summary>
    public async ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
    {
        // Before invoke Next(Server Filter or Your Code on Server)
        UnityEngine.Debug.Log("Request Begin:" + context.MethodPath);
        // The stopwatch also covers the filters further down the chain; if the call throws, the
        // completion line is never logged.
        var sw = Stopwatch.StartNew();

        // Invoke Next(Server Filter or Your Code on Server)
        var response = await next(context);

        // After invoke Next(Server Filter or Your Code on Server)
        sw.Stop();
        UnityEngine.Debug.Log("Request Completed:" + context.MethodPath + ", Elapsed:" + sw.Elapsed.TotalMilliseconds + "ms");

        return response;
    }
}
