using MessagePack;
using System;
using System.Collections.Generic;
namespace DefendStar.Shared {
    /// <summary>
    /// 发放凭证工具的返回参数
    /// </summary>
    [MessagePackObject]
    public class GeneralTokenResponse {
        /// <summary>
        /// 错误码
        /// 1 配置表出错
        /// 2 写入数据库出错
        /// 3 不是伸缩时间 !(OnSteps.Contains(DateTime.Now.Day)
        /// 4 请求过于频繁  未到3天
        /// 5 还有集合没有凭证可以领取
        /// 6 充值还没有生效
        /// 7 等级不够
        /// 8 凭证已经取消
        /// </summary>
        [Key(0)]
        public int Result;

        /// <summary>
        /// 是否有效
        /// </summary>
        [Key(1)]
        public bool IsValid;

        /// <summary>
        /// 炸弹的伸缩日 正常显示
        /// </summary>
        [Key(2)]
        public List<int> OnSteps;

        /// <summary>
        /// 炸弹的伸缩日 不显示
        /// </summary>
        [Key(3)]
        public List<int> OffSteps;

        /// <summary>
        /// 开始时间
        /// </summary>
        [Key(4)]
        public DateTime StartTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        [Key(5)]
        public DateTime EndTime;

        /// <summary>
        /// 道具
        /// </summary>
        [Key(6)]
        public Dictionary<int, int> ItemDic;
        /// <summary>
        /// 充值状态
        /// </summary>
        [Key(7)]
        public ChargeState ChargeState;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GeneralTokenResponse() {
            // Result starts at 1, the first error code in the list above, so a successful reply
            // must overwrite it.
            Result = 1;
            IsValid = false;
            OnSteps = new List<int>() { };
            OffSteps = new List<int>() { };
            // Both times take the local clock at construction, so the window is empty until real
            // times are assigned.
            StartTime = DateTime.Now;
            EndTime = DateTime.Now;
            ItemDic = new Dictionary<int, int>();
            ChargeState = ChargeState.NoCharge;
        }



        /// <summary>
        /// 处理方法
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        void DicHandling(int itemId, int num = 1) {
            // This overload is private and only reached through the dictionary overload. It does
            // no filtering: zero and negative counts are summed as given.
            if (ItemDic.ContainsKey(itemId)) {
                ItemDic[itemId] += num;
            }
            else {
                ItemDic.Add(itemId, num);
            }
        }

        /// <summary>
        /// 处理字典
        /// </summary>
        /// <param name="dictionary"></param>
        public void DicHandling(Dictionary<int, int> dictionary) {
            // The argument must not be null, because the loop has no guard for null.
            foreach (var item in dictionary) {
                DicHandling(item.Key, item.Value);
            }
        }


    }
}
