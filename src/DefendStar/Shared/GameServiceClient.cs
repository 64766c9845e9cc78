/*
 * Implements IGameService on the client side as unary gRPC calls through MagicOnion. For each
 * service operation the class keeps three things: a static Method descriptor holding the gRPC
 * service and method names, a static delegate that builds the call's ResponseContext, and a public
 * method. The public method packs its arguments and passes them to the base InvokeAsync together
 * with a route string and that delegate. Requests and replies cross gRPC as raw byte arrays, and
 * MessagePack encoding uses the serializer options given to the constructor. Per-call settings
 * such as headers, deadline, cancellation token, host and call options are applied through the
 * With methods, which work on copies made by Clone.
 */
using Grpc.Core;
using Grpc.Core.Utils;
using MagicOnion;
using MessagePack;
using System;
using System.Collections.Generic;
using System.Threading;
using MagicOnion.Client;

namespace DefendStar.Shared {
    /// <summary>
    /// MagicOnion's Ignore attribute marks this class to be skipped, so MagicOnion does not treat
    /// it as a service definition even though it implements IGameService.
    /// </summary>
    [global::MagicOnion.IgnoreAttribute]
    public class GameServiceClient : MagicOnionClientBase<global::DefendStar.Shared.IGameService>, global::DefendStar.Shared.IGameService
    {
        
        /// <summary>
        /// Descriptor for the VerifyTxn call: unary, under gRPC service name IGameService, with the
        /// pass-through marshaller for both request and reply, so gRPC only moves byte arrays and
        /// MessagePack encoding happens in the client base. Every descriptor in this class has this
        /// shape. The service name and method name together form the path the server routes on, so
        /// renaming one here without the server breaks that call.
        /// </summary>
        static readonly Method<byte[], byte[]> VerifyTxnMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyTxn", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        /// <summary>
        /// Cached delegate to _VerifyTxn. InvokeAsync first runs any client filters and then calls
        /// this delegate to perform the request, which is why each operation has its own static
        /// function. Holding it in a static readonly field means no new delegate is allocated on
        /// each call.
        /// </summary>
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyTxnDelegate = _VerifyTxn;
        static readonly Method<byte[], byte[]> VerifyRechargeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyRecharge", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyRechargeDelegate = _VerifyRecharge;
        static readonly Method<byte[], byte[]> VerifyNewBundleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyNewBundle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyNewBundleDelegate = _VerifyNewBundle;
        static readonly Method<byte[], byte[]> VerifyMonthlyCardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyMonthlyCard", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyMonthlyCardDelegate = _VerifyMonthlyCard;
        static readonly Method<byte[], byte[]> VerifyGeneralTokenMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyGeneralToken", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyGeneralTokenDelegate = _VerifyGeneralToken;
        static readonly Method<byte[], byte[]> InitNewBundlesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitNewBundles", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitNewBundlesDelegate = _InitNewBundles;
        static readonly Method<byte[], byte[]> RefreshNewBundlesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "RefreshNewBundles", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RefreshNewBundlesDelegate = _RefreshNewBundles;
        /// <summary>
        /// PayNewBundle is the first descriptor here whose call carries an argument. The marshaller
        /// is still pass-through because the integer is MessagePack-encoded before it reaches gRPC.
        /// </summary>
        static readonly Method<byte[], byte[]> PayNewBundleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PayNewBundle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PayNewBundleDelegate = _PayNewBundle;
        static readonly Method<byte[], byte[]> VerifyTimeLimitBundleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VerifyTimeLimitBundle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VerifyTimeLimitBundleDelegate = _VerifyTimeLimitBundle;
        static readonly Method<byte[], byte[]> InitMonthlyCardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitMonthlyCard", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitMonthlyCardDelegate = _InitMonthlyCard;
        static readonly Method<byte[], byte[]> GetMonthlyCardRewardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetMonthlyCardReward", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetMonthlyCardRewardDelegate = _GetMonthlyCardReward;
        static readonly Method<byte[], byte[]> InitGeneralTokenMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitGeneralToken", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitGeneralTokenDelegate = _InitGeneralToken;
        static readonly Method<byte[], byte[]> GetGeneralTokenRewardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetGeneralTokenReward", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetGeneralTokenRewardDelegate = _GetGeneralTokenReward;
        /// <summary>
        /// The descriptor carries no argument types, only bytes. The fact that RequestOrder sends a
        /// string and a long exists only in the type arguments used by _RequestOrder and
        /// RequestOrder, and both of those must agree.
        /// </summary>
        static readonly Method<byte[], byte[]> RequestOrderMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "RequestOrder", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RequestOrderDelegate = _RequestOrder;
        static readonly Method<byte[], byte[]> InitRechargeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitRecharge", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitRechargeDelegate = _InitRecharge;
        static readonly Method<byte[], byte[]> ConvertRechargeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ConvertRecharge", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ConvertRechargeDelegate = _ConvertRecharge;
        static readonly Method<byte[], byte[]> InitRecordsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitRecords", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitRecordsDelegate = _InitRecords;
        static readonly Method<byte[], byte[]> InitPurchaseHistoryMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitPurchaseHistory", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitPurchaseHistoryDelegate = _InitPurchaseHistory;
        static readonly Method<byte[], byte[]> BuyBookLibraryMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "BuyBookLibrary", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BuyBookLibraryDelegate = _BuyBookLibrary;
        static readonly Method<byte[], byte[]> RunLotteryMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "RunLottery", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RunLotteryDelegate = _RunLottery;
        static readonly Method<byte[], byte[]> GetIntegralArrayMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetIntegralArray", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetIntegralArrayDelegate = _GetIntegralArray;
        static readonly Method<byte[], byte[]> ConvertDiamondMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ConvertDiamond", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ConvertDiamondDelegate = _ConvertDiamond;
        static readonly Method<byte[], byte[]> TurntableInitMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TurntableInit", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TurntableInitDelegate = _TurntableInit;
        static readonly Method<byte[], byte[]> TurntableBetMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TurntableBet", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TurntableBetDelegate = _TurntableBet;
        static readonly Method<byte[], byte[]> TurntableResultMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TurntableResult", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TurntableResultDelegate = _TurntableResult;
        static readonly Method<byte[], byte[]> GetGuideMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetGuide", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetGuideDelegate = _GetGuide;
        static readonly Method<byte[], byte[]> ChangeNicknameMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ChangeNickname", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ChangeNicknameDelegate = _ChangeNickname;
        static readonly Method<byte[], byte[]> UpdateMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Update", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> UpdateDelegate = _Update;
        static readonly Method<byte[], byte[]> GetRewardAsyncMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetRewardAsync", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetRewardAsyncDelegate = _GetRewardAsync;
        static readonly Method<byte[], byte[]> BossStartMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "BossStart", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BossStartDelegate = _BossStart;
        static readonly Method<byte[], byte[]> ClearMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Clear", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ClearDelegate = _Clear;
        static readonly Method<byte[], byte[]> BossEndAgainMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "BossEndAgain", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BossEndAgainDelegate = _BossEndAgain;
        static readonly Method<byte[], byte[]> BossEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "BossEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BossEndDelegate = _BossEnd;
        static readonly Method<byte[], byte[]> WaveEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "WaveEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> WaveEndDelegate = _WaveEnd;
        static readonly Method<byte[], byte[]> LuMaterEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LuMaterEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LuMaterEndDelegate = _LuMaterEnd;
        static readonly Method<byte[], byte[]> GreenCircleEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GreenCircleEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GreenCircleEndDelegate = _GreenCircleEnd;
        static readonly Method<byte[], byte[]> TakeKuoRongMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakeKuoRong", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakeKuoRongDelegate = _TakeKuoRong;
        static readonly Method<byte[], byte[]> TakePowerGridMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakePowerGrid", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakePowerGridDelegate = _TakePowerGrid;
        static readonly Method<byte[], byte[]> VariationMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Variation", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VariationDelegate = _Variation;
        static readonly Method<byte[], byte[]> Take66AsyncMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Take66Async", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> Take66AsyncDelegate = _Take66Async;
        static readonly Method<byte[], byte[]> TakeTicketMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakeTicket", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakeTicketDelegate = _TakeTicket;
        static readonly Method<byte[], byte[]> TakeSkillBookMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakeSkillBook", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakeSkillBookDelegate = _TakeSkillBook;
        static readonly Method<byte[], byte[]> TakeMedicineMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TakeMedicine", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TakeMedicineDelegate = _TakeMedicine;
        static readonly Method<byte[], byte[]> TaskWashDanMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TaskWashDan", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TaskWashDanDelegate = _TaskWashDan;
        static readonly Method<byte[], byte[]> GetTypeTrListMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetTypeTrList", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetTypeTrListDelegate = _GetTypeTrList;
        static readonly Method<byte[], byte[]> RenameMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Rename", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RenameDelegate = _Rename;
        static readonly Method<byte[], byte[]> ReTrMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ReTr", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ReTrDelegate = _ReTr;
        static readonly Method<byte[], byte[]> LevelUpMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LevelUp", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LevelUpDelegate = _LevelUp;
        static readonly Method<byte[], byte[]> AddPointsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "AddPoints", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> AddPointsDelegate = _AddPoints;
        static readonly Method<byte[], byte[]> CdKeyMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "CdKey", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> CdKeyDelegate = _CdKey;
        static readonly Method<byte[], byte[]> PangolinRewardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinReward", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinRewardDelegate = _PangolinReward;
        static readonly Method<byte[], byte[]> InitPangolinMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitPangolin", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitPangolinDelegate = _InitPangolin;
        static readonly Method<byte[], byte[]> CheckMovieTicketMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "CheckMovieTicket", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> CheckMovieTicketDelegate = _CheckMovieTicket;
        static readonly Method<byte[], byte[]> PangolinEndMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinEnd", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinEndDelegate = _PangolinEnd;
        static readonly Method<byte[], byte[]> PangolinTimeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinTime", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinTimeDelegate = _PangolinTime;
        static readonly Method<byte[], byte[]> PangolinGreenCircleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinGreenCircle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinGreenCircleDelegate = _PangolinGreenCircle;
        static readonly Method<byte[], byte[]> PangolinLuMasterMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinLuMaster", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinLuMasterDelegate = _PangolinLuMaster;
        static readonly Method<byte[], byte[]> PangolinLibraryMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "PangolinLibrary", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> PangolinLibraryDelegate = _PangolinLibrary;
        static readonly Method<byte[], byte[]> RankGoldMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "RankGold", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> RankGoldDelegate = _RankGold;
        static readonly Method<byte[], byte[]> LayerDiamondMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LayerDiamond", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LayerDiamondDelegate = _LayerDiamond;
        static readonly Method<byte[], byte[]> ArenaLeaderBoardsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ArenaLeaderBoards", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ArenaLeaderBoardsDelegate = _ArenaLeaderBoards;
        static readonly Method<byte[], byte[]> LayerLeaderBoardsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LayerLeaderBoards", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LayerLeaderBoardsDelegate = _LayerLeaderBoards;
        static readonly Method<byte[], byte[]> ArenaOpponentsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ArenaOpponents", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ArenaOpponentsDelegate = _ArenaOpponents;
        static readonly Method<byte[], byte[]> BattleMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Battle", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> BattleDelegate = _Battle;
        static readonly Method<byte[], byte[]> SinglePriceMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "SinglePrice", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> SinglePriceDelegate = _SinglePrice;
        static readonly Method<byte[], byte[]> TradingBankBuyMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TradingBankBuy", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TradingBankBuyDelegate = _TradingBankBuy;
        static readonly Method<byte[], byte[]> TradingBankSellMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "TradingBankSell", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> TradingBankSellDelegate = _TradingBankSell;
        static readonly Method<byte[], byte[]> InitCuteNewMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitCuteNew", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitCuteNewDelegate = _InitCuteNew;
        static readonly Method<byte[], byte[]> CuteNewRewardsMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "CuteNewRewards", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> CuteNewRewardsDelegate = _CuteNewRewards;
        static readonly Method<byte[], byte[]> ProductMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Product", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ProductDelegate = _Product;
        static readonly Method<byte[], byte[]> ProductListMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ProductList", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ProductListDelegate = _ProductList;
        static readonly Method<byte[], byte[]> LoadProductLimitMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "LoadProductLimit", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> LoadProductLimitDelegate = _LoadProductLimit;
        static readonly Method<byte[], byte[]> DefaultConfigMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "DefaultConfig", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> DefaultConfigDelegate = _DefaultConfig;
        static readonly Method<byte[], byte[]> GetRedemptionCodeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetRedemptionCode", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetRedemptionCodeDelegate = _GetRedemptionCode;
        static readonly Method<byte[], byte[]> FreezeMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "Freeze", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> FreezeDelegate = _Freeze;
        static readonly Method<byte[], byte[]> ChatForbiddenMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ChatForbidden", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ChatForbiddenDelegate = _ChatForbidden;
        static readonly Method<byte[], byte[]> M2CAsyncMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "M2CAsync", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> M2CAsyncDelegate = _M2CAsync;
        static readonly Method<byte[], byte[]> VoucherConvertMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "VoucherConvert", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> VoucherConvertDelegate = _VoucherConvert;
        static readonly Method<byte[], byte[]> InitBundlesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "InitBundles", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> InitBundlesDelegate = _InitBundles;
        /// <summary>
        /// Last descriptor and delegate pair. An added operation needs its own pair, a static
        /// response function, a public method and a matching interface member, all using one method
        /// name.
        /// </summary>
        static readonly Method<byte[], byte[]> ExchangeBundlesMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "ExchangeBundles", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> ExchangeBundlesDelegate = _ExchangeBundles;

