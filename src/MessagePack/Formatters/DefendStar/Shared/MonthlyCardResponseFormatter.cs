/*
 * Serializes MonthlyCardResponse to a ten-element MessagePack array and rebuilds it from one, with
 * each field tied to a fixed index from Result at 0 to AllGold at 9. The writer's own overloads
 * handle the primitive fields. The two DateTime values and ChargeState are delegated to formatters
 * obtained from the options' resolver. Deserialize reads into locals that start at their defaults
 * and builds the object only after the loop, so missing trailing elements leave defaults and extra
 * ones are skipped. A null reference round-trips as nil.
 */
using System;
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class MonthlyCardResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.MonthlyCardResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.MonthlyCardResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A null response is written as a single nil token, which Deserialize turns back into
            // null.
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            // Ten matches the writes below, and their order defines the indices that Deserialize
            // switches on.
            writer.WriteArrayHeader(10);
            writer.Write(value.Result);
            writer.Write(value.IsValid);
            writer.Write(value.MovieTicket);
            writer.Write(value.MagicStone);
            // DateTime goes through the resolver's formatter, so its form on the wire depends on
            // the resolver configured in options.
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.StartTime, options);
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.EndTime, options);
            writer.Write(value.IsGetRewards);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Serialize(ref writer, value.ChargeState, options);
            writer.Write(value.Gold);
            writer.Write(value.AllGold);
        }

        public global::DefendStar.Shared.MonthlyCardResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Increments the reader's depth and throws past the configured limit. It is balanced
            // by the decrement before the return.
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Values stay in locals until the loop ends. With a five-element array, indices 0–4
            // fill Result through StartTime. EndTime, IsGetRewards, ChargeState, Gold and AllGold
            // keep their defaults: DateTime.MinValue, false, the enum default, 0 and 0.
            var __Result__ = default(int);
            var __IsValid__ = default(bool);
            var __MovieTicket__ = default(int);
            var __MagicStone__ = default(int);
            var __StartTime__ = default(global::System.DateTime);
            var __EndTime__ = default(global::System.DateTime);
            var __IsGetRewards__ = default(bool);
            var __ChargeState__ = default(global::DefendStar.Shared.ChargeState);
            var __Gold__ = default(int);
            var __AllGold__ = default(long);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __IsValid__ = reader.ReadBoolean();
                        break;
                    case 2:
                        __MovieTicket__ = reader.ReadInt32();
                        break;
                    case 3:
                        // MagicStone is read as a 32-bit integer to match the int local. AllGold
                        // at index 9 is the only 64-bit read in this layout.
                        __MagicStone__ = reader.ReadInt32();
                        break;
                    case 4:
                        __StartTime__ = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        break;
                    case 5:
                        __EndTime__ = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __IsGetRewards__ = reader.ReadBoolean();
                        break;
                    case 7:
                        __ChargeState__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        __Gold__ = reader.ReadInt32();
                        break;
                    case 9:
                        __AllGold__ = reader.ReadInt64();
                        break;
                    default:
                        // Elements beyond index 9 are consumed unread so the stream stays aligned.
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.MonthlyCardResponse();
            ____result.Result = __Result__;
            ____result.IsValid = __IsValid__;
            ____result.MovieTicket = __MovieTicket__;
            ____result.MagicStone = __MagicStone__;
            ____result.StartTime = __StartTime__;
            ____result.EndTime = __EndTime__;
            ____result.IsGetRewards = __IsGetRewards__;
            ____result.ChargeState = __ChargeState__;
            ____result.Gold = __Gold__;
            ____result.AllGold = __AllGold__;
            // Restores the depth raised by DepthStep.
            reader.Depth--;
            return ____result;
        }
    }

}
