/*
 * Holds a player's persistent state, stored in MongoDB and written with MessagePack. Player
 * carries identity, rank points, layer and flags, and owns an Account, a PlayerData, a Battle and
 * a PlayerIgnore for state that neither serializer writes. The Set* helpers add a signed delta and
 * then clamp the result into that field's range, so a caller passes a gain as a positive value and
 * a cost as a negative one. Item counts live in PlayerData.ItemDic, where DicHandling drops any
 * entry that a subtraction brings to zero or below. Both Player constructors build every
 * sub-object, so none is null on a newly made player.
 */
using System;
using System.Collections.Generic;
using MessagePack;
using MongoDB.Bson.Serialization.Attributes;

namespace DefendStar.Shared
{
    /// <summary>
    /// MessagePack writes the [Key] members by their index, so a key number must stay fixed once
    /// data has been written in that form; AccountData and IgnoreData are left out of it.
    /// </summary>
    [MessagePackObject]
    public class Player : MongoId
    {
        [Key(0)] public string Username { get; set; }
        [Key(1)] public string Nickname { get; set; }
        [Key(2)] public int RankPoint { get; set; } //玩家商店积分
        [Key(3)] public int Layer { get; set; }
        [Key(4)] public int VipLevel { get; set; }
        /// <summary>
        /// Excluded from MessagePack but not from BSON, so the account, password included, is kept
        /// in the MongoDB document but never written into MessagePack payloads.
        /// </summary>
        [IgnoreMember] public Account AccountData { get; set; }
        [Key(5)] public PlayerData PlayerData { get; set; }
        [Key(6)] public Battle BattleData { get; set; }
        [Key(7)] public bool IsAdmin { get; set; }
        [Key(8)] public bool IsForbiddenChat { get; set; }
        [Key(9)] public string Platform { get; set; } //平台，标记是谁买的微信平台还是官方

        /// <summary>
        /// Ignored by both serializers, so its contents exist only in memory and do not survive a
        /// save and reload.
        /// </summary>
        [IgnoreMember, BsonIgnore] public PlayerIgnore IgnoreData { get; set; }

        /// <summary>
        /// Adds sub, which may be negative for a cost, and floors the result at 0: with 1000
        /// points, SetRankPoint(-1200) leaves 0.
        /// </summary>
        public void SetRankPoint(int sub)
        {
            RankPoint += sub;
            if (RankPoint < 0) RankPoint = 0;
        }

        /// <summary>
        /// Advances Layer by sub (default 1), records a new high in PlayerData.MaxLayer, then caps
        /// Layer at 330; the cap is applied after MaxLayer has been compared, and PlayerData must
        /// be non-null.
        /// </summary>
        public void SetLayer(Player player,int sub = 1)
        {
            Layer += sub;
            if (Layer > PlayerData.MaxLayer) PlayerData.MaxLayer = Layer;
            if (Layer > 330) Layer = 330;
        }

        /// <summary>
        /// Halves Layer with integer division and subtracts 20, never going below 20: 100 becomes
        /// 30, while 61 becomes 10 and is raised to 20. MaxLayer is left unchanged.
        /// </summary>
        public void DeclineLayer()
        {
            Layer = Layer / 2 - 20;
            if (Layer < 20) Layer = 20;
        }

        /// <summary>
        /// Builds a new registration: the password goes into a fresh Account, rank points start at
        /// 1000 and the layer at 1.
        /// </summary>
        public Player(string username, string password, string nickname,string platform)
        {
            Platform = platform;
            Username = username;
            Nickname = nickname;
            RankPoint = 1000;
            Layer = 1;
            VipLevel = 0;
            IsAdmin = false;
            IsForbiddenChat = false;
            AccountData = new Account(password);
            PlayerData = new PlayerData();
            BattleData = new Battle();
            IgnoreData = new PlayerIgnore();
        }

