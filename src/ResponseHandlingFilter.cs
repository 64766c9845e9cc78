/*
 * Lets each call run first. Only for ICalc/Sum, it then reads the response as an int and writes it
 * to the console, and it always returns the same response.
 */
using System;
using System.Threading.Tasks;
using MagicOnion;
using MagicOnion.Client;

public class ResponseHandlingFilter : IClientFilter
{
    public async ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
    {
        var response = await next(context);
        if (context.MethodPath == "ICalc/Sum")
        {
            var result = await response.GetResponseAs<int>();
            Console.WriteLine("Called Sum, Result:" + result);
        }
        return response;
    }
}
