/*
 * Serializes NewBundleResponse as a seven-element MessagePack array and reads it back by position.
 * Index 0 holds the integer Result. Every other element is handled by a formatter pulled from the
 * resolver in the options, so nested objects are encoded inside this array: the refresh time, the
 * bundle limit list, the NewBundleData list, the charge state, the TimeLimitBundle list and the
 * list of long ids. Deserialize collects values in locals and assigns them after the loop, leaving
 * defaults for absent positions and skipping extra ones. Null maps to nil in both directions.
 */
using System;
using System.Buffers;
using MessagePack;
using MessagePack.Formatters;

namespace MessagePack.Formatters.DefendStar.Shared
{
    public sealed class NewBundleResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.NewBundleResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.NewBundleResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            // Seven matches the writes below. TimeLimitBundleIds is written last, at index 6.
            writer.WriteArrayHeader(7);
            writer.Write(value.Result);
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.RefreshTime, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Serialize(ref writer, value.BundleLimits, options);
            // Each bundle in the list is encoded through the resolver, so its inner layout is set
            // by that formatter and not by this one.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.NewBundleData>>().Serialize(ref writer, value.BundleData, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Serialize(ref writer, value.ChargeState, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.TimeLimitBundle>>().Serialize(ref writer, value.TimeLimitBundleData, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<long>>().Serialize(ref writer, value.TimeLimitBundleIds, options);
        }

        public global::DefendStar.Shared.NewBundleResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Increments the reader's depth with a limit check. It is balanced by the decrement
            // before the return.
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // TimeLimitBundleIds is declared first and matched first in the switch, but neither
            // order affects the wire format. It is still filled only by the seventh array element,
            // the one Serialize writes last.
            var __TimeLimitBundleIds__ = default(global::System.Collections.Generic.List<long>);
            var __Result__ = default(int);
            var __RefreshTime__ = default(global::System.DateTime);
            var __BundleLimits__ = default(global::System.Collections.Generic.List<int>);
            var __BundleData__ = default(global::System.Collections.Generic.List<global::DefendStar.Shared.NewBundleData>);
            var __ChargeState__ = default(global::DefendStar.Shared.ChargeState);
            var __TimeLimitBundleData__ = default(global::System.Collections.Generic.List<global::DefendStar.Shared.TimeLimitBundle>);

            // A six-element array fills indices 0 to 5 and leaves TimeLimitBundleIds null. An
            // eight-element array fills all seven fields and skips the last element.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 6:
                        __TimeLimitBundleIds__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<long>>().Deserialize(ref reader, options);
                        break;
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __RefreshTime__ = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __BundleLimits__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __BundleData__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.NewBundleData>>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        __ChargeState__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Deserialize(ref reader, options);
                        break;
                    case 5:
                        __TimeLimitBundleData__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.TimeLimitBundle>>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.NewBundleResponse();
            // The order of these assignments is independent of the wire order, because every value
            // has already been read.
            ____result.TimeLimitBundleIds = __TimeLimitBundleIds__;
            ____result.Result = __Result__;
            ____result.RefreshTime = __RefreshTime__;
            ____result.BundleLimits = __BundleLimits__;
            ____result.BundleData = __BundleData__;
            ____result.ChargeState = __ChargeState__;
            ____result.TimeLimitBundleData = __TimeLimitBundleData__;
            // Restores the depth raised by DepthStep.
            reader.Depth--;
            return ____result;
        }
    }

}
