/*
 * Player record stored in MongoDB and sent with MessagePack. It holds the account name, nickname,
 * rank points, current layer, VIP level, flags and platform, plus nested player, battle and tower
 * data. SetRankPoint and SetLayer change rank points and layer and clamp them. LevelArray reads
 * the first four towers, so it needs TowersData filled, as the four-argument constructor does.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using MessagePack;

namespace DefendStar.Shared
{
    /// <summary>
    /// AccountData and IgnoreData are IgnoreMember and never reach MessagePack; IgnoreData is also
    /// BsonIgnore, so it is not stored, and each constructor creates it fresh.
    /// </summary>
    [MessagePackObject]
    public class PlayerOld : MongoId
    {
        /// <summary>
        /// "账号"
        /// </summary>
        [Key(0)]
        public string Username { get; set; }

        /// <summary>
        /// 角色   
        /// </summary>
        [Key(1)]
        public string Nickname { get; set; }


        /// <summary>
        /// 玩家的奖杯数
        /// </summary>
        [Key(2)]
        public int RankPoint { get; set; }

        /// <summary>
        /// 层数
        /// </summary>
        [Key(3)]
        public int Layer { get; set; }

        /// <summary>
        /// 会员等级
        /// </summary>
        [Key(4)]
        public int VipLevel { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        [IgnoreMember]
        public Account AccountData { get; set; }

        /// <summary>
        /// 关于玩家的数据
        /// </summary>
        [Key(5)]
        public PlayerData PlayerData { get; set; }

        /// <summary>
        /// 战斗模块
        /// </summary>
        [Key(6)]
        public Battle BattleData { get; set; }

        /// <summary>
        /// 塔的属性
        /// </summary>
        [Key(7)]
        public List<TowerAttr> TowersData { get; set; }

        /// <summary>
        ///  是否是管理员
        /// </summary>
        [Key(8)]
        public bool IsAdmin { get; set; }

        /// <summary>
        /// 禁止聊天
        /// </summary>
        [Key(9)]
        public bool IsForbiddenChat { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        [Key(10)]
        public string Platform { get; set; }

        /// <summary>
        /// 玩家的忽略属性
        /// </summary>
        [IgnoreMember]
        [BsonIgnore]
        public PlayerIgnore IgnoreData { get; set; }

        /// <summary>
        /// 四座塔的等级
        /// </summary>
        /// <returns></returns>
        public int[] LevelArray()
        {
            // Needs at least four entries in TowersData; with fewer the list indexer throws, and
            // any entry past the fourth is ignored.
            return new int[4] { TowersData[0].Level, TowersData[1].Level, TowersData[2].Level, TowersData[3].Level };
        }


        /// <summary>
        /// 设置排名积分
        /// </summary>
        /// <param name="sub"></param>
        public void SetRankPoint(int sub)
        {
                RankPoint += sub;

                // Floors at zero: 20 points plus -50 gives 0, not -30.
                if (RankPoint < 0) RankPoint = 0;
        }

        /// <summary>
        /// 设置层数
        /// </summary>
        /// <param name="sub"></param>
        public void SetLayer(int sub = 1)
        {
            Layer += sub;
            // MaxLayer is raised before the cap below: at Layer 348 with sub 5, a lower MaxLayer
            // becomes 353 while Layer is cut to 350. Negative sub has no floor.
            if (Layer > PlayerData.MaxLayer)//玩家扫荡的层数超过最大就换成最大
            {
                PlayerData.MaxLayer = Layer;
            }
            //设置主线的上限
            if (Layer > 350)
            {
                Layer = 350;
            }
        }



        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="nickname"></param>
        /// <param name="platform"></param>
        public PlayerOld(string username, string password, string nickname, string platform)
        {
            Platform = platform;
            Username = username;
            Nickname = nickname;
            // New players start at 1000 rank points and layer 1.
            RankPoint = 1000;
            Layer = 1;
            VipLevel = 0;
            IsAdmin = false;
            IsForbiddenChat = false;
            // The password goes only into AccountData, which this class keeps out of MessagePack.
            AccountData = new Account(password);
            // A SteamGame platform gets PlayerData built with 100; any other platform gets the
            // parameterless PlayerData.
            PlayerData = platform == "SteamGame" ? new PlayerData(100) : new PlayerData();
            BattleData = new Battle();
            TowersData = new List<TowerAttr>();
            IgnoreData = new PlayerIgnore();
            // Exactly four default towers, matching the four indices LevelArray reads.
            for (int i = 0; i < 4; i++)
            {
                TowersData.Add(new TowerAttr());
            }

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PlayerOld()
        {
            // Unlike the other constructor, TowersData starts empty here, and AccountData is built
            // without a password.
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
            TowersData = new List<TowerAttr>();
            IgnoreData = new PlayerIgnore();
        }
    }
}
