/*
 * Login reply in MessagePack form with a result code, the player and that player's tower list.
 */
using MessagePack;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    /// <summary>
    /// 登录返回
    /// </summary>
    [MessagePackObject]
    public class LoginResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 玩家
        /// </summary>
        [Key(1)]
        public Player Player { get; set; }

        /// <summary>
        /// 塔列表
        /// </summary>
        [Key(2)]
        public List<TowerEntity> Towers { get; set; }

        public LoginResponse()
        {
            Result = 0;
            Player = null;
            // Result 0, a null player and an empty list mean a reply that is never filled still
            // sends an empty tower list.
            Towers = new List<TowerEntity>();
        }
    }
}
