/*
 * Converts ten shared game types to and from MessagePack using the MessagePack library's formatter
 * interface. Each formatter's Serialize writes nil for a null value, and its Deserialize returns
 * null when it reads nil. Otherwise PayTimeLimitBundleResponse is written as a map keyed by
 * property-name strings, and every other type is written as an array whose element positions stand
 * for the properties. Nested strings, collections, dates and shared types are handed to whatever
 * formatter options.Resolver supplies, so PlayerFormatter and PlayerOldFormatter reach
 * PlayerDataFormatter through the resolver rather than by calling it directly. Each Deserialize
 * reads every value into a local first and builds the object only after the whole map or array is
 * consumed.
 */
using MessagePack;
using System;
using System.Collections.Generic;
using System.Buffers;
using DefendStar.Shared;

#pragma warning disable 219
#pragma warning disable 162

namespace MessagePack.Formatters.DefendStar.Shared
{
    /// <summary>
    /// Writes PayTimeLimitBundleResponse as an eight-entry map with string keys, so a reader can
    /// find fields by name in any order. Keys it does not know are skipped, and keys that are
    /// missing leave their property at its default.
    /// </summary>
    public sealed class PayTimeLimitBundleResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.PayTimeLimitBundleResponse>
    {
        /// <summary>
        /// Maps the UTF-8 bytes of each key name to the case number used in Deserialize's switch. A
        /// key that is not listed here takes the -1 branch and is skipped.
        /// </summary>
        private readonly global::MessagePack.Internal.AutomataDictionary ____keyMapping;
        /// <summary>
        /// Holds each key already encoded as a complete MessagePack string, header included, so
        /// Serialize can copy the bytes with WriteRaw instead of encoding the names on every call.
        /// The order must match the indices Serialize uses: entry 0 is "Result" and entry 7 is
        /// "ChargeState".
        /// </summary>
        private readonly byte[][] ____stringByteKeys;

