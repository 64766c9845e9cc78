/*
 * Short-circuits calls whose method path is exactly ICalc/Sum by returning 9999 without reaching
 * the server; any other path continues down the chain.
 */
using System;
using System.Threading.Tasks;
using MagicOnion;
using MagicOnion.Client;

public class MockRequestFilter : IClientFilter
{
    public async ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
    {
        if (context.MethodPath == "ICalc/Sum")
        {
            return new ResponseContext<int>(9999);
        }
        return await next(context);
    }
}