        /// <summary>
        /// Same defaults as the other constructor, but with empty strings for the names, the
        /// platform and the account password.
        /// </summary>
        public Player()
        {
            Platform = string.Empty;
            Username = string.Empty;
            Nickname = string.Empty;
            RankPoint = 1000;
            Layer = 1;
            VipLevel = 0;
            IsAdmin = false;
            IsForbiddenChat = false;
            AccountData = new Account();
            PlayerData = new PlayerData();
            BattleData = new Battle();
            IgnoreData = new PlayerIgnore();
        }
    }

    /// <summary>
    /// Account and ban state; it has no MessagePack attributes and is reached only through
    /// Player.AccountData.
    /// </summary>
    public class Account
    {
        public string Password { get; set; } // 用户密码
        public PlayerStatus PlayerStatus { get; set; } // 账号状态 0.正常 1.黑名单 2.封停 3.永久
        /// <summary>
        /// MongoDB stores the time in UTC, and the Local kind converts it back to local time when
        /// read.
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)] public DateTime RecordTime { get; set; } //记录时间（封停或拉黑的时间）
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)] public DateTime RegisterTime { get; set; } //账号注册时间
        public int RecordFreeze { get; set; } //记录账号封停/拉黑时长（几天/几小时）

        public List<string> IpAddress { get; set; } //记录账号登录的IP数组

        /// <summary>
        /// Both constructors stamp RecordTime and RegisterTime with the current local time and
        /// start with Normal status, no freeze and an empty IP list; they differ only in the
        /// password.
        /// </summary>
        public Account()
        {
            Password = string.Empty;
            PlayerStatus = PlayerStatus.Normal;
            RecordTime = DateTime.Now;
            RegisterTime = DateTime.Now;
            RecordFreeze = 0;
            IpAddress = new List<string>();
        }

        public Account(string password)
        {
            Password = password;
            PlayerStatus = PlayerStatus.Normal;
            RecordTime = DateTime.Now;
            RegisterTime = DateTime.Now;
            RecordFreeze = 0;
            IpAddress = new List<string>();
        }
    }

    /// <summary>
    /// Progress, currency and inventory of a player; each Set* method below takes a signed delta,
    /// not a new value.
    /// </summary>
    [MessagePackObject]
    public class PlayerData
    {
        [Key(0)] public int MaxLayer { get; set; }
        [Key(1)] public int Death { get; set; }
        [Key(2)] public int Rp { get; set; } // 剩余复活次数
        [Key(3)] public int AllCostVoucher { get; set; } //总的消费券数量记录

        [Key(4)] public int Voucher { get; set; }
        [Key(5)] public bool IsNeedGuide { get; set; } //是否需要保存引导id
        [Key(6)] public long Gold { get; set; } //游戏币
        [Key(7)] public long Diamond { get; set; } //钻石
        [Key(8)] public bool IsFirstNineLayers { get; set; } //是否第一次到达前9层
        [Key(9)] public int RiskValue { get; set; } //金币风险控制值
        [Key(10)] public bool IsPullDownLayerDiamond { get; set; } //是否在主界面下滑领取层数钻石
        [Key(11)] public bool IsPullDownRankGold { get; set; } //是否在排行界面下滑领取排行榜金币

        [Key(12), BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime LastRewardTime { get; set; } //最后领取层数奖励时间

        /// <summary>
        /// Written to BSON as an array of key/value pairs, since the driver's default document form
        /// needs string keys and these keys are ints.
        /// </summary>
        [Key(13), BsonDictionaryOptions(MongoDB.Bson.Serialization.Options.DictionaryRepresentation.ArrayOfArrays)]
        public Dictionary<int, int> ItemDic { get; set; }


        [Key(14)] public int TotalScore { get; set; } //玩家总成绩（购买武将时消耗的总成绩）

        [Key(15)] public int Integral { get; set; } //玩家18层以上积分

        [Key(16)] public int XinMoShengFuFen { get; set; } //心魔双胜负数分数
        [Key(17)] public List<int> TrKuMaxNum { get; set; } //神殿麻雀手牌吃碰杠和牌
        [Key(18)] public float LvQuanLeiJiJiaZhi_GaiLv { get; set; } //萌新32层以前福袋使用概略累计值

        /// <summary>
        /// Adds sub with no clamp, so Integral can go negative.
        /// </summary>
        public void SetIntegral(int sub)
        {
            Integral += sub;
        }

        /// <summary>
        /// Adds sub and floors at 0: 30 vouchers minus 50 leaves 0.
        /// </summary>
        public void SetVoucher(int sub)
        {
            Voucher += sub;
            if (Voucher < 0) Voucher = 0;
        }

        /// <summary>
        /// Adds sub and floors at 0, like SetVoucher.
        /// </summary>
        public void SetTotalScore(int sub){
            TotalScore += sub;
            if(TotalScore < 0) TotalScore = 0;
        }
        
        /// <summary>
        /// Adds sub and clamps the total into -99999 to 99999; the constructors start it at -500.
        /// </summary>
        public void SetXinMoShengFuFen(int sub)
        {
            XinMoShengFuFen += sub;
            if(XinMoShengFuFen < -99999)
            {
                XinMoShengFuFen = -99999;
            }
            if(XinMoShengFuFen > 99999)
            {
                XinMoShengFuFen = 99999;
            }
        }

        /// <summary>
        /// Adds the delta with no bounds.
        /// </summary>
        public void SetRiskValue(int riskValue)
        {
            RiskValue += riskValue;
        }

        /// <summary>
        /// Adds gold but floors only at -10000, so a negative balance down to that limit is kept:
        /// 500 minus 20000 leaves -10000.
        /// </summary>
        public void SetGold(long gold)
        {
            Gold += gold;
            if (Gold < -10000) Gold = -10000;
        }

        /// <summary>
        /// Adds diamond and floors at 0.
        /// </summary>
        public void SetDiamond(long diamond)
        {
            Diamond += diamond;
            if (Diamond < 0) Diamond = 0;
        }

        /// <summary>
        /// Adds death and caps at 100; a negative death has no lower bound.
        /// </summary>
        public void SetDeathNum(int death)
        {
            Death += death;
            if (Death > 100) Death = 100;
        }

        /// <summary>
        /// Adds num of itemId, ignoring ids of 0 or less and a zero num. A negative num subtracts,
        /// and the entry is dropped once it reaches 0 or below: with {5: 2}, DicHandling(5, -3)
        /// gives -1 and removes key 5. Subtracting from a missing id adds a negative entry and
        /// removes it at once, so nothing remains; a positive num never removes an entry.
        /// </summary>
        public void DicHandling(int itemId, int num = 1)
        {
            if (itemId <= 0 || num == 0) return;
            if (ItemDic.ContainsKey(itemId))
            {
                ItemDic[itemId] += num;
            }
            else
            {
                ItemDic.Add(itemId, num);
            }

            if (num < 0 && ItemDic.ContainsKey(itemId) && ItemDic[itemId] <= 0)
            {
                ItemDic.Remove(itemId);
            }
        }

        /// <summary>
        /// Sends each pair through the single-item overload, so the same filtering and removal
        /// apply; null or empty input does nothing.
        /// </summary>
        public void DicHandling(Dictionary<int, int> dictionary)
        {
            if (dictionary == null || dictionary.Count <= 0)
            {
                return;
            }

            foreach (var item in dictionary)
            {
                DicHandling(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Returns 0 for an item not held, including one removed after dropping to 0.
        /// </summary>
        public int ItemCount(int itemId)
        {
            if (!ItemDic.ContainsKey(itemId)) return 0;
            return ItemDic[itemId];
        }

        /// <summary>
        /// New-player defaults: 2000 diamonds, 100 total score, -500 for XinMoShengFuFen and four
        /// 1s in TrKuMaxNum.
        /// </summary>
        public PlayerData()
        {
            MaxLayer = 1;
            Death = 0;
            Rp = 0;
            Voucher = 0;
            AllCostVoucher = 0;
            IsNeedGuide = true;
            Gold = 0;
            Diamond = 2000;
            IsFirstNineLayers = false;
            RiskValue = 0;
            IsPullDownLayerDiamond = true;
            IsPullDownRankGold = true;
            ItemDic = new Dictionary<int, int>();
            LastRewardTime = DateTime.Now;
            TotalScore = 100;
            Integral = 0;
            XinMoShengFuFen = -500;
            TrKuMaxNum = new List<int>{1,1,1,1};
        }
        
        /// <summary>
        /// Same defaults as the parameterless constructor except for the starting Voucher.
        /// </summary>
        public PlayerData(int voucher)
        {
            MaxLayer = 1;
            Death = 0;
            Rp = 0;
            Voucher = voucher;
            AllCostVoucher = 0;
            IsNeedGuide = true;
            Gold = 0;
            Diamond = 2000;
            IsFirstNineLayers = false;
            RiskValue = 0;
            IsPullDownLayerDiamond = true;
            IsPullDownRankGold = true;
            ItemDic = new Dictionary<int, int>();
            LastRewardTime = DateTime.Now;
            TotalScore = 100;
            Integral = 0;
            XinMoShengFuFen = -500;
            TrKuMaxNum = new List<int>{1,1,1,1};
        }
    }

    /// <summary>
    /// Its MessagePack keys start at 2, and those numbers must stay as they are for written
    /// payloads to read back.
    /// </summary>
    [MessagePackObject]
    public class Battle
    {
        [Key(2)] public int LuMasterTimes { get; set; } //驯马场次数
        [Key(3)] public int MaxLuMasterTimes { get; set; } //驯马场最大次数
        [Key(4)] public int GreenCircleTimes { get; set; } //绿圈次数
        [Key(5)] public int MaxGreenCircleTimes { get; set; } //绿圈最大次数
        [Key(6)] public int ArenaTimes { get; set; } //竞技场次数
        [Key(7)] public int MaxArenaTimes { get; set; } //竞技场最大次数
        [Key(8)] public bool IsDirectBoss { get; set; } //是否直接到达boss关
        [Key(9)] public int ResurrectionType { get; set; } //复活方式 0:看广告 1:消耗钻石
        [Key(10)] public int TicketLimitTimes { get; set; } //门票累计次数
        /// <summary>
        /// Each counter starts full, equal to its maximum: 3, 2 and 2.
        /// </summary>
        public Battle()
        {
            LuMasterTimes = MaxLuMasterTimes = 3;
            GreenCircleTimes = MaxGreenCircleTimes = 2;
            ArenaTimes = MaxArenaTimes = 2;
            IsDirectBoss = false;
            ResurrectionType = 0;
            TicketLimitTimes = 0;
        }
    }

    /// <summary>
    /// In-memory session state; only TimeQueue is created here, so BossEndReward stays null and the
    /// DateTime members hold DateTime.MinValue until set.
    /// </summary>
    public class PlayerIgnore
    {
        public bool IsGoingBoss { get; set; } //上次退出是boss关还是小怪关
        public DateTime LastBossOverTime { get; set; } //上次boss关结束时间
        public DateTime LastClearTime { get; set; } //上次点击清理按钮时间
        public DateTime LastWaveOverTime { get; set; } //上次小怪波结束时间
        public Queue<float> TimeQueue { get; set; } //秒杀队列
        public BossEndResponse BossEndReward { get; set; } //未领取的boss25层及以上奖励
        public Guid ContextId { get; set; }

        public PlayerIgnore()
        {
            TimeQueue = new Queue<float>();
        }
    }
}