        /// <summary>
        /// Builds both lookup tables once for each formatter instance. After that they are only
        /// read, so a single instance can serve repeated calls.
        /// </summary>
        public PayTimeLimitBundleResponseFormatter()
        {
            // Each name here must carry the same number as its case in Deserialize and the same
            // position in ____stringByteKeys. Otherwise a value would be read into the wrong
            // local.
            var ____keyMapping = new global::MessagePack.Internal.AutomataDictionary();
            ____keyMapping.Add("Result", 0);
            ____keyMapping.Add("GetCoin", 1);
            ____keyMapping.Add("Coin", 2);
            ____keyMapping.Add("GetMagicStone", 3);
            ____keyMapping.Add("MagicStone", 4);
            ____keyMapping.Add("ItemDic", 5);
            ____keyMapping.Add("TimeLimitBundleIds", 6);
            ____keyMapping.Add("ChargeState", 7);
            this.____keyMapping = ____keyMapping;
            this.____stringByteKeys = new byte[][]
            {
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Result"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("GetCoin"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Coin"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("GetMagicStone"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("MagicStone"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("ItemDic"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("TimeLimitBundleIds"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("ChargeState")
            };
        }

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.PayTimeLimitBundleResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A null response becomes a single nil token, and Deserialize turns that back into
            // null.
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The count of 8 must equal the number of key/value pairs that follow. If a pair were
            // added without raising it, readers would treat the extra bytes as the next value in
            // the stream.
            writer.WriteMapHeader(8);
            // Each raw key is immediately followed by its value, so a key and its value must
            // always be written as a pair.
            writer.WriteRaw(this.____stringByteKeys[0]);
            // Result, GetCoin and GetMagicStone are written as ints, and Coin and MagicStone as
            // longs. Deserialize reads them back with ReadInt32 and ReadInt64 to match.
            writer.Write(value.Result);
            writer.WriteRaw(this.____stringByteKeys[1]);
            writer.Write(value.GetCoin);
            writer.WriteRaw(this.____stringByteKeys[2]);
            writer.Write(value.Coin);
            writer.WriteRaw(this.____stringByteKeys[3]);
            writer.Write(value.GetMagicStone);
            writer.WriteRaw(this.____stringByteKeys[4]);
            writer.Write(value.MagicStone);
            writer.WriteRaw(this.____stringByteKeys[5]);
            // The dictionary, the list and ChargeState go through the resolver.
            // GetFormatterWithVerify throws if the resolver has no formatter for the type, so
            // these types must be registered wherever these options are used.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Serialize(ref writer, value.ItemDic, options);
            writer.WriteRaw(this.____stringByteKeys[6]);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<long>>().Serialize(ref writer, value.TimeLimitBundleIds, options);
            writer.WriteRaw(this.____stringByteKeys[7]);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Serialize(ref writer, value.ChargeState, options);
        }

        public global::DefendStar.Shared.PayTimeLimitBundleResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A nil token consumes the whole value, and no depth step is taken, so no matching
            // decrement is needed on this path.
            if (reader.TryReadNil())
            {
                return null;
            }

            // Raises the reader's nesting depth and throws once it passes the limit set in the
            // security options. This guards nested values such as ItemDic from unbounded
            // recursion, and reader.Depth-- at the end undoes the step.
            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Reads the number of pairs the writer declared. The loop below runs exactly that many
            // times and consumes one key and one value on each pass.
            var length = reader.ReadMapHeader();
            // Each local starts at its type's default: zero for the numbers, and null for the
            // dictionary and list. A key absent from the input leaves its property at that value.
            var __Result__ = default(int);
            var __GetCoin__ = default(int);
            var __Coin__ = default(long);
            var __GetMagicStone__ = default(int);
            var __MagicStone__ = default(long);
            var __ItemDic__ = default(global::System.Collections.Generic.Dictionary<int, int>);
            var __TimeLimitBundleIds__ = default(global::System.Collections.Generic.List<long>);
            var __ChargeState__ = default(global::DefendStar.Shared.ChargeState);

            for (int i = 0; i < length; i++)
            {
                // Reads the key as raw UTF-8 bytes so the automaton can match it without first
                // building a string.
                var stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);

                // A key that is not known maps to -1 and falls to the default branch. When a key
                // appears twice, the later value overwrites the earlier local.
                switch (____keyMapping.TryGetValue(stringKey, out var keyMapping) ? keyMapping : -1)
                {
                    case 0:
                        // ReadInt32 accepts any MessagePack integer that fits in an int. A stored
                        // value outside that range makes the reader throw rather than truncate the
                        // value.
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __GetCoin__ = reader.ReadInt32();
                        break;
                    case 2:
                        __Coin__ = reader.ReadInt64();
                        break;
                    case 3:
                        __GetMagicStone__ = reader.ReadInt32();
                        break;
                    case 4:
                        __MagicStone__ = reader.ReadInt64();
                        break;
                    case 5:
                        __ItemDic__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __TimeLimitBundleIds__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<long>>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        __ChargeState__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Deserialize(ref reader, options);
                        break;
                    // Skip steps over the unknown key's whole value, including any nested map or
                    // array, so that the next iteration starts on a key.
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The object is created only after every pair has been read, so a read that fails
            // partway never returns a half-filled response.
            var ____result = new global::DefendStar.Shared.PayTimeLimitBundleResponse();
            ____result.Result = __Result__;
            ____result.GetCoin = __GetCoin__;
            ____result.Coin = __Coin__;
            ____result.GetMagicStone = __GetMagicStone__;
            ____result.MagicStone = __MagicStone__;
            ____result.ItemDic = __ItemDic__;
            ____result.TimeLimitBundleIds = __TimeLimitBundleIds__;
            ____result.ChargeState = __ChargeState__;
            // Balances DepthStep above so that sibling values read later in the same stream start
            // at the correct depth.
            reader.Depth--;
            return ____result;
        }
    }


    /// <summary>
    /// Writes Player as a ten-element array. Position in the array, not a name, identifies each
    /// property: 0 Username, 1 Nickname, 2 RankPoint, 3 Layer, 4 VipLevel, 5 PlayerData, 6
    /// BattleData, 7 IsAdmin, 8 IsForbiddenChat, 9 Platform.
    /// </summary>
    public sealed class PlayerFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.Player>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.Player value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The header must say 10 because exactly ten values follow. Reordering the writes
            // below changes the meaning of every stored payload, so the cases in Deserialize must
            // move with them.
            writer.WriteArrayHeader(10);
            // Strings go through the resolver's string formatter, which writes nil for a null
            // Username, Nickname or Platform.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Username, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Nickname, options);
            writer.Write(value.RankPoint);
            writer.Write(value.Layer);
            writer.Write(value.VipLevel);
            // PlayerData and Battle are nested objects, each written by the formatter the resolver
            // returns for it. For PlayerData, that formatter writes a 19-element array inside this
            // array.
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.PlayerData>().Serialize(ref writer, value.PlayerData, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.Battle>().Serialize(ref writer, value.BattleData, options);
            // IsAdmin and IsForbiddenChat are written as MessagePack booleans, and Deserialize
            // reads them back with ReadBoolean.
            writer.Write(value.IsAdmin);
            writer.Write(value.IsForbiddenChat);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Platform, options);
        }

        public global::DefendStar.Shared.Player Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A nil Player token returns null without any depth step.
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            // The loop trusts the array length that was written rather than the ten slots this
            // type defines. For example, a 12-element array fills indices 0 to 9 and skips 10 and
            // 11, while an 8-element array leaves IsForbiddenChat false and Platform null.
            var length = reader.ReadArrayHeader();
            var __Username__ = default(string);
            var __Nickname__ = default(string);
            var __RankPoint__ = default(int);
            var __Layer__ = default(int);
            var __VipLevel__ = default(int);
            var __PlayerData__ = default(global::DefendStar.Shared.PlayerData);
            var __BattleData__ = default(global::DefendStar.Shared.Battle);
            var __IsAdmin__ = default(bool);
            var __IsForbiddenChat__ = default(bool);
            var __Platform__ = default(string);


            // Index i alone decides which property the next element fills, so elements must arrive
            // in exactly the order Serialize writes them.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Username__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __Nickname__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __RankPoint__ = reader.ReadInt32();
                        break;
                    case 3:
                        __Layer__ = reader.ReadInt32();
                        break;
                    case 4:
                        __VipLevel__ = reader.ReadInt32();
                        break;
                    case 5:
                        // Reading PlayerData re-enters the resolver and passes the same options,
                        // so its own DepthStep counts against the same limit this method has just
                        // raised.
                        __PlayerData__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.PlayerData>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __BattleData__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.Battle>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        __IsAdmin__ = reader.ReadBoolean();
                        break;
                    case 8:
                        __IsForbiddenChat__ = reader.ReadBoolean();
                        break;
                    case 9:
                        __Platform__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    // Indices from 10 upward have no case. Their values are skipped whole, so an
                    // array written with extra trailing elements still reads cleanly.
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The Player is built only after the loop finishes, using whatever the locals hold at
            // that point.
            var ____result = new global::DefendStar.Shared.Player();
            ____result.Username = __Username__;
            ____result.Nickname = __Nickname__;
            ____result.RankPoint = __RankPoint__;
            ____result.Layer = __Layer__;
            ____result.VipLevel = __VipLevel__;
            ____result.PlayerData = __PlayerData__;
            ____result.BattleData = __BattleData__;
            ____result.IsAdmin = __IsAdmin__;
            ____result.IsForbiddenChat = __IsForbiddenChat__;
            ____result.Platform = __Platform__;
            // Undoes this method's DepthStep before returning.
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes PlayerData as a nineteen-element array. Index 0 is MaxLayer and index 18 is
    /// LvQuanLeiJiJiaZhi_GaiLv, and the order of the writes below is the index order.
    /// </summary>
    public sealed class PlayerDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.PlayerData>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.PlayerData value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Nineteen writes follow this header, and the count must stay equal to them.
            writer.WriteArrayHeader(19);
            writer.Write(value.MaxLayer);
            // Death, Rp, AllCostVoucher and Voucher are ints at indices 1 to 4, and IsNeedGuide is
            // a boolean at index 5.
            writer.Write(value.Death);
            writer.Write(value.Rp);
            writer.Write(value.AllCostVoucher);
            writer.Write(value.Voucher);
            writer.Write(value.IsNeedGuide);
            // Gold and Diamond are longs at indices 6 and 7. Deserialize reads them with
            // ReadInt64, so values larger than an int's range survive a round trip.
            writer.Write(value.Gold);
            writer.Write(value.Diamond);
            writer.Write(value.IsFirstNineLayers);
            writer.Write(value.RiskValue);
            writer.Write(value.IsPullDownLayerDiamond);
            writer.Write(value.IsPullDownRankGold);
            // LastRewardTime is written by the resolver's DateTime formatter, and Deserialize
            // reads it back at index 12 through the same formatter.
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.LastRewardTime, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Serialize(ref writer, value.ItemDic, options);
            writer.Write(value.TotalScore);
            writer.Write(value.Integral);
            writer.Write(value.XinMoShengFuFen);
            // TrKuMaxNum, a List of int, sits at index 17. A null list is passed to the list
            // formatter like any other value.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Serialize(ref writer, value.TrKuMaxNum, options);
            // The last element is a single-precision float. Deserialize reads it with ReadSingle
            // at index 18.
            writer.Write(value.LvQuanLeiJiJiaZhi_GaiLv);
        }

