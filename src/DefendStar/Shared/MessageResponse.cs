/*
 * Defines a MessagePack message record that can carry a tower snapshot, and the TowerCase snapshot
 * class built from a TowerEntity. Both use explicit integer keys, so the key numbers rather than
 * the property order set the wire layout, and changing a key changes the format.
 */
using System;
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public struct MessageResponse
    {
        [Key(0)]
        public string Username { get; set; }
        [Key(1)] 
        public string Nickname { get; set; }
        [Key(2)]
        public int VipLevel { get; set; }
        [Key(3)]
        public string Message { get; set; }
        [Key(4)]
        public int Type { get; set; }
        [Key(5)]
        public TowerCase TowerCase { get; set; }
    }
    
    /// <summary>
    /// A flat copy of a tower's talents, slot count, PeachHeart and Variation, sent inside
    /// MessageResponse.
    /// </summary>
    [MessagePackObject]
    public class TowerCase
    {
        [Key(0)]
        public double HpTalent { get; set; }
        [Key(1)]
        public double MaxHpTalent { get; set; }
        [Key(2)]
        public double AtkTalent { get; set; }
        [Key(3)]
        public double MaxAtkTalent { get; set; }
        [Key(4)]
        public double SpeedTalent { get; set; }
        [Key(5)]
        public double MaxSpeedTalent { get; set; }
        [Key(6)]
        public double RoundTalent { get; set; }
        [Key(7)]
        public double MaxRoundTalent { get; set; }
        [Key(8)]
        public int SlotNum { get; set; }
        [Key(9)]
        public int PeachHeart { get; set; }
        [Key(10)]
        public int Variation { get; set; }
        [Key(11)]
        public int Type { get; set; }

        /// <summary>
        /// Leaves every property at its default, for when the values are set one by one after
        /// creation.
        /// </summary>
        public TowerCase()
        {
        }

        /// <summary>
        /// Copies the current and maximum talents plus SlotNum, PeachHeart and Variation. The
        /// attack-speed talents become Speed and the attack-range talents become Round. Level,
        /// points, skills and ids are not carried, and Type comes from the caller rather than from
        /// the entity.
        /// </summary>
        public TowerCase(TowerEntity towerAttr, int type)
        {
        HpTalent = towerAttr.HpTalent;
        MaxHpTalent = towerAttr.MaxHpTalent;
        AtkTalent = towerAttr.AtkTalent;
        MaxAtkTalent = towerAttr.MaxAtkTalent;
        SpeedTalent = towerAttr.AtkSpTalent;
        MaxSpeedTalent = towerAttr.MaxAtkSpTalent;
        RoundTalent = towerAttr.AtkRgTalent;
        MaxRoundTalent = towerAttr.MaxAtkRgTalent;
        SlotNum = towerAttr.SlotNum;
        PeachHeart = towerAttr.PeachHeart;
        Variation = towerAttr.Variation;
        Type = type;
        }
    }
}
