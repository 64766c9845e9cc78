using System;
using System.Threading.Tasks;
using MagicOnion;
using MagicOnion.Client;
using UnityEngine;

/// <summary>
/// Pass-through filter; the response comes back unchanged.
/// </summary>
public class EncryptFilter : IClientFilter
{
    public async ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
    {
        // Invoke Next(Server Filter or Your Code on Server)
        var response = await next(context);
        

        return response;
    }
}
