/*
 * Converts the shared response and configuration types to and from MessagePack arrays, with one
 * formatter class per type and each field at a fixed array position. Each Serialize writes an
 * array header with a fixed count, then writes every field in index order. Nested lists,
 * dictionaries, dates and game types go to formatters taken from options.Resolver. Each
 * Deserialize reads the header, walks the indices, and stores each known position in a local that
 * starts at its default value; it skips any other element, and only after the loop builds the
 * object. Writer and reader must agree on positions and integer widths, so a change on one side
 * has to be mirrored on the other. The reader's Depth goes up on entry and down just before
 * return, and because the reader is passed by ref, nested formatters add to the same count.
 */
using MessagePack;
using System;
using System.Collections.Generic;
using MessagePack.Formatters;
using System.Linq;

#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 168

#pragma warning disable SA1129 // Do not use default value type constructor
#pragma warning disable SA1200 // Using directives should be placed correctly
#pragma warning disable SA1309 // Field names should not begin with underscore
#pragma warning disable SA1312 // Variable names should begin with lower-case letter
#pragma warning disable SA1403 // File may only contain a single namespace
#pragma warning disable SA1649 // File name should match first type name

namespace MessagePack.Formatters.DefendStar.Shared
{
    /// <summary>
    /// Maps ExchangeResponse to a ten-element array: Result, Gold, LuMasterTimes, GreenCircleTimes,
    /// ItemDic, Voucher, Diamond, GetDiamond, ArenaTimes, AllCostVoucher, in that order.
    /// </summary>
    public sealed class ExchangeResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.ExchangeResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.ExchangeResponse value, MessagePackSerializerOptions options)
        {
            // A null response is written as a single nil with no array, which Deserialize turns
            // back into null.
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            // The resolver is fetched once and is needed here only for the ItemDic dictionary;
            // every other field is a primitive the writer handles directly.
            IFormatterResolver formatterResolver = options.Resolver;
            // The count 10 must match the number of elements written below. If one more or one
            // less were written, the reader would pair later values with the wrong positions.
            writer.WriteArrayHeader(10);
            writer.Write(value.Result);
            writer.Write(value.Gold);
            writer.Write(value.LuMasterTimes);
            writer.Write(value.GreenCircleTimes);
            // ItemDic sits at index 4 and is written by the resolver's Dictionary<int, int>
            // formatter. GetFormatterWithVerify throws if the resolver has no formatter for that
            // type.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>().Serialize(ref writer, value.ItemDic, options);
            writer.Write(value.Voucher);
            writer.Write(value.Diamond);
            writer.Write(value.GetDiamond);
            writer.Write(value.ArenaTimes);
            writer.Write(value.AllCostVoucher);
        }

        public global::DefendStar.Shared.ExchangeResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // A leading nil yields null before DepthStep runs, so this early return does not need
            // the matching Depth decrement.
            if (reader.TryReadNil())
            {
                return null;
            }

            // DepthStep raises reader.Depth and throws once the limit in options.Security is
            // passed, which stops deeply nested input. The decrement before the return below
            // undoes it.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // The element count comes from the data, not from the constant 10. For example, a
            // 6-element array fills Result through Voucher, and Diamond, GetDiamond, ArenaTimes
            // and AllCostVoucher keep their defaults of 0.
            var length = reader.ReadArrayHeader();
            // These locals hold the defaults that any position missing from a short array leaves
            // in place; itemDic stays null when index 4 is absent.
            var result = 0;
            var gold = 0;
            var luMasterTimes = 0;
            var greenCircleTimes = 0;
            global::System.Collections.Generic.Dictionary<System.Int32, System.Int32> itemDic = default;
            var voucher = 0;
            // diamond is a long because index 6 is read with ReadInt64; the other numeric fields
            // here are read as 32-bit.
            var diamond = 0L;
            var getDiamond = 0;
            var arenaTimes = 0;
            var allCostVoucher = 0;

            // Array elements are positional and each case consumes exactly one element, so index i
            // in the loop always lines up with the element the reader is on.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        // ReadInt32 accepts any MessagePack integer encoding whose value fits in
                        // 32 bits, so a compactly written small number reads back the same.
                        result = reader.ReadInt32();
                        continue;
                    case 1:
                        gold = reader.ReadInt32();
                        continue;
                    case 2:
                        luMasterTimes = reader.ReadInt32();
                        continue;
                    case 3:
                        greenCircleTimes = reader.ReadInt32();
                        continue;
                    case 4:
                        // Index 4 is handed to the dictionary formatter, which consumes the whole
                        // nested map. The next iteration then starts at index 5.
                        itemDic = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>().Deserialize(ref reader, options);
                        continue;
                    case 5:
                        voucher = reader.ReadInt32();
                        continue;
                    case 6:
                        diamond = reader.ReadInt64();
                        continue;
                    case 7:
                        getDiamond = reader.ReadInt32();
                        continue;
                    case 8:
                        arenaTimes = reader.ReadInt32();
                        continue;
                    case 9:
                        allCostVoucher = reader.ReadInt32();
                        continue;
                    // Positions past 9, such as indices 10 and 11 in a 12-element array, are
                    // skipped whole with Skip, so extra trailing data does not break the read.
                    default:
                        reader.Skip();
                        continue;
                }
            }

            // The object is created only after every element has been read. If a read throws
            // partway, no partly filled response is produced.
            var ____result = new global::DefendStar.Shared.ExchangeResponse();
            ____result.Result = result;
            ____result.Gold = gold;
            ____result.LuMasterTimes = luMasterTimes;
            ____result.GreenCircleTimes = greenCircleTimes;
            ____result.ItemDic = itemDic;
            ____result.Voucher = voucher;
            ____result.Diamond = diamond;
            ____result.GetDiamond = getDiamond;
            ____result.ArenaTimes = arenaTimes;
            ____result.AllCostVoucher = allCostVoucher;
            // Undoes the DepthStep taken at entry so the enclosing formatter sees the depth it
            // started with.
            reader.Depth--;
            return ____result;
        }
    }
    /// <summary>
    /// Maps GameConfig to a ten-element array of BanStruct values, in the order Market, Shop,
    /// Activity, FuBen, XinMo, Cjg, Xhq, LuMaster, Jjc, Rank.
    /// </summary>
    public sealed class GameConfigFormatter : IMessagePackFormatter<global::DefendStar.Shared.GameConfig>
    {

        /// <summary>
        /// Unlike the other Serialize methods here, this one has no null check and never writes
        /// nil. Every call emits the array header followed by ten BanStruct elements.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.GameConfig value, MessagePackSerializerOptions options)
        {
            // Each BanStruct element is written by the resolver's BanStruct formatter, so its
            // inner layout is decided there and not in this class.
            IFormatterResolver formatterResolver = options.Resolver;
            // The header count of 10 matches the ten BanStruct writes below and the cases 0 to 9
            // in Deserialize.
            writer.WriteArrayHeader(10);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.Market, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.Shop, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.Activity, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.FuBen, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.XinMo, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.Cjg, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.Xhq, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.LuMaster, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.Jjc, options);
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Serialize(ref writer, value.Rank, options);
        }

        public global::DefendStar.Shared.GameConfig Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // A nil in place of the array is rejected with InvalidOperationException instead of
            // returning null. As a result, Deserialize never returns null for this type.
            if (reader.TryReadNil())
            {
                throw new InvalidOperationException("typecode is null, struct not supported");
            }

            // Raises reader.Depth for this level; each nested BanStruct read below may raise it
            // further and lower it again before this method's own decrement.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Every slot starts as default(BanStruct), so a short array such as 3 elements sets
            // only Market, Shop and Activity and leaves the other seven at default.
            var market = default(global::DefendStar.Shared.BanStruct);
            var shop = default(global::DefendStar.Shared.BanStruct);
            var activity = default(global::DefendStar.Shared.BanStruct);
            var fuBen = default(global::DefendStar.Shared.BanStruct);
            var xinMo = default(global::DefendStar.Shared.BanStruct);
            var cjg = default(global::DefendStar.Shared.BanStruct);
            var xhq = default(global::DefendStar.Shared.BanStruct);
            var luMaster = default(global::DefendStar.Shared.BanStruct);
            var jjc = default(global::DefendStar.Shared.BanStruct);
            var rank = default(global::DefendStar.Shared.BanStruct);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        // Each case reads one full BanStruct through the resolver. The same
                        // formatter lookup is repeated per case, and the element order alone
                        // decides which property receives it.
                        market = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 1:
                        shop = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 2:
                        activity = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 3:
                        fuBen = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 4:
                        xinMo = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 5:
                        cjg = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 6:
                        xhq = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 7:
                        luMaster = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 8:
                        jjc = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    case 9:
                        rank = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.BanStruct>().Deserialize(ref reader, options);
                        continue;
                    // Elements beyond index 9 are skipped so that data with more positions still
                    // reads.
                    default:
                        reader.Skip();
                        continue;
                }
            }

            // All ten values are assigned after the loop, matching the positions read above one
            // for one.
            var ____result = new global::DefendStar.Shared.GameConfig();
            ____result.Market = market;
            ____result.Shop = shop;
            ____result.Activity = activity;
            ____result.FuBen = fuBen;
            ____result.XinMo = xinMo;
            ____result.Cjg = cjg;
            ____result.Xhq = xhq;
            ____result.LuMaster = luMaster;
            ____result.Jjc = jjc;
            ____result.Rank = rank;
            // Restores the depth raised by DepthStep at the start of this method.
            reader.Depth--;
            return ____result;
        }
    }
    /// <summary>
    /// Maps GeneralTokenResponse to an eight-element array: Result, IsValid, OnSteps, OffSteps,
    /// StartTime, EndTime, ItemDic, ChargeState.
    /// </summary>
    public sealed class GeneralTokenResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.GeneralTokenResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.GeneralTokenResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Eight elements follow; the reader's cases 0 to 7 must keep the same order.
            writer.WriteArrayHeader(8);
            writer.Write(value.Result);
            // IsValid is written as a MessagePack boolean and read back with ReadBoolean at index
            // 1.
            writer.Write(value.IsValid);
            // OnSteps and OffSteps are both List<int> and differ only by position, 2 and 3.
            // Swapping these two lines would silently swap the lists on the reading side.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<System.Int32>>().Serialize(ref writer, value.OnSteps, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<System.Int32>>().Serialize(ref writer, value.OffSteps, options);
            // Dates go through the resolver's DateTime formatter rather than a direct writer call,
            // so their encoding is whatever that formatter uses, and the reader must use the same
            // one.
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.StartTime, options);
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.EndTime, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>().Serialize(ref writer, value.ItemDic, options);
            // ChargeState is written by its own resolver formatter at index 7, the last position.
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Serialize(ref writer, value.ChargeState, options);
        }

        public global::DefendStar.Shared.GeneralTokenResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var result = 0;
            // With a short array, isValid stays false, the lists and dictionary stay null, and
            // both dates stay at DateTime.MinValue, the default of DateTime.
            var isValid = false;
            global::System.Collections.Generic.List<System.Int32> onSteps = default;
            global::System.Collections.Generic.List<System.Int32> offSteps = default;
            var startTime = default(global::System.DateTime);
            var endTime = default(global::System.DateTime);
            global::System.Collections.Generic.Dictionary<System.Int32, System.Int32> itemDic = default;
            // chargeState starts as default(ChargeState), which is what it keeps when index 7 is
            // absent.
            var chargeState = default(global::DefendStar.Shared.ChargeState);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result = reader.ReadInt32();
                        continue;
                    case 1:
                        isValid = reader.ReadBoolean();
                        continue;
                    case 2:
                        onSteps = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<System.Int32>>().Deserialize(ref reader, options);
                        continue;
                    case 3:
                        offSteps = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<System.Int32>>().Deserialize(ref reader, options);
                        continue;
                    case 4:
                        // StartTime at index 4 and EndTime at index 5 are read by the same
                        // DateTime formatter; only their position tells them apart.
                        startTime = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        continue;
                    case 5:
                        endTime = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        continue;
                    case 6:
                        itemDic = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>().Deserialize(ref reader, options);
                        continue;
                    case 7:
                        chargeState = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.ChargeState>().Deserialize(ref reader, options);
                        continue;
                    // Any element after index 7 is skipped unread.
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::DefendStar.Shared.GeneralTokenResponse();
            ____result.Result = result;
            ____result.IsValid = isValid;
            ____result.OnSteps = onSteps;
            ____result.OffSteps = offSteps;
            ____result.StartTime = startTime;
            ____result.EndTime = endTime;
            ____result.ItemDic = itemDic;
            ____result.ChargeState = chargeState;
            // Balances the DepthStep taken after the nil check.
            reader.Depth--;
            return ____result;
        }
    }
    /// <summary>
    /// Maps GreenCircleResponse to a four-element array: Result, GreenCircleTimes, ItemDic and a
    /// nested TowerEntity.
    /// </summary>
    public sealed class GreenCircleResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.GreenCircleResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.GreenCircleResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Four elements follow, and the nested ItemDic and TowerEntity each count as one
            // element however large they are.
            writer.WriteArrayHeader(4);
            writer.Write(value.Result);
            writer.Write(value.GreenCircleTimes);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>().Serialize(ref writer, value.ItemDic, options);
            // TowerEntity is written by its resolver formatter as one nested value, so its inner
            // fields add no count to this array's header.
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.TowerEntity>().Serialize(ref writer, value.TowerEntity, options);
        }

        public global::DefendStar.Shared.GreenCircleResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var result = 0;
            var greenCircleTimes = 0;
            global::System.Collections.Generic.Dictionary<System.Int32, System.Int32> itemDic = default;
            // towerEntity starts as null and remains so if the array ends before index 3 or if
            // that element is itself nil, depending on how its formatter reads nil.
            global::DefendStar.Shared.TowerEntity towerEntity = default;

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result = reader.ReadInt32();
                        continue;
                    case 1:
                        greenCircleTimes = reader.ReadInt32();
                        continue;
                    case 2:
                        itemDic = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>().Deserialize(ref reader, options);
                        continue;
                    case 3:
                        // The nested read passes the same reader by ref, so the tower formatter's
                        // own depth step stacks on top of the one taken here.
                        towerEntity = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.TowerEntity>().Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::DefendStar.Shared.GreenCircleResponse();
            ____result.Result = result;
            ____result.GreenCircleTimes = greenCircleTimes;
            ____result.ItemDic = itemDic;
            ____result.TowerEntity = towerEntity;
            // Returns reader.Depth to its value before this method's DepthStep.
            reader.Depth--;
            return ____result;
        }
    }
    /// <summary>
    /// Maps InitCuteNewResponse to a three-element array whose index 0 holds no field, followed by
    /// Days and RewardList.
    /// </summary>
    public sealed class InitCuteNewResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.InitCuteNewResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.InitCuteNewResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            // Index 0 is always written as nil, which keeps Days at index 1 and RewardList at
            // index 2, where the reader looks for them.
            writer.WriteNil();
            writer.Write(value.Days);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<System.Int32>>().Serialize(ref writer, value.RewardList, options);
        }

        public global::DefendStar.Shared.InitCuteNewResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Only two locals exist because index 0 carries no value for this type.
            var days = 0;
            global::System.Collections.Generic.List<System.Int32> rewardList = default;

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    // There is no case 0. The nil at position 0 falls to the default branch and is
                    // skipped, so whatever sits there is ignored.
                    case 1:
                        days = reader.ReadInt32();
                        continue;
                    case 2:
                        // RewardList is read as List<int> through the resolver; it stays null if
                        // the array has fewer than three elements.
                        rewardList = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<System.Int32>>().Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            // Only Days and RewardList are assigned; nothing from index 0 reaches the object.
            var ____result = new global::DefendStar.Shared.InitCuteNewResponse();
            ____result.Days = days;
            ____result.RewardList = rewardList;
            reader.Depth--;
            return ____result;
        }
    }
    /// <summary>
    /// Maps InitPangolinResponse to a six-element array: a nil at index 0, then Views, ViewDays,
    /// Rewarded, UpdateTime and MovieTicket.
    /// </summary>
    public sealed class InitPangolinResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.InitPangolinResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.InitPangolinResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(6);
            // Writing nil at index 0 keeps the five real fields at indices 1 to 5, matching the
            // reader's cases.
            writer.WriteNil();
            writer.Write(value.Views);
            writer.Write(value.ViewDays);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<System.Int32>>().Serialize(ref writer, value.Rewarded, options);
            // UpdateTime uses the resolver's DateTime formatter, paired with the same formatter at
            // index 4 in Deserialize.
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.UpdateTime, options);
            writer.Write(value.MovieTicket);
        }

        public global::DefendStar.Shared.InitPangolinResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var views = 0;
            var viewDays = 0;
            global::System.Collections.Generic.List<System.Int32> rewarded = default;
            var updateTime = default(global::System.DateTime);
            var movieTicket = 0;

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    // Cases start at 1; the element at index 0 goes through the default branch and
                    // is skipped.
                    case 1:
                        views = reader.ReadInt32();
                        continue;
                    case 2:
                        viewDays = reader.ReadInt32();
                        continue;
                    case 3:
                        rewarded = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<System.Int32>>().Deserialize(ref reader, options);
                        continue;
                    case 4:
                        // UpdateTime stays at DateTime.MinValue, its default, when the array stops
                        // before index 4.
                        updateTime = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        continue;
                    case 5:
                        movieTicket = reader.ReadInt32();
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::DefendStar.Shared.InitPangolinResponse();
            ____result.Views = views;
            ____result.ViewDays = viewDays;
            ____result.Rewarded = rewarded;
            ____result.UpdateTime = updateTime;
            ____result.MovieTicket = movieTicket;
            // Undoes the depth step taken on entry before handing back the response.
            reader.Depth--;
            return ____result;
        }
    }
    /// <summary>
    /// Maps LevelUpResponse to a three-element array: Result, Gold and LevelUpArray.
    /// </summary>
    public sealed class LevelUpResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.LevelUpResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.LevelUpResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Three elements follow, and the int array counts as one nested element.
            writer.WriteArrayHeader(3);
            writer.Write(value.Result);
            writer.Write(value.Gold);
            // LevelUpArray is written by the resolver's int[] formatter as one nested array at
            // index 2.
            formatterResolver.GetFormatterWithVerify<global::System.Int32[]>().Serialize(ref writer, value.LevelUpArray, options);
        }

        public global::DefendStar.Shared.LevelUpResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var result = 0;
            // gold is a long here, matching ReadInt64 at index 1, while Result at index 0 is read
            // as 32-bit.
            var gold = 0L;
            int[] levelUpArray = default;

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result = reader.ReadInt32();
                        continue;
                    case 1:
                        gold = reader.ReadInt64();
                        continue;
                    case 2:
                        // levelUpArray stays null when index 2 is missing, so a two-element array
                        // yields a response with no level-up data.
                        levelUpArray = formatterResolver.GetFormatterWithVerify<global::System.Int32[]>().Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::DefendStar.Shared.LevelUpResponse();
            ____result.Result = result;
            ____result.Gold = gold;
            ____result.LevelUpArray = levelUpArray;
            // Restores the depth raised at entry.
            reader.Depth--;
            return ____result;
        }
    }
    /// <summary>
    /// Maps LibraryResponse to a three-element array: a nil at index 0, then LibraryTimes and
    /// PurchaseHistoryList.
    /// </summary>
    public sealed class LibraryResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.LibraryResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.LibraryResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            // Index 0 is written as nil so LibraryTimes lands at index 1 and the purchase list at
            // index 2.
            writer.WriteNil();
            writer.Write(value.LibraryTimes);
            // The purchase history list is written by the resolver's List<PurchaseHistory>
            // formatter, which in turn needs a PurchaseHistory formatter from the same resolver.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.PurchaseHistory>>().Serialize(ref writer, value.PurchaseHistoryList, options);
        }

        public global::DefendStar.Shared.LibraryResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var libraryTimes = 0;
            global::System.Collections.Generic.List<global::DefendStar.Shared.PurchaseHistory> purchaseHistoryList = default;

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    // No case handles index 0; its nil is skipped by the default branch.
                    case 1:
                        libraryTimes = reader.ReadInt32();
                        continue;
                    case 2:
                        // Each PurchaseHistory item inside the list is read by its own formatter
                        // through the same reader, which adds to the current depth.
                        purchaseHistoryList = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.PurchaseHistory>>().Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::DefendStar.Shared.LibraryResponse();
            ____result.LibraryTimes = libraryTimes;
            ____result.PurchaseHistoryList = purchaseHistoryList;
            reader.Depth--;
            // Balances the depth step before the response is returned.
            return ____result;
        }
    }
    /// <summary>
    /// Maps LoginResponse to a three-element array: Result, a nested Player and a list of
    /// TowerEntity values.
    /// </summary>
    public sealed class LoginResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.LoginResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.LoginResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Three elements follow; the Player object and the tower list each count as one,
            // whatever their size.
            writer.WriteArrayHeader(3);
            writer.Write(value.Result);
            // Player is written whole by its resolver formatter at index 1, and the towers list
            // follows at index 2.
            formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.Player>().Serialize(ref writer, value.Player, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity>>().Serialize(ref writer, value.Towers, options);
        }

        public global::DefendStar.Shared.LoginResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var result = 0;
            // player and towers start as null and stay null when the array is too short to reach
            // them.
            global::DefendStar.Shared.Player player = default;
            global::System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity> towers = default;

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result = reader.ReadInt32();
                        continue;
                    case 1:
                        // The Player formatter consumes its entire nested value before the loop
                        // moves on to index 2.
                        player = formatterResolver.GetFormatterWithVerify<global::DefendStar.Shared.Player>().Deserialize(ref reader, options);
                        continue;
                    case 2:
                        // Each TowerEntity in the list is read by the resolver's TowerEntity
                        // formatter, the same one GreenCircleResponseFormatter uses for its single
                        // tower.
                        towers = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity>>().Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::DefendStar.Shared.LoginResponse();
            ____result.Result = result;
            ____result.Player = player;
            ____result.Towers = towers;
            // Restores the reader's depth from before this method's step.
            reader.Depth--;
            return ____result;
        }
    }
    /// <summary>
    /// Maps LotteryResponse to a four-element array of plain numbers: Result, Type, GetMagicStone
    /// and MagicStone.
    /// </summary>
    public sealed class LotteryResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.LotteryResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.LotteryResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            // The resolver is fetched but unused here, since all four fields are integers written
            // directly.
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(4);
            writer.Write(value.Result);
            writer.Write(value.Type);
            writer.Write(value.GetMagicStone);
            // MagicStone is last at index 3 and is read back as a 64-bit value, while the three
            // fields before it are read as 32-bit.
            writer.Write(value.MagicStone);
        }

        public global::DefendStar.Shared.LotteryResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var result = 0;
            var type = 0;
            var getMagicStone = 0;
            // magicStone is a long to match ReadInt64; the other three locals are ints.
            var magicStone = 0L;

            // With only integer fields, a short array simply leaves the trailing values at 0. For
            // example, 2 elements set Result and Type, and GetMagicStone and MagicStone stay 0.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result = reader.ReadInt32();
                        continue;
                    case 1:
                        type = reader.ReadInt32();
                        continue;
                    case 2:
                        getMagicStone = reader.ReadInt32();
                        continue;
                    case 3:
                        magicStone = reader.ReadInt64();
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::DefendStar.Shared.LotteryResponse();
            ____result.Result = result;
            ____result.Type = type;
            ____result.GetMagicStone = getMagicStone;
            ____result.MagicStone = magicStone;
            reader.Depth--;
            // Returns after undoing the depth step taken on entry.
            return ____result;
        }
    }
    /// <summary>
    /// Maps LuMasterResponse to a seven-element array: Result, Gold, GetGold, Diamond, GetDiamond,
    /// LuMasterTimes, ItemDic.
    /// </summary>
    public sealed class LuMasterResponseFormatter : IMessagePackFormatter<global::DefendStar.Shared.LuMasterResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::DefendStar.Shared.LuMasterResponse value, MessagePackSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Seven elements follow; the header count, the write order below and the reader's
            // cases 0 to 6 must stay in step.
            writer.WriteArrayHeader(7);
            writer.Write(value.Result);
            writer.Write(value.Gold);
            writer.Write(value.GetGold);
            writer.Write(value.Diamond);
            writer.Write(value.GetDiamond);
            writer.Write(value.LuMasterTimes);
            // ItemDic is the only nested value and sits last, at index 6, written by the
            // dictionary formatter.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>().Serialize(ref writer, value.ItemDic, options);
        }

        public global::DefendStar.Shared.LuMasterResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var result = 0;
            // Gold, GetGold and Diamond are longs to match ReadInt64 at indices 1 to 3, while
            // GetDiamond and LuMasterTimes are read as 32-bit.
            var gold = 0L;
            var getGold = 0L;
            var diamond = 0L;
            var getDiamond = 0;
            var luMasterTimes = 0;
            global::System.Collections.Generic.Dictionary<System.Int32, System.Int32> itemDic = default;

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result = reader.ReadInt32();
                        continue;
                    case 1:
                        gold = reader.ReadInt64();
                        continue;
                    case 2:
                        getGold = reader.ReadInt64();
                        continue;
                    case 3:
                        diamond = reader.ReadInt64();
                        continue;
                    case 4:
                        getDiamond = reader.ReadInt32();
                        continue;
                    case 5:
                        luMasterTimes = reader.ReadInt32();
                        continue;
                    case 6:
                        // The dictionary at index 6 is read whole by the resolver's formatter; it
                        // stays null when the array has six or fewer elements.
                        itemDic = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>().Deserialize(ref reader, options);
                        continue;
                    // Elements past index 6 are skipped, so a longer array still reads its first
                    // seven positions.
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::DefendStar.Shared.LuMasterResponse();
            ____result.Result = result;
            ____result.Gold = gold;
            ____result.GetGold = getGold;
            ____result.Diamond = diamond;
            ____result.GetDiamond = getDiamond;
            ____result.LuMasterTimes = luMasterTimes;
            ____result.ItemDic = itemDic;
            // Lowers reader.Depth back to its value before the DepthStep at the start of this
            // method.
            reader.Depth--;
            return ____result;
        }
    }
}