        /// <summary>
        /// Parameterless constructor, private by default, used only by Clone. Clone fills in the
        /// base fields after calling it. Outside code cannot reach it, so it cannot build a client
        /// with no call invoker.
        /// </summary>
        GameServiceClient()
        {
        }

        /// <summary>
        /// The call invoker carries the gRPC channel. The serializer options drive MessagePack
        /// encoding of every request and reply. The filters wrap each call before its delegate
        /// runs. The base class stores all three, and nothing in this class checks them for null.
        /// </summary>
        public GameServiceClient(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, IClientFilter[] filters) : base(callInvoker, serializerOptions, filters)
        {
        }

        /// <summary>
        /// Returns a new client that carries this one's host, call options, invoker, serializer
        /// options and filters. The base With methods then change the copy rather than this
        /// instance. The invoker and filters array are shared by reference, not duplicated. A
        /// per-instance field left out here would fall back to its default in every client derived
        /// through a With method.
        /// </summary>
        protected override MagicOnionClientBase<IGameService> Clone()
        {
            // Goes through the private constructor, so the base constructor that takes an invoker
            // is skipped and every field has to be set by hand below.
            var __clone = new GameServiceClient();
            __clone.host = this.host;
            __clone.option = this.option;
            __clone.callInvoker = this.callInvoker;
            __clone.serializerOptions = this.serializerOptions;
            __clone.filters = this.filters;
            return __clone;
        }

