/*
 * Client filter that passes each call on and, when it fails with a gRPC RpcException, reacts to
 * the status detail text by showing a localised HUD message, playing an alert sound, returning to
 * a start or game screen, or opening a message box. Every failure is rethrown after handling, so
 * callers still see the original exception.
 */
using System;
using System.Threading.Tasks;
using Grpc.Core;
using MagicOnion;
using MagicOnion.Client;
using UnityEngine;
using MessagePack;
using ZendaNix;

public class ExceptionFilter : IClientFilter
{
    public async ValueTask<ResponseContext> SendAsync(RequestContext context, Func<RequestContext, ValueTask<ResponseContext>> next)
    {

        // Invoke Next(Server Filter or Your Code on Server)
        try
        {
            // The await sits inside the try, so faults from the server call and later filters
            // surface here instead of escaping unobserved.
            var response = await next(context);
            return response;
        }
        catch (RpcException ex)
        {
            var statusCode = ex.Status;

            // The status detail is matched exactly and case-sensitively. A detail that matches no
            // case triggers no UI action, but the exception is still rethrown below.
            switch (statusCode.Detail)
            {
                case "Disconnect":
                    GameManager.Instance.ShowHUD("与服务器断开连接");
                    GameManager.Instance.BackStartPanel();
                    break;

                case "Internal":
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(116));
                    GameManager.Instance.BackGameScence(false);
                    break;

                // The five shortage cases share one sound and differ only in the localised text
                // index they show.
                case "ItemNotEnough":
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(296));
                    break;

                case "GoldNotEnough":
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(113));
                    break;

                case "DiamondNotEnough":
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(14));
                    break;

                case "VoucherNotEnough":
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(355));
                    break;

                case "ChallengeNotEnough":
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(287));
                    break;

                case "ClientError":
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(291));
                    GameManager.Instance.BackGameScence(false);
                    break;

                case "Conflict":
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(351), 80, 1.0f, "返回登录场景");
                    break;
                
                // This case calls FreezeBackSTPanel before BackStartPanel, while the Disconnect
                // case uses only BackStartPanel.
                case "Freeze":
                    GameManager.Instance.FreezeBackSTPanel();
                    GameManager.Instance.BackStartPanel();
                    break;
            }
            // A bare throw rethrows the same exception with its original stack trace.
            throw;
        }
        catch (OperationCanceledException ex)
        {
            // C# requires this more specific catch to come before the general Exception one.
            // Cancellations are logged here and then rethrown like any other error.
            Debug.LogError(ex.ToString());
            
            throw;
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.ToString());
            
            throw;
        }

        
    }

   
}
