/*
 * Declares the unary operations the game server offers, with each one's parameters and reply type.
 * MagicOnion uses this interface as the contract on both sides: the client class implements it by
 * sending each member as a request routed by interface name and method name, and the server
 * answers under the same names. The parameter list sets the wire shape. A member with no
 * parameters sends Nil, a member with one parameter sends that value as itself, and a member with
 * several packs them in order into a tuple.
 */
using MagicOnion;
using MagicOnion.Client;
using MessagePack;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// Deriving from IService&lt;IGameService&gt; lets MagicOnion build a client for this
    /// interface. It also supplies the With methods for headers, deadline, cancellation, host and
    /// options.
    /// </summary>
    public interface IGameService : IService<IGameService>
    {
        #region Payment方法体

        /// <summary>
        /// Every member returns UnaryResult, so each call is one request with one reply. The type
        /// inside UnaryResult is the type the client decodes the reply into.
        /// </summary>
        UnaryResult<string> VerifyTxn();
        UnaryResult<VerifyRechargeResponse> VerifyRecharge();
        UnaryResult<NewBundleResponse> VerifyNewBundle();
        UnaryResult<MonthlyCardResponse> VerifyMonthlyCard();
        UnaryResult<GeneralTokenResponse> VerifyGeneralToken();
        UnaryResult<NewBundleResponse> InitNewBundles();
        UnaryResult<NewBundleResponse> RefreshNewBundles();
        /// <summary>
        /// Changing a parameter's type, or adding a parameter, changes how the client encodes the
        /// request. Client and server therefore have to be built from the same version of this
        /// interface.
        /// </summary>
        UnaryResult<NewBundleResponse> PayNewBundle(int bundleIndex);
        UnaryResult<PayTimeLimitBundleResponse> VerifyTimeLimitBundle();
        UnaryResult<MonthlyCardResponse> InitMonthlyCard();
        UnaryResult<MonthlyCardResponse> GetMonthlyCardReward();
        UnaryResult<GeneralTokenResponse> InitGeneralToken();
        /// <summary>
        /// Parameter order matters on the wire. The two ints travel as a positional tuple, so
        /// reordering them here but not on the server would silently swap their meanings.
        /// </summary>
        UnaryResult<GeneralTokenResponse> GetGeneralTokenReward(int type, int layer);
        UnaryResult<OrderResponse> RequestOrder(string customProduct, long limitBundleId);
        UnaryResult<RechargeResponse> InitRecharge();
        UnaryResult<RechargeResponse> ConvertRecharge(int index);
        UnaryResult<int[]> InitRecords();
        UnaryResult<LibraryResponse> InitPurchaseHistory();
        /// <summary>
        /// A single array parameter is sent as the array itself, not wrapped in a tuple.
        /// </summary>
        UnaryResult<long> BuyBookLibrary(int[] books);
        UnaryResult<LotteryResponse> RunLottery(long id);
        UnaryResult<int[]> GetIntegralArray();
        UnaryResult<long> ConvertDiamond(int score, int type);

        UnaryResult<int> TurntableInit();
        UnaryResult<BetResponse> TurntableBet(int[] betArray);
        UnaryResult<bool> TurntableResult(int score);

        // 需要主动 Await （Fire and Forget の禁止）
        UnaryResult<bool> GetGuide();
        UnaryResult<bool> ChangeNickname(string nickname);
        UnaryResult<UpdateResponse> Update();
        /// <summary>
        /// 深渊奖励领取
        /// </summary>
        UnaryResult<RewardResponse> GetRewardAsync();
        UnaryResult<int> BossStart(int resurrectionType);
        UnaryResult<ClearResponse> Clear();
        UnaryResult<BossEndResponse> BossEndAgain(bool isSkip);
        UnaryResult<BossEndResponse> BossEnd();
        UnaryResult<WaveResponse> WaveEnd();
        /// <summary>
        /// 随机卢色之境
        /// </summary>
        UnaryResult<LuMasterResponse> LuMaterEnd(int waveNum);
        /// <summary>
        /// 随机碧绿之脉
        /// </summary>
        UnaryResult<GreenCircleResponse> GreenCircleEnd(int waveNum);

        #endregion
        #region Game     方法体

        /// <summary>
        /// 强化功能
        /// </summary>
        UnaryResult<int> TakeKuoRong(int id);

        /// <summary>
        /// 三阶塔卡组强化
        /// </summary>
        UnaryResult<int> TakePowerGrid(long id,int itemId);

        /// <summary>
        /// 取得凋零
        /// </summary>
        UnaryResult<int> Variation(long id);

        /// <summary>
        /// 使用电解铀
        /// </summary>
        UnaryResult<Take66Response> Take66Async(int itemId, long id);

        /// <summary>
        ///  使用通行证
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        UnaryResult<int> TakeTicket(int itemId);

        /// <summary>
        /// 使用塔技能书
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        UnaryResult<TakeSkillBookResponse> TakeSkillBook(int itemId, long id);

        /// <summary>
        /// TakeMedicine and TaskWashDan take the same (int, long, int) parameters but reply with
        /// different types.
        /// </summary>
        UnaryResult<TakeMedicineResponse> TakeMedicine(int itemId,long id,int attrType);

        UnaryResult<WashDanResponse> TaskWashDan(int itemId,long id, int attrType);

        /// <summary>
        /// Replies with a generic List rather than an array, so the client has to decode it into
        /// exactly List&lt;TowerEntity&gt;.
        /// </summary>
        UnaryResult<List<TowerEntity>> GetTypeTrList(int type);
        UnaryResult<int> Rename(long id,string newName);
        UnaryResult<int> ReTr(long id,long reId);
        /// <summary>
        /// 升级核心
        /// </summary>
        UnaryResult<LevelUpResponse> LevelUp(long id);

        /// <summary>
        /// 三阶塔洗点
        /// </summary>
        UnaryResult<AddPointResponse> AddPoints(long id,int opCode,int opPoints);

        /// <summary>
        /// 兑换码
        /// </summary>
        UnaryResult<CodeResponse> CdKey(string codeStr);

        /// <summary>
        /// 鳞节台-服务器
        /// </summary>
        UnaryResult<PangolinResponse> PangolinReward(int stage);
        UnaryResult<InitPangolinResponse> InitPangolin();

        /// <summary>
        /// 获取影卷数量
        /// </summary>
        UnaryResult<int> CheckMovieTicket();

        /// <summary>
        /// 鳞节台挑战结束
        /// </summary>
        UnaryResult<PangolinEndResponse> PangolinEnd(int type, bool isSkip);
        /// <summary>
        /// This member and the three Pangolin members below reply with plain int arrays, with no
        /// wrapper type.
        /// </summary>
        UnaryResult<int[]> PangolinTime();
        UnaryResult<int[]> PangolinGreenCircle(bool isSkip);
        UnaryResult<int[]> PangolinLuMaster(bool isSkip);

        UnaryResult<int[]> PangolinLibrary(bool isSkip);

        #region Rank

        /// <summary>
        /// 金币排行榜
        /// </summary>
        UnaryResult<long[]> RankGold();
        /// <summary>
        /// 钻石排行榜
        /// </summary>
        UnaryResult<long[]> LayerDiamond();
        /// <summary>
        /// 分页查看排行榜
        /// </summary>
        UnaryResult<PageModel> ArenaLeaderBoards(int page);
        UnaryResult<PageModel> LayerLeaderBoards(int page);

        #endregion
        #region 对战版

        /// <summary>
        ///  获取对手数据
        /// </summary>
        UnaryResult<List<OpponentsResponse>> ArenaOpponents();

        /// <summary>
        /// 向服务器发送战斗结果
        /// </summary>
        UnaryResult<BattleResponse> Battle(string evilAccount, bool isWin);

        #endregion
        #region 交易所

        /// <summary>
        /// 获取单个物品的价格信息
        /// </summary>
        UnaryResult<TradeData> SinglePrice(int itemId);

        /// <summary>
        /// 购买物品
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="itemNum"></param>
        /// <returns></returns>
        UnaryResult<PriceModel> TradingBankBuy(int itemId, int itemNum);

        /// <summary>
        /// 出售物品
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="itemNum"></param>
        /// <returns></returns>
        UnaryResult<PriceModel> TradingBankSell(int itemId, int itemNum);
        #endregion

        #endregion
        #region 可爱的召唤物服务器

        UnaryResult<InitCuteNewResponse> InitCuteNew();
        UnaryResult<CuteNewResponse> CuteNewRewards(int index);

        #endregion
        #region 商品系统
        /// <summary>
        /// 确认购买商品
        /// </summary>
        UnaryResult<ProductResponse> Product(int id, int count);
        /// <summary>
        /// 获取商品列表
        /// </summary>
        UnaryResult<Product[]> ProductList();
        /// <summary>
        /// Replies with a dictionary from int to int. The contract gives no default for keys that
        /// are missing.
        /// </summary>
        UnaryResult<Dictionary<int, int>> LoadProductLimit();

        #endregion
        #region 开局消息
        UnaryResult<GameConfig> DefaultConfig();
        /// <summary>
        /// 领取兑换码
        /// </summary>
        /// <param name="platform">平台</param>
        /// <returns>领取是否成功</returns>
        UnaryResult<bool> GetRedemptionCode(string platform);
        #endregion
        /// <summary>
        /// Freeze sits outside every region. Regions only fold code in the editor and have no
        /// effect on the contract.
        /// </summary>
        UnaryResult<int> Freeze();


        #region 聊天
        /// <summary>
        /// 聊天禁言
        /// </summary>
        UnaryResult<int> ChatForbidden(string evilName,int type);
        #endregion

        #region M2C
        UnaryResult<M2CResponse> M2CAsync(int type);
        #endregion
        #region 购物车服务器
        /// <summary>
        /// 购物车酪元兑换
        /// </summary>
        UnaryResult<ConvertResponse> VoucherConvert(int stage);
        #endregion
        #region 新版礼包服务器
        /// <summary>
        /// InitBundles replies with an array of BundleResponse, while the earlier bundle calls
        /// reply with a single NewBundleResponse; these are separate types.
        /// </summary>
        UnaryResult<BundleResponse[]> InitBundles();
        UnaryResult<ExchangeResponse> ExchangeBundles(int bundleId);
        #endregion
    }
}
