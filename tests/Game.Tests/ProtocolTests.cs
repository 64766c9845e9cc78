/*
 * Checks that a PayTimeLimitBundleResponse survives a MessagePack round trip through the generated
 * resolver. The check reads the same bytes twice: once as a plain map to see the raw wire form,
 * and once back into the typed response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefendStar.Shared;
using MessagePack;
using MessagePack.Resolvers;
using Xunit;

// The protocol layer: the generated formatters, through the resolver the program registers.
public class ProtocolTests
{
    [Fact]
    public void FormatterRoundTripKeepsChargeStateAsInt()
    {
        GeneratedResolver.Register();   // as the program does before its first scene
        var options = MessagePackSerializer.DefaultOptions;
        // 5000000000 is above the int range, so Coin must come back as a 64-bit value for the
        // final equality to hold.
        var sent = new PayTimeLimitBundleResponse { Coin = 5000000000L, ChargeState = ChargeState.ChargeOver, TimeLimitBundleIds = { 9 } };
        sent.DicHandling(500001, 2);
        var bytes = MessagePackSerializer.Serialize(sent, options);
        // Read without the options into a string-keyed map, the bytes show the enum as stored on
        // the wire, the plain integer 2, not a name.
        Assert.Equal(2, Convert.ToInt32(MessagePackSerializer.Deserialize<Dictionary<string, object>>(bytes)["ChargeState"]));
        var back = MessagePackSerializer.Deserialize<PayTimeLimitBundleResponse>(bytes, options);
        Assert.Equal((5000000000L, ChargeState.ChargeOver, 9L, 2), (back.Coin, back.ChargeState, back.TimeLimitBundleIds.Single(), back.ItemDic[500001]));
    }
}