        /// <summary>
        /// Re-declared with new so that these methods appear on this class typed as IGameService.
        /// Each one only forwards to the base, which clones the client and puts the headers into
        /// the copy's call options.
        /// </summary>
        public new global::DefendStar.Shared.IGameService WithHeaders(Metadata headers)
        {
            return base.WithHeaders(headers);
        }

        public new global::DefendStar.Shared.IGameService WithCancellationToken(CancellationToken cancellationToken)
        {
            // The token covers every call made on the returned copy. Cancelling it ends those
            // calls, but calls made on this instance are not affected.
            return base.WithCancellationToken(cancellationToken);
        }

        public new global::DefendStar.Shared.IGameService WithDeadline(DateTime deadline)
        {
            // The deadline is an absolute DateTime, not a duration. A copy kept for later keeps
            // the same cutoff, so once that moment has passed, new calls on it run out of time
            // straight away.
            return base.WithDeadline(deadline);
        }

        public new global::DefendStar.Shared.IGameService WithHost(string host)
        {
            // Sets the host used for calls through the copy. The same call invoker, and so the
            // same channel, is still used underneath.
            return base.WithHost(host);
        }

        public new global::DefendStar.Shared.IGameService WithOptions(CallOptions option)
        {
            // Replaces the copy's whole CallOptions. Headers, a deadline or a token set by an
            // earlier With call are dropped unless the new options include them again.
            return base.WithOptions(option);
        }