        public global::DefendStar.Shared.PlayerData Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            // The array length can differ from 19. Missing trailing indices keep their defaults:
            // for example, a 14-element array leaves TotalScore, Integral, XinMoShengFuFen and the
            // float at 0 and TrKuMaxNum null.
            var length = reader.ReadArrayHeader();
            var __MaxLayer__ = default(int);
            var __Death__ = default(int);
            var __Rp__ = default(int);
            var __AllCostVoucher__ = default(int);
            var __Voucher__ = default(int);
            var __IsNeedGuide__ = default(bool);
            var __Gold__ = default(long);
            var __Diamond__ = default(long);
            var __IsFirstNineLayers__ = default(bool);
            var __RiskValue__ = default(int);
            var __IsPullDownLayerDiamond__ = default(bool);
            var __IsPullDownRankGold__ = default(bool);
            // The default DateTime is DateTime.MinValue, which is what LastRewardTime keeps when
            // index 12 is absent.
            var __LastRewardTime__ = default(global::System.DateTime);
            var __ItemDic__ = default(global::System.Collections.Generic.Dictionary<int, int>);
            var __TotalScore__ = default(int);
            var __Integral__ = default(int);
            var __XinMoShengFuFen__ = default(int);
            var __TrKuMaxNum__ = default(global::System.Collections.Generic.List<int>);
            var __LvQuanLeiJiJiaZhi_GaiLv__ = default(float);

