/*
 * Client filter that adds a Username header carrying DF.playerData.UserID to every outgoing call,
 * then passes the call on and returns its response unchanged.
 */
using System;
using System.Threading.Tasks;
using MagicOnion;
using MagicOnion.Client;
using UnityEngine;

public class AppendHeaderFilter : IClientFilter
{
    public async ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
    {
        context.CallOptions.Headers.Add("Username", DF.playerData.UserID);
        // Invoke Next(Server Filter or Your Code on Server)
        var response = await next(context);
        
        return response;
    }
}
