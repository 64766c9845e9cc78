/*
 * Describes a recharge order as a MessagePack reply: the amount, the product id, name and
 * description, a count, pass-through extra info, and the role id and nickname. The two
 * constructors differ only in where the product and role fields come from. Both start Result at 1,
 * which the field comment counts as success, and both fix Count at 1.
 */
using MessagePack;

namespace DefendStar.Shared
{
    /// <summary>
    /// 订单信息
    /// </summary>
    [MessagePackObject]
    public class OrderResponse
    {
        /// <summary>
        /// 结果  大于0是成功 
        /// </summary>
        [Key(0)]
        public int Result { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        [Key(1)]
        public int Amount { get; set; }

        /// <summary>
        /// 充值项目编号
        /// </summary>
        [Key(2)]
        public string ProductId { get; set; }

        /// <summary>
        /// 充值项目名称
        /// </summary>
        [Key(3)]
        public string ProductName { get; set; }

        /// <summary>
        /// 充值项目数量
        /// </summary>
        [Key(4)]
        public int Count { get; set; }

        /// <summary>
        /// 充值项目描述
        /// </summary>
        [Key(5)]
        public string ProductDesc { get; set; }

        /// <summary>
        /// 透传信息
        /// </summary>
        [Key(6)]
        public string ExtraInfo { get; set; }

        /// <summary>
        /// 角色编号
        /// </summary>
        [Key(7)]
        public string RoleId { get; set; }

        /// <summary>
        /// 角色昵称
        /// </summary>
        [Key(8)]
        public string RoleName { get; set; }
        /// <summary>
        /// Every string starts empty rather than null, so a default order serializes with empty
        /// text fields.
        /// </summary>
        public OrderResponse()
        {
            Result = 1;
            Amount = 0;
            ProductId = string.Empty;
            ProductName = string.Empty;
            Count = 1;
            ProductDesc = string.Empty;
            ExtraInfo = string.Empty;
            RoleId = string.Empty;
            RoleName = string.Empty;
        }
        /// <summary>
        /// Product and role details come from the caller, but the count never does: Count stays 1
        /// whatever the amount. Strings are stored exactly as passed, null included.
        /// </summary>
        public OrderResponse(int amount, string productId, string productName, string productDesc, string extraInfo, string roleId, string roleName)
        {
            Result = 1;
            Amount = amount;
            ProductId = productId;
            ProductName = productName;
            Count = 1;
            ProductDesc = productDesc;
            ExtraInfo = extraInfo;
            RoleId = roleId;
            RoleName = roleName;
        }
    }


}