            // Each index maps to one property. Reordering the cases without also reordering
            // Serialize would mix up fields that share a type, such as the many ints.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __MaxLayer__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Death__ = reader.ReadInt32();
                        break;
                    case 2:
                        __Rp__ = reader.ReadInt32();
                        break;
                    case 3:
                        __AllCostVoucher__ = reader.ReadInt32();
                        break;
                    case 4:
                        __Voucher__ = reader.ReadInt32();
                        break;
                    case 5:
                        __IsNeedGuide__ = reader.ReadBoolean();
                        break;
                    case 6:
                        __Gold__ = reader.ReadInt64();
                        break;
                    case 7:
                        __Diamond__ = reader.ReadInt64();
                        break;
                    case 8:
                        __IsFirstNineLayers__ = reader.ReadBoolean();
                        break;
                    case 9:
                        __RiskValue__ = reader.ReadInt32();
                        break;
                    case 10:
                        __IsPullDownLayerDiamond__ = reader.ReadBoolean();
                        break;
                    case 11:
                        __IsPullDownRankGold__ = reader.ReadBoolean();
                        break;
                    case 12:
                        // The DateTime formatter comes from the resolver, so reading this value
                        // depends on a DateTime formatter being registered in the options passed
                        // in.
                        __LastRewardTime__ = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        break;
                    case 13:
                        __ItemDic__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Deserialize(ref reader, options);
                        break;
                    case 14:
                        __TotalScore__ = reader.ReadInt32();
                        break;
                    case 15:
                        __Integral__ = reader.ReadInt32();
                        break;
                    case 16:
                        __XinMoShengFuFen__ = reader.ReadInt32();
                        break;
                    case 17:
                        __TrKuMaxNum__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Deserialize(ref reader, options);
                        break;
                    case 18:
                        __LvQuanLeiJiJiaZhi_GaiLv__ = reader.ReadSingle();
                        break;
                    // Any index past 18 is skipped, including any nested structure it contains.
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The constructor receives the MaxLayer that was read, and then MaxLayer is set again
            // from the same local. Both therefore see the value from index 0, which is 0 when the
            // array is empty.
            var ____result = new global::DefendStar.Shared.PlayerData(__MaxLayer__);
            ____result.MaxLayer = __MaxLayer__;
            ____result.Death = __Death__;
            ____result.Rp = __Rp__;
            ____result.AllCostVoucher = __AllCostVoucher__;
            ____result.Voucher = __Voucher__;
            ____result.IsNeedGuide = __IsNeedGuide__;
            ____result.Gold = __Gold__;
            ____result.Diamond = __Diamond__;
            ____result.IsFirstNineLayers = __IsFirstNineLayers__;
            ____result.RiskValue = __RiskValue__;
            ____result.IsPullDownLayerDiamond = __IsPullDownLayerDiamond__;
            ____result.IsPullDownRankGold = __IsPullDownRankGold__;
            ____result.LastRewardTime = __LastRewardTime__;
            ____result.ItemDic = __ItemDic__;
            ____result.TotalScore = __TotalScore__;
            ____result.Integral = __Integral__;
            ____result.XinMoShengFuFen = __XinMoShengFuFen__;
            ____result.TrKuMaxNum = __TrKuMaxNum__;
            ____result.LvQuanLeiJiJiaZhi_GaiLv = __LvQuanLeiJiJiaZhi_GaiLv__;
            // Restores the depth raised by DepthStep before returning.
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes PlayerOld as an eleven-element array. It matches Player at indices 0 to 6, then puts
    /// TowersData at index 7, which moves IsAdmin, IsForbiddenChat and Platform to indices 8, 9 and
    /// 10.
    /// </summary>
    public sealed class PlayerOldFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.PlayerOld>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.PlayerOld value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Because TowersData is at index 7, a PlayerOld payload read by PlayerFormatter would
            // meet a list where it expects the IsAdmin boolean. The two layouts cannot be swapped
            // for each other.
            writer.WriteArrayHeader(11);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Username, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Nickname, options);
            writer.Write(value.RankPoint);
            writer.Write(value.Layer);
            writer.Write(value.VipLevel);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.PlayerData>().Serialize(ref writer, value.PlayerData, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.Battle>().Serialize(ref writer, value.BattleData, options);
            // TowersData is a List of TowerAttr, so each tower is written by whatever formatter
            // the resolver returns for TowerAttr.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.TowerAttr>>().Serialize(ref writer, value.TowersData, options);
            writer.Write(value.IsAdmin);
            writer.Write(value.IsForbiddenChat);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Platform, options);
        }

        public global::DefendStar.Shared.PlayerOld Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            // As with Player, the written length controls the loop. A ten-element array here
            // leaves Platform null, because index 10 never arrives.
            var length = reader.ReadArrayHeader();
            var __Username__ = default(string);
            var __Nickname__ = default(string);
            var __RankPoint__ = default(int);
            var __Layer__ = default(int);
            var __VipLevel__ = default(int);
            var __PlayerData__ = default(global::DefendStar.Shared.PlayerData);
            var __BattleData__ = default(global::DefendStar.Shared.Battle);
            var __TowersData__ = default(global::System.Collections.Generic.List<global::DefendStar.Shared.TowerAttr>);
            var __IsAdmin__ = default(bool);
            var __IsForbiddenChat__ = default(bool);
            var __Platform__ = default(string);


            // Cases 0 to 6 read the same types as in PlayerFormatter, and cases 7 to 10 follow the
            // shifted layout.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Username__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __Nickname__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __RankPoint__ = reader.ReadInt32();
                        break;
                    case 3:
                        __Layer__ = reader.ReadInt32();
                        break;
                    case 4:
                        __VipLevel__ = reader.ReadInt32();
                        break;
                    case 5:
                        __PlayerData__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.PlayerData>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __BattleData__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.Battle>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        // Deserializing the tower list goes through the resolver and passes the
                        // same options, so its elements count against the same depth limit.
                        __TowersData__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.TowerAttr>>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        __IsAdmin__ = reader.ReadBoolean();
                        break;
                    case 9:
                        __IsForbiddenChat__ = reader.ReadBoolean();
                        break;
                    case 10:
                        __Platform__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The result is filled only from the locals, so any slot missing from the input keeps
            // its default.
            var ____result = new global::DefendStar.Shared.PlayerOld();
            ____result.Username = __Username__;
            ____result.Nickname = __Nickname__;
            ____result.RankPoint = __RankPoint__;
            ____result.Layer = __Layer__;
            ____result.VipLevel = __VipLevel__;
            ____result.PlayerData = __PlayerData__;
            ____result.BattleData = __BattleData__;
            ____result.TowersData = __TowersData__;
            ____result.IsAdmin = __IsAdmin__;
            ____result.IsForbiddenChat = __IsForbiddenChat__;
            ____result.Platform = __Platform__;
            reader.Depth--;
            return ____result;
        }
    }


    /// <summary>
    /// Writes PriceModel as a three-element array of floats: Price, CurPrice, then TodayPrice.
    /// </summary>
    public sealed class PriceModelFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.PriceModel>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.PriceModel value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Exactly three values follow. Each is written as a MessagePack float, and Deserialize
            // reads each back with ReadSingle.
            writer.WriteArrayHeader(3);
            writer.Write(value.Price);
            writer.Write(value.CurPrice);
            writer.Write(value.TodayPrice);
        }

        public global::DefendStar.Shared.PriceModel Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            // A shorter array leaves the later prices at 0. For example, a length of 1 sets only
            // Price, while CurPrice and TodayPrice stay 0f.
            var length = reader.ReadArrayHeader();
            var __Price__ = default(float);
            var __CurPrice__ = default(float);
            var __TodayPrice__ = default(float);


            // Index order is Price, CurPrice, TodayPrice, and it must match the write order above.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Price__ = reader.ReadSingle();
                        break;
                    case 1:
                        __CurPrice__ = reader.ReadSingle();
                        break;
                    case 2:
                        __TodayPrice__ = reader.ReadSingle();
                        break;
                    // Elements past index 2 are skipped.
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The three floats are assigned only after the whole array has been read.
            var ____result = new global::DefendStar.Shared.PriceModel();
            ____result.Price = __Price__;
            ____result.CurPrice = __CurPrice__;
            ____result.TodayPrice = __TodayPrice__;
            // Pairs with the DepthStep above.
            reader.Depth--;
            return ____result;
        }
    }


    /// <summary>
    /// Writes Product as a nine-element array: seven ints, then ExpireDate, then the IsShow
    /// boolean.
    /// </summary>
    public sealed class ProductFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.Product>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.Product value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The header of 9 counts Amount, ItemId, SaleNum, LeftNum, OriginalPrice,
            // CurrentPrice, LimitTimes, ExpireDate and IsShow, in that order.
            writer.WriteArrayHeader(9);
            writer.Write(value.Amount);
            writer.Write(value.ItemId);
            writer.Write(value.SaleNum);
            writer.Write(value.LeftNum);
            writer.Write(value.OriginalPrice);
            writer.Write(value.CurrentPrice);
            writer.Write(value.LimitTimes);
            // ExpireDate is the only value here that goes through the resolver. All other values
            // are written directly as primitives.
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.ExpireDate, options);
            writer.Write(value.IsShow);
        }

        public global::DefendStar.Shared.Product Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            // If the array is shorter than nine elements, the missing values stay at default: for
            // example, a missing index 7 leaves ExpireDate at DateTime.MinValue, and a missing
            // index 8 leaves IsShow false.
            var length = reader.ReadArrayHeader();
            var __Amount__ = default(int);
            var __ItemId__ = default(int);
            var __SaleNum__ = default(int);
            var __LeftNum__ = default(int);
            var __OriginalPrice__ = default(int);
            var __CurrentPrice__ = default(int);
            var __LimitTimes__ = default(int);
            var __ExpireDate__ = default(global::System.DateTime);
            var __IsShow__ = default(bool);


            // Cases 0 to 6 all read ints, so the index is the only thing that tells them apart.
            // Keeping this order in step with Serialize is essential.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Amount__ = reader.ReadInt32();
                        break;
                    case 1:
                        __ItemId__ = reader.ReadInt32();
                        break;
                    case 2:
                        __SaleNum__ = reader.ReadInt32();
                        break;
                    case 3:
                        __LeftNum__ = reader.ReadInt32();
                        break;
                    case 4:
                        __OriginalPrice__ = reader.ReadInt32();
                        break;
                    case 5:
                        __CurrentPrice__ = reader.ReadInt32();
                        break;
                    case 6:
                        __LimitTimes__ = reader.ReadInt32();
                        break;
                    case 7:
                        // Reads the date with the same resolver-supplied DateTime formatter that
                        // Serialize used.
                        __ExpireDate__ = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        __IsShow__ = reader.ReadBoolean();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The Product is built after the loop from the collected locals.
            var ____result = new global::DefendStar.Shared.Product();
            ____result.Amount = __Amount__;
            ____result.ItemId = __ItemId__;
            ____result.SaleNum = __SaleNum__;
            ____result.LeftNum = __LeftNum__;
            ____result.OriginalPrice = __OriginalPrice__;
            ____result.CurrentPrice = __CurrentPrice__;
            ____result.LimitTimes = __LimitTimes__;
            ____result.ExpireDate = __ExpireDate__;
            ____result.IsShow = __IsShow__;
            reader.Depth--;
            return ____result;
        }
    }


    /// <summary>
    /// Writes ProductResponse as a two-element array: Result as an int, then Diamond as a long.
    /// </summary>
    public sealed class ProductResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.ProductResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.ProductResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Two values follow this header, at index 0 and index 1.
            writer.WriteArrayHeader(2);
            writer.Write(value.Result);
            writer.Write(value.Diamond);
        }

        public global::DefendStar.Shared.ProductResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            // A one-element array yields Diamond 0, and an empty array yields both values at 0.
            var length = reader.ReadArrayHeader();
            var __Result__ = default(int);
            var __Diamond__ = default(long);


            // Index 0 is read as an int and index 1 as a long. Any further index is skipped.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Diamond__ = reader.ReadInt64();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both values are assigned once the array has been fully read.
            var ____result = new global::DefendStar.Shared.ProductResponse();
            ____result.Result = __Result__;
            ____result.Diamond = __Diamond__;
            reader.Depth--;
            return ____result;
        }
    }


    /// <summary>
    /// Writes PurchaseHistory as a four-element array: Index as a long, Books as a List of int,
    /// Status and Role as ints.
    /// </summary>
    public sealed class PurchaseHistoryFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.PurchaseHistory>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.PurchaseHistory value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The header of 4 matches the four writes below.
            writer.WriteArrayHeader(4);
            writer.Write(value.Index);
            // Books goes through the resolver's list formatter, which writes nil for a null list.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Serialize(ref writer, value.Books, options);
            writer.Write(value.Status);
            writer.Write(value.Role);
        }

        public global::DefendStar.Shared.PurchaseHistory Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Index is a long, so Deserialize reads it with ReadInt64 at position 0.
            var __Index__ = default(long);
            var __Books__ = default(global::System.Collections.Generic.List<int>);
            var __Status__ = default(int);
            var __Role__ = default(int);


            // Position 1 holds the list, so an element at position 1 that is not a list or nil
            // would make the list formatter fail.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Index__ = reader.ReadInt64();
                        break;
                    case 1:
                        __Books__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __Status__ = reader.ReadInt32();
                        break;
                    case 3:
                        __Role__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.PurchaseHistory();
            ____result.Index = __Index__;
            ____result.Books = __Books__;
            ____result.Status = __Status__;
            ____result.Role = __Role__;
            reader.Depth--;
            return ____result;
        }
    }


    /// <summary>
    /// Writes RechargeResponse as a six-element array: Result, ItemDic, Coin, Total, ChargeState,
    /// Steps.
    /// </summary>
    public sealed class RechargeResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.RechargeResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.RechargeResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Six values follow. Three are written directly as ints, and three go through resolver
            // formatters.
            writer.WriteArrayHeader(6);
            writer.Write(value.Result);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Serialize(ref writer, value.ItemDic, options);
            writer.Write(value.Coin);
            writer.Write(value.Total);
            // ChargeState is written by the resolver's formatter for that type, at index 4.
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Serialize(ref writer, value.ChargeState, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Serialize(ref writer, value.Steps, options);
        }

        public global::DefendStar.Shared.RechargeResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Result__ = default(int);
            var __ItemDic__ = default(global::System.Collections.Generic.Dictionary<int, int>);
            // Coin here is an int, unlike the long Coin in PayTimeLimitBundleResponse, so values
            // are read with ReadInt32 and must fit in an int.
            var __Coin__ = default(int);
            var __Total__ = default(int);
            var __ChargeState__ = default(global::DefendStar.Shared.ChargeState);
            var __Steps__ = default(global::System.Collections.Generic.List<int>);


            // Index order must match Serialize, and elements past index 5 are skipped.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 1:
                        __ItemDic__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __Coin__ = reader.ReadInt32();
                        break;
                    case 3:
                        __Total__ = reader.ReadInt32();
                        break;
                    case 4:
                        __ChargeState__ = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Deserialize(ref reader, options);
                        break;
                    case 5:
                        __Steps__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<int>>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::DefendStar.Shared.RechargeResponse();
            ____result.Result = __Result__;
            ____result.ItemDic = __ItemDic__;
            ____result.Coin = __Coin__;
            ____result.Total = __Total__;
            ____result.ChargeState = __ChargeState__;
            ____result.Steps = __Steps__;
            reader.Depth--;
            return ____result;
        }
    }


    /// <summary>
    /// Writes RewardResponse as a four-element array whose first slot is always nil. GetGold, Gold
    /// and ItemDic sit at indices 1, 2 and 3.
    /// </summary>
    public sealed class RewardResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DefendStar.Shared.RewardResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::DefendStar.Shared.RewardResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null) { writer.WriteNil(); return; }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The header of 4 counts the nil placeholder as well as the three real values.
            writer.WriteArrayHeader(4);
            // Index 0 carries no property. Writing nil keeps GetGold, Gold and ItemDic at indices
            // 1 to 3, which is where Deserialize's cases expect them.
            writer.WriteNil();
            writer.Write(value.GetGold);
            writer.Write(value.Gold);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Serialize(ref writer, value.ItemDic, options);
        }

        public global::DefendStar.Shared.RewardResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil()) return null;
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // There is no local for index 0, because nothing is read from that slot.
            var __GetGold__ = default(int);
            var __Gold__ = default(long);
            var __ItemDic__ = default(global::System.Collections.Generic.Dictionary<int, int>);


            for (int i = 0; i < length; i++)
            {
                // Index 0 has no case, so whatever value it holds is skipped by the default
                // branch, and reading starts with GetGold at index 1.
                switch (i)
                {
                    case 1:
                        __GetGold__ = reader.ReadInt32();
                        break;
                    case 2:
                        __Gold__ = reader.ReadInt64();
                        break;
                    case 3:
                        __ItemDic__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<int, int>>().Deserialize(ref reader, options);
                        break;
                    // Covers both the placeholder at index 0 and any index past 3.
                    default:
                        reader.Skip();
                        break;
                }
            }

            // GetGold is an int and Gold is a long. If the array is shorter than four elements,
            // the missing values stay at 0 or null.
            var ____result = new global::DefendStar.Shared.RewardResponse();
            ____result.GetGold = __GetGold__;
            ____result.Gold = __Gold__;
            ____result.ItemDic = __ItemDic__;
            // Balances the DepthStep taken on entry.
            reader.Depth--;
            return ____result;
        }
    }
}