        /// <summary>
        /// Response function for VerifyTxn. The single type argument means the request side is
        /// MessagePack Nil, matching the empty parameter list, and the reply is decoded as a
        /// string.
        /// </summary>
        static MagicOnion.Client.ResponseContext _VerifyTxn(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.String>(__context, VerifyTxnMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.String> VerifyTxn()
        {
            // A call with no parameters still sends a value, Nil.Default, because every unary
            // MagicOnion request has a body. The route string must equal the interface name and
            // method name joined by a slash.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.String>("IGameService/VerifyTxn", global::MessagePack.Nil.Default, VerifyTxnDelegate);
        }
        /// <summary>
        /// Decodes the reply as VerifyRechargeResponse. This type must match the reply type given
        /// to InvokeAsync below; a mismatch shows up as a failure at run time, not at compile time.
        /// </summary>
        static MagicOnion.Client.ResponseContext _VerifyRecharge(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.VerifyRechargeResponse>(__context, VerifyRechargeMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.VerifyRechargeResponse> VerifyRecharge()
        {
            // No arguments, so only Nil is sent. The returned UnaryResult produces the decoded
            // VerifyRechargeResponse when awaited, and any gRPC error also surfaces at that point.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.VerifyRechargeResponse>("IGameService/VerifyRecharge", global::MessagePack.Nil.Default, VerifyRechargeDelegate);
        }
        /// <summary>
        /// VerifyNewBundle, InitNewBundles, RefreshNewBundles and PayNewBundle all decode into
        /// NewBundleResponse, so a change to that type affects all four calls at once.
        /// </summary>
        static MagicOnion.Client.ResponseContext _VerifyNewBundle(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.NewBundleResponse>(__context, VerifyNewBundleMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.NewBundleResponse> VerifyNewBundle()
        {
            // Sends a Nil body. The reply goes through the delegate built from _VerifyNewBundle,
            // so the route string and the delegate must name the same operation.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.NewBundleResponse>("IGameService/VerifyNewBundle", global::MessagePack.Nil.Default, VerifyNewBundleDelegate);
        }
        /// <summary>
        /// Shares the MonthlyCardResponse reply type with InitMonthlyCard and GetMonthlyCardReward.
        /// Nil is the request type because the call takes no parameters.
        /// </summary>
        static MagicOnion.Client.ResponseContext _VerifyMonthlyCard(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.MonthlyCardResponse>(__context, VerifyMonthlyCardMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.MonthlyCardResponse> VerifyMonthlyCard()
        {
            // No parameters, so the body is Nil.Default. The reply is decoded as
            // MonthlyCardResponse.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.MonthlyCardResponse>("IGameService/VerifyMonthlyCard", global::MessagePack.Nil.Default, VerifyMonthlyCardDelegate);
        }
        /// <summary>
        /// Shares GeneralTokenResponse with InitGeneralToken and GetGeneralTokenReward, so all
        /// three calls decode the same reply shape.
        /// </summary>
        static MagicOnion.Client.ResponseContext _VerifyGeneralToken(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.GeneralTokenResponse>(__context, VerifyGeneralTokenMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.GeneralTokenResponse> VerifyGeneralToken()
        {
            // Sends Nil and routes to IGameService/VerifyGeneralToken. The route and the
            // descriptor name must stay identical for the server to find the method.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.GeneralTokenResponse>("IGameService/VerifyGeneralToken", global::MessagePack.Nil.Default, VerifyGeneralTokenDelegate);
        }
        /// <summary>
        /// Request type is Nil and reply type is NewBundleResponse, the same pairing as
        /// VerifyNewBundle and RefreshNewBundles.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitNewBundles(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.NewBundleResponse>(__context, InitNewBundlesMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.NewBundleResponse> InitNewBundles()
        {
            // No arguments are passed. Only the route and delegate set this call apart from the
            // other parameterless NewBundleResponse calls.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.NewBundleResponse>("IGameService/InitNewBundles", global::MessagePack.Nil.Default, InitNewBundlesDelegate);
        }
        /// <summary>
        /// Same Nil-to-NewBundleResponse pairing as InitNewBundles, bound to its own descriptor so
        /// that its own method name is sent.
        /// </summary>
        static MagicOnion.Client.ResponseContext _RefreshNewBundles(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.NewBundleResponse>(__context, RefreshNewBundlesMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.NewBundleResponse> RefreshNewBundles()
        {
            // Sends Nil. The caller gets a fresh NewBundleResponse each time it awaits a new call;
            // nothing is cached on the client.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.NewBundleResponse>("IGameService/RefreshNewBundles", global::MessagePack.Nil.Default, RefreshNewBundlesDelegate);
        }
        /// <summary>
        /// Two type arguments: the request is a plain Int32, not wrapped in a tuple, because the
        /// call has only one parameter.
        /// </summary>
        static MagicOnion.Client.ResponseContext _PayNewBundle(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.NewBundleResponse>(__context, PayNewBundleMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.NewBundleResponse> PayNewBundle(System.Int32 bundleIndex)
        {
            // A lone argument is sent as itself, so PayNewBundle(3) encodes just the integer 3.
            // The client does no range check, so any int, including a negative one, reaches the
            // server.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.NewBundleResponse>("IGameService/PayNewBundle", bundleIndex, PayNewBundleDelegate);
        }
        /// <summary>
        /// Decodes into PayTimeLimitBundleResponse. Of all the calls here, only this one uses that
        /// reply type.
        /// </summary>
        static MagicOnion.Client.ResponseContext _VerifyTimeLimitBundle(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.PayTimeLimitBundleResponse>(__context, VerifyTimeLimitBundleMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.PayTimeLimitBundleResponse> VerifyTimeLimitBundle()
        {
            // No parameters, so the request body is Nil.Default.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.PayTimeLimitBundleResponse>("IGameService/VerifyTimeLimitBundle", global::MessagePack.Nil.Default, VerifyTimeLimitBundleDelegate);
        }
        /// <summary>
        /// Nil request with a MonthlyCardResponse reply, the same pairing as VerifyMonthlyCard.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitMonthlyCard(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.MonthlyCardResponse>(__context, InitMonthlyCardMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.MonthlyCardResponse> InitMonthlyCard()
        {
            // Sends Nil and routes to InitMonthlyCard. The reply type is the one shared with the
            // other monthly card calls.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.MonthlyCardResponse>("IGameService/InitMonthlyCard", global::MessagePack.Nil.Default, InitMonthlyCardDelegate);
        }
        /// <summary>
        /// Also decodes into MonthlyCardResponse. The three monthly card calls differ only in the
        /// route and descriptor they use.
        /// </summary>
        static MagicOnion.Client.ResponseContext _GetMonthlyCardReward(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.MonthlyCardResponse>(__context, GetMonthlyCardRewardMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.MonthlyCardResponse> GetMonthlyCardReward()
        {
            // No arguments are passed; the Nil body is required even so.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.MonthlyCardResponse>("IGameService/GetMonthlyCardReward", global::MessagePack.Nil.Default, GetMonthlyCardRewardDelegate);
        }
        /// <summary>
        /// Nil request with a GeneralTokenResponse reply, matching VerifyGeneralToken.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitGeneralToken(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.GeneralTokenResponse>(__context, InitGeneralTokenMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.GeneralTokenResponse> InitGeneralToken()
        {
            // Sends Nil.Default to IGameService/InitGeneralToken.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.GeneralTokenResponse>("IGameService/InitGeneralToken", global::MessagePack.Nil.Default, InitGeneralTokenDelegate);
        }
        /// <summary>
        /// The request type is DynamicArgumentTuple&lt;int, int&gt;, MagicOnion's way of carrying
        /// several parameters as one MessagePack value. It must list the same types in the same
        /// order as the public method below.
        /// </summary>
        static MagicOnion.Client.ResponseContext _GetGeneralTokenReward(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::DefendStar.Shared.GeneralTokenResponse>(__context, GetGeneralTokenRewardMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.GeneralTokenResponse> GetGeneralTokenReward(System.Int32 type, System.Int32 layer)
        {
            // Arguments are packed by position. GetGeneralTokenReward(2, 7) sends the tuple (2, 7)
            // with type first and layer second. Swapping them in the tuple would still compile,
            // since both are Int32, but the server would read them the wrong way round.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::DefendStar.Shared.GeneralTokenResponse>("IGameService/GetGeneralTokenReward", new DynamicArgumentTuple<System.Int32, System.Int32>(type, layer), GetGeneralTokenRewardDelegate);
        }
        /// <summary>
        /// The request tuple is (string, long), in the same order as RequestOrder's parameters, and
        /// the reply is OrderResponse.
        /// </summary>
        static MagicOnion.Client.ResponseContext _RequestOrder(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.String, System.Int64>, global::DefendStar.Shared.OrderResponse>(__context, RequestOrderMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.OrderResponse> RequestOrder(System.String customProduct, System.Int64 limitBundleId)
        {
            // customProduct goes first and limitBundleId second. A null string is placed into the
            // tuple as it is, since the client checks neither value.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.String, System.Int64>, global::DefendStar.Shared.OrderResponse>("IGameService/RequestOrder", new DynamicArgumentTuple<System.String, System.Int64>(customProduct, limitBundleId), RequestOrderDelegate);
        }
        /// <summary>
        /// Nil request with a RechargeResponse reply, the same reply type that ConvertRecharge
        /// uses.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitRecharge(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.RechargeResponse>(__context, InitRechargeMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.RechargeResponse> InitRecharge()
        {
            // Sends Nil to IGameService/InitRecharge.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.RechargeResponse>("IGameService/InitRecharge", global::MessagePack.Nil.Default, InitRechargeDelegate);
        }
        /// <summary>
        /// Single Int32 request with a RechargeResponse reply, so the index is not wrapped in a
        /// tuple.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ConvertRecharge(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.RechargeResponse>(__context, ConvertRechargeMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.RechargeResponse> ConvertRecharge(System.Int32 index)
        {
            // ConvertRecharge(0) sends just the integer 0. No bounds check is made here, so any
            // index goes to the server.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.RechargeResponse>("IGameService/ConvertRecharge", index, ConvertRechargeDelegate);
        }
        /// <summary>
        /// The reply is a bare Int32 array. There is no wrapper type, so the caller gets whatever
        /// array the server returns, whether null or empty.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitRecords(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32[]>(__context, InitRecordsMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32[]> InitRecords()
        {
            // No parameters; sends Nil.Default and decodes the reply as int[].
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Int32[]>("IGameService/InitRecords", global::MessagePack.Nil.Default, InitRecordsDelegate);
        }
        /// <summary>
        /// Nil request with a LibraryResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitPurchaseHistory(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.LibraryResponse>(__context, InitPurchaseHistoryMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.LibraryResponse> InitPurchaseHistory()
        {
            // Sends Nil to IGameService/InitPurchaseHistory.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.LibraryResponse>("IGameService/InitPurchaseHistory", global::MessagePack.Nil.Default, InitPurchaseHistoryDelegate);
        }
        /// <summary>
        /// The request is an Int32 array and the reply is an Int64. The single parameter is the
        /// array itself, so no tuple is involved.
        /// </summary>
        static MagicOnion.Client.ResponseContext _BuyBookLibrary(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32[], System.Int64>(__context, BuyBookLibraryMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int64> BuyBookLibrary(System.Int32[] books)
        {
            // The books array is handed over unwrapped. A null array is passed through as null,
            // since the client does not check it.
            return this.InvokeAsync<global::System.Int32[], global::System.Int64>("IGameService/BuyBookLibrary", books, BuyBookLibraryDelegate);
        }
        /// <summary>
        /// Single Int64 request and LotteryResponse reply. The long id keeps its full 64-bit range
        /// on the wire.
        /// </summary>
        static MagicOnion.Client.ResponseContext _RunLottery(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int64, global::DefendStar.Shared.LotteryResponse>(__context, RunLotteryMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.LotteryResponse> RunLottery(System.Int64 id)
        {
            // RunLottery(5) sends the long value 5 with no wrapping or validation.
            return this.InvokeAsync<global::System.Int64, global::DefendStar.Shared.LotteryResponse>("IGameService/RunLottery", id, RunLotteryDelegate);
        }
        /// <summary>
        /// Nil request with an int[] reply, the same shape as InitRecords.
        /// </summary>
        static MagicOnion.Client.ResponseContext _GetIntegralArray(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32[]>(__context, GetIntegralArrayMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32[]> GetIntegralArray()
        {
            // Sends Nil.Default. The array is decoded as it comes, with no length check.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Int32[]>("IGameService/GetIntegralArray", global::MessagePack.Nil.Default, GetIntegralArrayDelegate);
        }
        /// <summary>
        /// The request is a (int, int) tuple and the reply is a long, so the reply has a wider
        /// range than either argument.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ConvertDiamond(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, System.Int64>(__context, ConvertDiamondMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int64> ConvertDiamond(System.Int32 score, System.Int32 type)
        {
            // ConvertDiamond(500, 1) sends the tuple (500, 1), with score first and type second.
            // Both are Int32, so reordering them would compile and silently swap their meanings.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::System.Int64>("IGameService/ConvertDiamond", new DynamicArgumentTuple<System.Int32, System.Int32>(score, type), ConvertDiamondDelegate);
        }
        /// <summary>
        /// Nil request with an Int32 reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TurntableInit(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32>(__context, TurntableInitMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> TurntableInit()
        {
            // Sends Nil to IGameService/TurntableInit and decodes a single int.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Int32>("IGameService/TurntableInit", global::MessagePack.Nil.Default, TurntableInitDelegate);
        }
        /// <summary>
        /// The request is an Int32 array sent unwrapped, and the reply is BetResponse.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TurntableBet(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32[], global::DefendStar.Shared.BetResponse>(__context, TurntableBetMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.BetResponse> TurntableBet(System.Int32[] betArray)
        {
            // The betArray is passed as the only argument; neither its length nor its contents are
            // checked on the client.
            return this.InvokeAsync<global::System.Int32[], global::DefendStar.Shared.BetResponse>("IGameService/TurntableBet", betArray, TurntableBetDelegate);
        }
        /// <summary>
        /// Single Int32 request with a Boolean reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TurntableResult(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, System.Boolean>(__context, TurntableResultMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Boolean> TurntableResult(System.Int32 score)
        {
            // TurntableResult(100) sends the integer 100, and the awaited result is just true or
            // false.
            return this.InvokeAsync<global::System.Int32, global::System.Boolean>("IGameService/TurntableResult", score, TurntableResultDelegate);
        }
        /// <summary>
        /// Nil request with a Boolean reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _GetGuide(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Boolean>(__context, GetGuideMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Boolean> GetGuide()
        {
            // Sends Nil.Default and routes to IGameService/GetGuide.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Boolean>("IGameService/GetGuide", global::MessagePack.Nil.Default, GetGuideDelegate);
        }
        /// <summary>
        /// String request with a Boolean reply. A single string parameter is sent unwrapped.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ChangeNickname(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.String, System.Boolean>(__context, ChangeNicknameMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Boolean> ChangeNickname(System.String nickname)
        {
            // The nickname string goes over as it is; the client applies no length limit, trimming
            // or null check.
            return this.InvokeAsync<global::System.String, global::System.Boolean>("IGameService/ChangeNickname", nickname, ChangeNicknameDelegate);
        }
        /// <summary>
        /// Nil request with an UpdateResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _Update(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.UpdateResponse>(__context, UpdateMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.UpdateResponse> Update()
        {
            // Sends Nil to IGameService/Update. The route is unrelated to the With methods, which
            // only change call options.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.UpdateResponse>("IGameService/Update", global::MessagePack.Nil.Default, UpdateDelegate);
        }
        /// <summary>
        /// The Async suffix is part of the wire name: the descriptor, the route and this function
        /// all use GetRewardAsync, so the server method must carry the same name.
        /// </summary>
        static MagicOnion.Client.ResponseContext _GetRewardAsync(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.RewardResponse>(__context, GetRewardAsyncMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.RewardResponse> GetRewardAsync()
        {
            // Sends Nil.Default and decodes RewardResponse.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.RewardResponse>("IGameService/GetRewardAsync", global::MessagePack.Nil.Default, GetRewardAsyncDelegate);
        }
        /// <summary>
        /// The request is Int32 and the reply is also Int32, so the two type arguments happen to be
        /// the same.
        /// </summary>
        static MagicOnion.Client.ResponseContext _BossStart(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, System.Int32>(__context, BossStartMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> BossStart(System.Int32 resurrectionType)
        {
            // BossStart(1) sends just the integer 1 and receives one int back.
            return this.InvokeAsync<global::System.Int32, global::System.Int32>("IGameService/BossStart", resurrectionType, BossStartDelegate);
        }
        /// <summary>
        /// Nil request with a ClearResponse reply. This is unrelated to Clone.
        /// </summary>
        static MagicOnion.Client.ResponseContext _Clear(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.ClearResponse>(__context, ClearMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.ClearResponse> Clear()
        {
            // Sends Nil to IGameService/Clear.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.ClearResponse>("IGameService/Clear", global::MessagePack.Nil.Default, ClearDelegate);
        }
        /// <summary>
        /// Boolean request with a BossEndResponse reply, the same reply type that BossEnd uses.
        /// </summary>
        static MagicOnion.Client.ResponseContext _BossEndAgain(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Boolean, global::DefendStar.Shared.BossEndResponse>(__context, BossEndAgainMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.BossEndResponse> BossEndAgain(System.Boolean isSkip)
        {
            // The isSkip flag is sent as a single MessagePack boolean, without a tuple.
            return this.InvokeAsync<global::System.Boolean, global::DefendStar.Shared.BossEndResponse>("IGameService/BossEndAgain", isSkip, BossEndAgainDelegate);
        }
        /// <summary>
        /// Nil request that decodes into the same BossEndResponse as BossEndAgain, though through
        /// its own descriptor.
        /// </summary>
        static MagicOnion.Client.ResponseContext _BossEnd(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.BossEndResponse>(__context, BossEndMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.BossEndResponse> BossEnd()
        {
            // No parameters; sends Nil.Default to IGameService/BossEnd.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.BossEndResponse>("IGameService/BossEnd", global::MessagePack.Nil.Default, BossEndDelegate);
        }
        /// <summary>
        /// Nil request with a WaveResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _WaveEnd(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.WaveResponse>(__context, WaveEndMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.WaveResponse> WaveEnd()
        {
            // Sends Nil to IGameService/WaveEnd.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.WaveResponse>("IGameService/WaveEnd", global::MessagePack.Nil.Default, WaveEndDelegate);
        }
        /// <summary>
        /// The descriptor and route use the name LuMaterEnd exactly as written, while the reply
        /// type is LuMasterResponse. The server method must use the LuMaterEnd spelling for the
        /// call to match.
        /// </summary>
        static MagicOnion.Client.ResponseContext _LuMaterEnd(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.LuMasterResponse>(__context, LuMaterEndMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.LuMasterResponse> LuMaterEnd(System.Int32 waveNum)
        {
            // LuMaterEnd(12) sends the integer 12 as waveNum, unwrapped.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.LuMasterResponse>("IGameService/LuMaterEnd", waveNum, LuMaterEndDelegate);
        }
        /// <summary>
        /// Single Int32 request with a GreenCircleResponse reply, the same request shape as
        /// LuMaterEnd.
        /// </summary>
        static MagicOnion.Client.ResponseContext _GreenCircleEnd(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.GreenCircleResponse>(__context, GreenCircleEndMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.GreenCircleResponse> GreenCircleEnd(System.Int32 waveNum)
        {
            // waveNum is sent as itself, and no range is enforced on the client.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.GreenCircleResponse>("IGameService/GreenCircleEnd", waveNum, GreenCircleEndDelegate);
        }
        /// <summary>
        /// Int32 request with an Int32 reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TakeKuoRong(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, System.Int32>(__context, TakeKuoRongMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> TakeKuoRong(System.Int32 id)
        {
            // TakeKuoRong(8) sends the integer 8 and receives one int.
            return this.InvokeAsync<global::System.Int32, global::System.Int32>("IGameService/TakeKuoRong", id, TakeKuoRongDelegate);
        }
        /// <summary>
        /// The request tuple is (long, int), mirroring TakePowerGrid's parameters id then itemId.
        /// The reply is Int32.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TakePowerGrid(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int64, System.Int32>, System.Int32>(__context, TakePowerGridMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> TakePowerGrid(System.Int64 id, System.Int32 itemId)
        {
            // TakePowerGrid(42, 7) sends (42L, 7). The two elements have different types, so
            // swapping them in the tuple would not compile without a cast.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int64, System.Int32>, global::System.Int32>("IGameService/TakePowerGrid", new DynamicArgumentTuple<System.Int64, System.Int32>(id, itemId), TakePowerGridDelegate);
        }
        /// <summary>
        /// Single Int64 request with an Int32 reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _Variation(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int64, System.Int32>(__context, VariationMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> Variation(System.Int64 id)
        {
            // Variation(42) sends the long 42 unwrapped.
            return this.InvokeAsync<global::System.Int64, global::System.Int32>("IGameService/Variation", id, VariationDelegate);
        }
        /// <summary>
        /// The request tuple is (int, long): itemId first, then id. This is the reverse of
        /// TakePowerGrid's (long, int) order, so the two cannot share a tuple type.
        /// </summary>
        static MagicOnion.Client.ResponseContext _Take66Async(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int64>, global::DefendStar.Shared.Take66Response>(__context, Take66AsyncMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.Take66Response> Take66Async(System.Int32 itemId, System.Int64 id)
        {
            // Take66Async(7, 42) sends (7, 42L). The Async suffix also appears in the route, so
            // the server method must carry the same name.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int64>, global::DefendStar.Shared.Take66Response>("IGameService/Take66Async", new DynamicArgumentTuple<System.Int32, System.Int64>(itemId, id), Take66AsyncDelegate);
        }
        /// <summary>
        /// Int32 request with an Int32 reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TakeTicket(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, System.Int32>(__context, TakeTicketMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> TakeTicket(System.Int32 itemId)
        {
            // TakeTicket(3) sends the integer 3 as itemId.
            return this.InvokeAsync<global::System.Int32, global::System.Int32>("IGameService/TakeTicket", itemId, TakeTicketDelegate);
        }
        /// <summary>
        /// The request tuple is (int, long), the same order as Take66Async, and the reply is
        /// TakeSkillBookResponse.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TakeSkillBook(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int64>, global::DefendStar.Shared.TakeSkillBookResponse>(__context, TakeSkillBookMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.TakeSkillBookResponse> TakeSkillBook(System.Int32 itemId, System.Int64 id)
        {
            // itemId goes first and id second; the tuple mirrors the parameter list exactly.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int64>, global::DefendStar.Shared.TakeSkillBookResponse>("IGameService/TakeSkillBook", new DynamicArgumentTuple<System.Int32, System.Int64>(itemId, id), TakeSkillBookDelegate);
        }
        /// <summary>
        /// Three-element request tuple (int, long, int) with a TakeMedicineResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TakeMedicine(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int64, System.Int32>, global::DefendStar.Shared.TakeMedicineResponse>(__context, TakeMedicineMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.TakeMedicineResponse> TakeMedicine(System.Int32 itemId, System.Int64 id, System.Int32 attrType)
        {
            // TakeMedicine(10, 42, 2) sends (10, 42L, 2), with itemId, id and attrType in that
            // order. The first and third are both Int32, so swapping them would compile and mix up
            // their meanings.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int64, System.Int32>, global::DefendStar.Shared.TakeMedicineResponse>("IGameService/TakeMedicine", new DynamicArgumentTuple<System.Int32, System.Int64, System.Int32>(itemId, id, attrType), TakeMedicineDelegate);
        }
        /// <summary>
        /// Same (int, long, int) request shape as TakeMedicine, but it decodes a WashDanResponse
        /// and is routed as TaskWashDan.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TaskWashDan(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int64, System.Int32>, global::DefendStar.Shared.WashDanResponse>(__context, TaskWashDanMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.WashDanResponse> TaskWashDan(System.Int32 itemId, System.Int64 id, System.Int32 attrType)
        {
            // Packs itemId, id and attrType into one tuple in the order they are declared.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int64, System.Int32>, global::DefendStar.Shared.WashDanResponse>("IGameService/TaskWashDan", new DynamicArgumentTuple<System.Int32, System.Int64, System.Int32>(itemId, id, attrType), TaskWashDanDelegate);
        }
        /// <summary>
        /// Int32 request with a List&lt;TowerEntity&gt; reply. The reply is decoded as a generic
        /// List, not as an array.
        /// </summary>
        static MagicOnion.Client.ResponseContext _GetTypeTrList(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity>>(__context, GetTypeTrListMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity>> GetTypeTrList(System.Int32 type)
        {
            // GetTypeTrList(2) sends the integer 2. Whatever list the server returns, empty or
            // null, is handed back unchanged.
            return this.InvokeAsync<global::System.Int32, global::System.Collections.Generic.List<global::DefendStar.Shared.TowerEntity>>("IGameService/GetTypeTrList", type, GetTypeTrListDelegate);
        }
        /// <summary>
        /// The request tuple is (long, string) and the reply is Int32.
        /// </summary>
        static MagicOnion.Client.ResponseContext _Rename(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int64, System.String>, System.Int32>(__context, RenameMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> Rename(System.Int64 id, System.String newName)
        {
            // id goes first and newName second. A null newName is carried in the tuple without any
            // check.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int64, System.String>, global::System.Int32>("IGameService/Rename", new DynamicArgumentTuple<System.Int64, System.String>(id, newName), RenameDelegate);
        }
        /// <summary>
        /// The request tuple is (long, long) with an Int32 reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ReTr(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int64, System.Int64>, System.Int32>(__context, ReTrMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> ReTr(System.Int64 id, System.Int64 reId)
        {
            // ReTr(1, 2) sends (1L, 2L). Both elements are Int64, so reversing them would still
            // compile while swapping id and reId on the server.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int64, System.Int64>, global::System.Int32>("IGameService/ReTr", new DynamicArgumentTuple<System.Int64, System.Int64>(id, reId), ReTrDelegate);
        }
        /// <summary>
        /// Single Int64 request with a LevelUpResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _LevelUp(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int64, global::DefendStar.Shared.LevelUpResponse>(__context, LevelUpMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.LevelUpResponse> LevelUp(System.Int64 id)
        {
            // LevelUp(42) sends the long 42 unwrapped.
            return this.InvokeAsync<global::System.Int64, global::DefendStar.Shared.LevelUpResponse>("IGameService/LevelUp", id, LevelUpDelegate);
        }
        /// <summary>
        /// Three-element request tuple (long, int, int) with an AddPointResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _AddPoints(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int64, System.Int32, System.Int32>, global::DefendStar.Shared.AddPointResponse>(__context, AddPointsMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.AddPointResponse> AddPoints(System.Int64 id, System.Int32 opCode, System.Int32 opPoints)
        {
            // AddPoints(42, 1, 5) sends (42L, 1, 5), with id, opCode and opPoints in that order.
            // opCode and opPoints share a type, so their positions are easy to mix up without a
            // compile error.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int64, System.Int32, System.Int32>, global::DefendStar.Shared.AddPointResponse>("IGameService/AddPoints", new DynamicArgumentTuple<System.Int64, System.Int32, System.Int32>(id, opCode, opPoints), AddPointsDelegate);
        }
        /// <summary>
        /// String request with a CodeResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _CdKey(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.String, global::DefendStar.Shared.CodeResponse>(__context, CdKeyMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.CodeResponse> CdKey(System.String codeStr)
        {
            // codeStr is sent as it is, with no trimming, casing or null check.
            return this.InvokeAsync<global::System.String, global::DefendStar.Shared.CodeResponse>("IGameService/CdKey", codeStr, CdKeyDelegate);
        }
        /// <summary>
        /// Int32 request with a PangolinResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _PangolinReward(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.PangolinResponse>(__context, PangolinRewardMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.PangolinResponse> PangolinReward(System.Int32 stage)
        {
            // PangolinReward(2) sends the integer 2 as stage.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.PangolinResponse>("IGameService/PangolinReward", stage, PangolinRewardDelegate);
        }
        /// <summary>
        /// Nil request with an InitPangolinResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitPangolin(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.InitPangolinResponse>(__context, InitPangolinMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.InitPangolinResponse> InitPangolin()
        {
            // Sends Nil.Default to IGameService/InitPangolin.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.InitPangolinResponse>("IGameService/InitPangolin", global::MessagePack.Nil.Default, InitPangolinDelegate);
        }
        /// <summary>
        /// Nil request with an Int32 reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _CheckMovieTicket(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32>(__context, CheckMovieTicketMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> CheckMovieTicket()
        {
            // No parameters; the reply is a single int.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Int32>("IGameService/CheckMovieTicket", global::MessagePack.Nil.Default, CheckMovieTicketDelegate);
        }
        /// <summary>
        /// The request tuple is (int, bool) and the reply is PangolinEndResponse.
        /// </summary>
        static MagicOnion.Client.ResponseContext _PangolinEnd(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Boolean>, global::DefendStar.Shared.PangolinEndResponse>(__context, PangolinEndMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.PangolinEndResponse> PangolinEnd(System.Int32 type, System.Boolean isSkip)
        {
            // PangolinEnd(1, true) sends (1, true). The element types differ, so the order is
            // fixed by the compiler as well as by the parameter list.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Boolean>, global::DefendStar.Shared.PangolinEndResponse>("IGameService/PangolinEnd", new DynamicArgumentTuple<System.Int32, System.Boolean>(type, isSkip), PangolinEndDelegate);
        }
        /// <summary>
        /// Nil request with an int[] reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _PangolinTime(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32[]>(__context, PangolinTimeMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32[]> PangolinTime()
        {
            // Sends Nil.Default to IGameService/PangolinTime.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Int32[]>("IGameService/PangolinTime", global::MessagePack.Nil.Default, PangolinTimeDelegate);
        }
        /// <summary>
        /// PangolinGreenCircle, PangolinLuMaster and PangolinLibrary all send one Boolean and
        /// decode an int array. Only their descriptors and routes differ.
        /// </summary>
        static MagicOnion.Client.ResponseContext _PangolinGreenCircle(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Boolean, System.Int32[]>(__context, PangolinGreenCircleMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32[]> PangolinGreenCircle(System.Boolean isSkip)
        {
            // The isSkip flag is sent unwrapped.
            return this.InvokeAsync<global::System.Boolean, global::System.Int32[]>("IGameService/PangolinGreenCircle", isSkip, PangolinGreenCircleDelegate);
        }
        /// <summary>
        /// Same Boolean-to-int[] shape as PangolinGreenCircle, bound to the PangolinLuMaster
        /// descriptor.
        /// </summary>
        static MagicOnion.Client.ResponseContext _PangolinLuMaster(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Boolean, System.Int32[]>(__context, PangolinLuMasterMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32[]> PangolinLuMaster(System.Boolean isSkip)
        {
            // Sends isSkip to IGameService/PangolinLuMaster.
            return this.InvokeAsync<global::System.Boolean, global::System.Int32[]>("IGameService/PangolinLuMaster", isSkip, PangolinLuMasterDelegate);
        }
        /// <summary>
        /// Same Boolean-to-int[] shape again, bound to the PangolinLibrary descriptor.
        /// </summary>
        static MagicOnion.Client.ResponseContext _PangolinLibrary(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Boolean, System.Int32[]>(__context, PangolinLibraryMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32[]> PangolinLibrary(System.Boolean isSkip)
        {
            // Sends isSkip to IGameService/PangolinLibrary.
            return this.InvokeAsync<global::System.Boolean, global::System.Int32[]>("IGameService/PangolinLibrary", isSkip, PangolinLibraryDelegate);
        }
        /// <summary>
        /// Nil request with a long[] reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _RankGold(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int64[]>(__context, RankGoldMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int64[]> RankGold()
        {
            // Sends Nil.Default. The values are Int64, so the caller must not narrow them to int
            // without checking their range.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Int64[]>("IGameService/RankGold", global::MessagePack.Nil.Default, RankGoldDelegate);
        }
        /// <summary>
        /// Nil request with a long[] reply, the same shape as RankGold.
        /// </summary>
        static MagicOnion.Client.ResponseContext _LayerDiamond(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int64[]>(__context, LayerDiamondMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int64[]> LayerDiamond()
        {
            // Sends Nil to IGameService/LayerDiamond.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Int64[]>("IGameService/LayerDiamond", global::MessagePack.Nil.Default, LayerDiamondDelegate);
        }
        /// <summary>
        /// Int32 request with a PageModel reply, the same shape as LayerLeaderBoards.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ArenaLeaderBoards(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.PageModel>(__context, ArenaLeaderBoardsMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.PageModel> ArenaLeaderBoards(System.Int32 page)
        {
            // ArenaLeaderBoards(1) sends the integer 1 as page. The client does not check for zero
            // or negative pages.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.PageModel>("IGameService/ArenaLeaderBoards", page, ArenaLeaderBoardsDelegate);
        }
        /// <summary>
        /// Same Int32-to-PageModel shape as ArenaLeaderBoards, bound to its own descriptor.
        /// </summary>
        static MagicOnion.Client.ResponseContext _LayerLeaderBoards(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.PageModel>(__context, LayerLeaderBoardsMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.PageModel> LayerLeaderBoards(System.Int32 page)
        {
            // Sends page to IGameService/LayerLeaderBoards.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.PageModel>("IGameService/LayerLeaderBoards", page, LayerLeaderBoardsDelegate);
        }
        /// <summary>
        /// Nil request with a List&lt;OpponentsResponse&gt; reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ArenaOpponents(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Collections.Generic.List<global::DefendStar.Shared.OpponentsResponse>>(__context, ArenaOpponentsMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Collections.Generic.List<global::DefendStar.Shared.OpponentsResponse>> ArenaOpponents()
        {
            // No parameters; the list is decoded as it comes from the server.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Collections.Generic.List<global::DefendStar.Shared.OpponentsResponse>>("IGameService/ArenaOpponents", global::MessagePack.Nil.Default, ArenaOpponentsDelegate);
        }
        /// <summary>
        /// The request tuple is (string, bool) and the reply is BattleResponse.
        /// </summary>
        static MagicOnion.Client.ResponseContext _Battle(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.String, System.Boolean>, global::DefendStar.Shared.BattleResponse>(__context, BattleMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.BattleResponse> Battle(System.String evilAccount, System.Boolean isWin)
        {
            // evilAccount goes first and isWin second. A null account string is placed into the
            // tuple unchecked.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.String, System.Boolean>, global::DefendStar.Shared.BattleResponse>("IGameService/Battle", new DynamicArgumentTuple<System.String, System.Boolean>(evilAccount, isWin), BattleDelegate);
        }
        /// <summary>
        /// Int32 request with a TradeData reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _SinglePrice(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.TradeData>(__context, SinglePriceMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.TradeData> SinglePrice(System.Int32 itemId)
        {
            // SinglePrice(7) sends the integer 7 as itemId.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.TradeData>("IGameService/SinglePrice", itemId, SinglePriceDelegate);
        }
        /// <summary>
        /// The request tuple is (int, int) and the reply is PriceModel, the same shape as
        /// TradingBankSell.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TradingBankBuy(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::DefendStar.Shared.PriceModel>(__context, TradingBankBuyMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.PriceModel> TradingBankBuy(System.Int32 itemId, System.Int32 itemNum)
        {
            // TradingBankBuy(7, 3) sends (7, 3), with itemId first and itemNum second. Both are
            // Int32, so swapping them compiles but changes their meaning.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::DefendStar.Shared.PriceModel>("IGameService/TradingBankBuy", new DynamicArgumentTuple<System.Int32, System.Int32>(itemId, itemNum), TradingBankBuyDelegate);
        }
        /// <summary>
        /// Same (int, int) request and PriceModel reply as TradingBankBuy, bound to the
        /// TradingBankSell descriptor.
        /// </summary>
        static MagicOnion.Client.ResponseContext _TradingBankSell(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::DefendStar.Shared.PriceModel>(__context, TradingBankSellMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.PriceModel> TradingBankSell(System.Int32 itemId, System.Int32 itemNum)
        {
            // itemId then itemNum, in the same positions as the buy call. The client does not
            // reject a zero or negative count.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::DefendStar.Shared.PriceModel>("IGameService/TradingBankSell", new DynamicArgumentTuple<System.Int32, System.Int32>(itemId, itemNum), TradingBankSellDelegate);
        }
        /// <summary>
        /// Nil request with an InitCuteNewResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitCuteNew(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.InitCuteNewResponse>(__context, InitCuteNewMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.InitCuteNewResponse> InitCuteNew()
        {
            // Sends Nil.Default to IGameService/InitCuteNew.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.InitCuteNewResponse>("IGameService/InitCuteNew", global::MessagePack.Nil.Default, InitCuteNewDelegate);
        }
        /// <summary>
        /// Int32 request with a CuteNewResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _CuteNewRewards(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.CuteNewResponse>(__context, CuteNewRewardsMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.CuteNewResponse> CuteNewRewards(System.Int32 index)
        {
            // CuteNewRewards(0) sends the integer 0 as index.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.CuteNewResponse>("IGameService/CuteNewRewards", index, CuteNewRewardsDelegate);
        }
        /// <summary>
        /// The request tuple is (int, int) and the reply is ProductResponse.
        /// </summary>
        static MagicOnion.Client.ResponseContext _Product(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::DefendStar.Shared.ProductResponse>(__context, ProductMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.ProductResponse> Product(System.Int32 id, System.Int32 count)
        {
            // Product(5, 2) sends (5, 2), with id first and count second. Both are Int32, so their
            // order is kept only by this line.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.Int32, System.Int32>, global::DefendStar.Shared.ProductResponse>("IGameService/Product", new DynamicArgumentTuple<System.Int32, System.Int32>(id, count), ProductDelegate);
        }
        /// <summary>
        /// The reply type is written as global::DefendStar.Shared.Product[] because this class also
        /// has a method named Product; the full name keeps the compiler from confusing the two.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ProductList(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.Product[]>(__context, ProductListMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.Product[]> ProductList()
        {
            // Sends Nil.Default and decodes an array of Product.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.Product[]>("IGameService/ProductList", global::MessagePack.Nil.Default, ProductListDelegate);
        }
        /// <summary>
        /// Nil request with a Dictionary&lt;int, int&gt; reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _LoadProductLimit(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Collections.Generic.Dictionary<System.Int32, System.Int32>>(__context, LoadProductLimitMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Collections.Generic.Dictionary<System.Int32, System.Int32>> LoadProductLimit()
        {
            // No parameters. The dictionary is decoded as sent, so a key the server leaves out is
            // simply absent.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Collections.Generic.Dictionary<System.Int32, System.Int32>>("IGameService/LoadProductLimit", global::MessagePack.Nil.Default, LoadProductLimitDelegate);
        }
        /// <summary>
        /// Nil request with a GameConfig reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _DefaultConfig(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.GameConfig>(__context, DefaultConfigMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.GameConfig> DefaultConfig()
        {
            // Sends Nil.Default to IGameService/DefaultConfig.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.GameConfig>("IGameService/DefaultConfig", global::MessagePack.Nil.Default, DefaultConfigDelegate);
        }
        /// <summary>
        /// String request with a Boolean reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _GetRedemptionCode(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.String, System.Boolean>(__context, GetRedemptionCodeMethod);
        }

        /// <summary>
        /// 领取兑换码
        /// </summary>
        /// <param name="platform">平台</param>
        /// <returns>领取是否成功</returns>
        public UnaryResult<System.Boolean> GetRedemptionCode(System.String platform)
        {
            // platform is sent as the only argument, unwrapped and unchecked.
            return this.InvokeAsync<global::System.String, global::System.Boolean>("IGameService/GetRedemptionCode", platform, GetRedemptionCodeDelegate);
        }
        /// <summary>
        /// Nil request with an Int32 reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _Freeze(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32>(__context, FreezeMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> Freeze()
        {
            // Sends Nil.Default to IGameService/Freeze and decodes a single int.
            return this.InvokeAsync<global::MessagePack.Nil, global::System.Int32>("IGameService/Freeze", global::MessagePack.Nil.Default, FreezeDelegate);
        }
        /// <summary>
        /// The request tuple is (string, int) and the reply is Int32.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ChatForbidden(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<System.String, System.Int32>, System.Int32>(__context, ChatForbiddenMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<System.Int32> ChatForbidden(System.String evilName, System.Int32 type)
        {
            // evilName goes first and type second. A null name is placed into the tuple without a
            // check.
            return this.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<System.String, System.Int32>, global::System.Int32>("IGameService/ChatForbidden", new DynamicArgumentTuple<System.String, System.Int32>(evilName, type), ChatForbiddenDelegate);
        }
        /// <summary>
        /// Int32 request with an M2CResponse reply. The Async suffix is part of the route name.
        /// </summary>
        static MagicOnion.Client.ResponseContext _M2CAsync(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.M2CResponse>(__context, M2CAsyncMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.M2CResponse> M2CAsync(System.Int32 type)
        {
            // M2CAsync(1) sends the integer 1 as type.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.M2CResponse>("IGameService/M2CAsync", type, M2CAsyncDelegate);
        }
        /// <summary>
        /// Int32 request with a ConvertResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _VoucherConvert(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.ConvertResponse>(__context, VoucherConvertMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.ConvertResponse> VoucherConvert(System.Int32 stage)
        {
            // VoucherConvert(2) sends the integer 2 as stage.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.ConvertResponse>("IGameService/VoucherConvert", stage, VoucherConvertDelegate);
        }
        /// <summary>
        /// Nil request with a BundleResponse[] reply. This is a different type from the
        /// NewBundleResponse used by the earlier bundle calls.
        /// </summary>
        static MagicOnion.Client.ResponseContext _InitBundles(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<global::DefendStar.Shared.BundleResponse[]>(__context, InitBundlesMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.BundleResponse[]> InitBundles()
        {
            // Sends Nil.Default and decodes an array of BundleResponse.
            return this.InvokeAsync<global::MessagePack.Nil, global::DefendStar.Shared.BundleResponse[]>("IGameService/InitBundles", global::MessagePack.Nil.Default, InitBundlesDelegate);
        }
        /// <summary>
        /// Int32 request with an ExchangeResponse reply.
        /// </summary>
        static MagicOnion.Client.ResponseContext _ExchangeBundles(MagicOnion.Client.RequestContext __context)
        {
            return CreateResponseContext<System.Int32, global::DefendStar.Shared.ExchangeResponse>(__context, ExchangeBundlesMethod);
        }

        /// <summary>
        /// Client Method
        /// </summary>
        public UnaryResult<global::DefendStar.Shared.ExchangeResponse> ExchangeBundles(System.Int32 bundleId)
        {
            // ExchangeBundles(4) sends the integer 4 as bundleId, with no check against the
            // bundles that InitBundles returned.
            return this.InvokeAsync<global::System.Int32, global::DefendStar.Shared.ExchangeResponse>("IGameService/ExchangeBundles", bundleId, ExchangeBundlesDelegate);
        }
    }
}
