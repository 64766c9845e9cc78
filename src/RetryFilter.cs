/*
 * Runs the rest of the chain up to three times and returns the first success, retrying on any
 * exception type. If all three attempts throw, it throws a new exception wrapping the last error.
 */
using System;
using System.Threading.Tasks;
using MagicOnion.Client;

public class RetryFilter : IClientFilter
{
    public async ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
    {
        Exception error = null;
        for(int retryCount = 0; retryCount != 3; retryCount++)
        {
            try
            {
                var response = await next(context);
                return response;
            }
            catch (Exception ex)
            {
                error = ex;
            }
        }
        throw new Exception("Retry failed", error);
    }
}
