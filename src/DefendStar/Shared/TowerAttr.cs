/*
 * Models a tower's growth: a level, a pool of unassigned Points and four stat allotments (Hp, Atk,
 * Speed, Round), four talents that climb toward their maximums, skills and wash counters. LevelUp,
 * AddPoints and the Wash* methods move points between the pool and the stats, and most return a
 * small int array of the affected values in a fixed order. The Wash* methods choose how many
 * points to refund by item id, and SetWashTime counts uses per group of ids; ids outside the
 * listed cases change nothing. The constructor starts a tower at level 1 with one free point and
 * every talent at 1.0 of a 1.5 maximum.
 */
using MessagePack;
using System.Collections.Generic;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class TowerAttr
    {
        [Key(1)] public int Level { get; set; }
        [Key(2)] public int Points { get; set; }
        [Key(3)] public int HpPoints { get; set; }
        [Key(4)] public int AtkPoints { get; set; }
        [Key(5)] public int SpeedPoints { get; set; }
        [Key(6)] public int RoundPoints { get; set; }
        [Key(7)] public int Hp { get; set; }
        [Key(8)] public double HpTalent { get; set; }
        [Key(9)] public double MaxHpTalent { get; set; }
        [Key(10)] public double AtkTalent { get; set; }
        [Key(11)] public double MaxAtkTalent { get; set; }
        [Key(12)] public double SpeedTalent { get; set; }
        [Key(13)] public double MaxSpeedTalent { get; set; }
        [Key(14)] public double RoundTalent { get; set; }
        [Key(15)] public double MaxRoundTalent { get; set; }
        [Key(16)] public int SlotNum { get; set; }
        [Key(17)] public int PeachHeart { get; set; }
        [Key(18)] public int Variation { get; set; }
        [Key(19)] public List<int> SkillList { get; set; }
        [Key(20)] public double Growth { get; set; }
        [Key(21)] public int[] WashTime { get; set; }

        /// <summary>
        /// Takes the caller's array itself, not a copy, so the increment is also seen through
        /// oldWashArray; it needs at least three elements. Ids 500001/500006, 500002/500007 and
        /// 500003/500008 raise slots 0, 1 and 2; 500004, 500005 and any other id leave the counts
        /// as they are.
        /// </summary>
        public void SetWashTime(int itemId, int[] oldWashArray)
        {
            this.WashTime = oldWashArray;
            switch (itemId)
            {
                case 500001:
                case 500006:
                    this.WashTime[0] += 1;
                    break;
                case 500002:
                case 500007:
                    this.WashTime[1] += 1;
                    break;
                case 500003:
                case 500008:
                    this.WashTime[2] += 1;
                    break;
                case 500004:
                case 500005:
                    break;
            }
        }

        /// <summary>
        /// Linear search of SkillList, which must not be null.
        /// </summary>
        public bool IsHasSkillId(int skillId) {
            return SkillList.Contains(skillId);
        }

        /// <summary>
        /// Order is the pool first, then Hp, Atk, Speed and Round; AddPoints returns the same
        /// layout.
        /// </summary>
        public int[] PointsArray() {
            return new int[]{ Points, HpPoints, AtkPoints, SpeedPoints, RoundPoints };
        }

        /// <summary>
        /// Takes points from the pool before looking at type, so the pool shrinks for any type
        /// while only types 1 to 4 (Hp, Atk, Speed, Round) receive them; the caller must make sure
        /// the pool holds enough. Example: Points 5 with AddPoints(2, 3) leaves Points 2 and adds 3
        /// to AtkPoints.
        /// </summary>
        public int[] AddPoints(int type, int points) {
            Points -= points;
            switch (type) {
                case 1:
                    HpPoints += points;
                    break;
                case 2:
                    AtkPoints += points;
                    break;
                case 3:
                    SpeedPoints += points;
                    break;
                case 4:
                    RoundPoints += points;
                    break;
            }
            return new int[]{ Points, HpPoints, AtkPoints, SpeedPoints, RoundPoints };
        }

        /// <summary>
        /// Each level adds 4 free points and 1 to each of the four stats, 8 points in all.
        /// </summary>
        public void LevelUp() {
            Level++;
            Points += 4;
            HpPoints += 1;
            AtkPoints += 1;
            SpeedPoints += 1;
            RoundPoints += 1;
        }

        /// <summary>
        /// Same order as PointsArray, with Level in front.
        /// </summary>
        public int[] ToLevelUpArray() {
            return new int[]{ Level, Points, HpPoints, AtkPoints, SpeedPoints, RoundPoints };
        }

        /// <summary>
        /// Closes the given fraction of the gap to MaxHpTalent: from 1.0 with a maximum of 1.5, an
        /// addition of 0.2 gives 1.0 + 0.5 × 0.2 = 1.1. An addition of 1 or more reaches or passes
        /// the maximum and is clamped to it; a negative addition lowers the talent with no floor.
        /// </summary>
        public double AddHpTalent(float addition) {
            HpTalent += (MaxHpTalent - HpTalent) * addition;
            if (HpTalent >= MaxHpTalent) {
                HpTalent = MaxHpTalent;
            }
            return HpTalent;
        }

        /// <summary>
        /// Same gap-closing rule as AddHpTalent, applied to attack.
        /// </summary>
        public double AddAtkTalent(float addition) {
            AtkTalent += (MaxAtkTalent - AtkTalent) * addition;
            if (AtkTalent >= MaxAtkTalent) {
                AtkTalent = MaxAtkTalent;
            }
            return AtkTalent;
        }

        /// <summary>
        /// Same gap-closing rule as AddHpTalent, applied to speed.
        /// </summary>
        public double AddSpeedTalent(float addition) {
            SpeedTalent += (MaxSpeedTalent - SpeedTalent) * addition;
            if (SpeedTalent >= MaxSpeedTalent) {
                SpeedTalent = MaxSpeedTalent;
            }
            return SpeedTalent;
        }

        /// <summary>
        /// Same gap-closing rule as AddHpTalent, applied to round.
        /// </summary>
        public double AddRoundTalent(float addition) {
            RoundTalent += (MaxRoundTalent - RoundTalent) * addition;
            if (RoundTalent >= MaxRoundTalent) {
                RoundTalent = MaxRoundTalent;
            }
            return RoundTalent;
        }

        /// <summary>
        /// Refunds Hp points to the pool by item id: 500051/500056 move one point, 500052/500057
        /// move up to 50 and 500053/500058 move all of them; other ids change nothing. The sum of
        /// pool and HpPoints stays the same, and the result is {Points, HpPoints}.
        /// </summary>
        public int[] WashHpPoints(int itemId) {
            switch (itemId) {
                case 500051:
                case 500056:
                    // Post-decrement keeps the old value in os, so a point is refunded only if one
                    // was there: at 0, HpPoints drops to -1, is reset to 0, and the pool gains
                    // nothing.
                    int os = HpPoints--;
                    if (HpPoints < 0) {
                        HpPoints = 0;
                    }
                    Points += os > 0 ? 1 : 0;
                    break;
                case 500052:
                case 500057:
                    // With 80 Hp points, 50 move to the pool and 30 remain; with 30, all 30 move
                    // and HpPoints becomes 0.
                    if (HpPoints - 50 >= 0) {
                        Points += 50;
                        HpPoints -= 50;
                    } else {
                        Points += HpPoints;
                        HpPoints = 0;
                    }
                    break;
                case 500053:
                case 500058:
                    Points += HpPoints;
                    HpPoints = 0;
                    break;
            }
            return new int[]{ Points, HpPoints };
        }

        /// <summary>
        /// Same three refund tiers and ids as WashHpPoints, applied to AtkPoints; returns {Points,
        /// AtkPoints}.
        /// </summary>
        public int[] WashAtkPoints(int itemId) {
            switch (itemId)
            {
                case 500051:
                case 500056:
                    int aos = AtkPoints--;
                    if (AtkPoints < 0) {
                        AtkPoints = 0;
                    }
                    Points += aos > 0 ? 1 : 0;
                    break;
                case 500052:
                case 500057:
                    if (AtkPoints - 50 >= 0) {
                        Points += 50;
                        AtkPoints -= 50;
                    } else {
                        Points += AtkPoints;
                        AtkPoints = 0;
                    }
                    break;
                case 500053:
                case 500058:
                    Points += AtkPoints;
                    AtkPoints = 0;
                    break;
            }
            return new int[]{ Points, AtkPoints };
        }

        /// <summary>
        /// Same three refund tiers and ids as WashHpPoints, applied to SpeedPoints; returns
        /// {Points, SpeedPoints}.
        /// </summary>
        public int[] WashSpeedPoints(int itemId) {
            switch (itemId)
            {
                case 500051:
                case 500056:
                    int ss = SpeedPoints--;
                    if (SpeedPoints < 0) {
                        SpeedPoints = 0;
                    }
                    Points += ss > 0 ? 1:0;
                    break;
                case 500052:
                case 500057:
                    if (SpeedPoints - 50 >= 0) {
                        Points += 50;
                        SpeedPoints -= 50;
                    } else {
                        Points += SpeedPoints;
                        SpeedPoints = 0;
                    }
                    break;
                case 500053:
                case 500058:
                    Points += SpeedPoints;
                    SpeedPoints = 0;
                    break;
            }
            return new int[]{ Points, SpeedPoints };
        }

        /// <summary>
        /// Same three refund tiers and ids as WashHpPoints, applied to RoundPoints; returns
        /// {Points, RoundPoints}.
        /// </summary>
        public int[] WashRoundPoints(int itemId) {
            switch (itemId)
            {
                case 500051:
                case 500056:
                    int rs = RoundPoints--;
                    if (RoundPoints < 0) {
                        RoundPoints = 0;
                    }
                    Points += rs > 0 ? 1:0;
                    break;
                case 500052:
                case 500057:
                    if (RoundPoints - 50 >= 0) {
                        Points += 50;
                        RoundPoints -= 50;
                    } else {
                        Points += RoundPoints;
                        RoundPoints = 0;
                    }
                    break;
                case 500053:
                case 500058:
                    Points += RoundPoints;
                    RoundPoints = 0;
                    break;
            }
            return new int[]{ Points, RoundPoints };
        }

        /// <summary>
        /// Also starts with 999 Hp, 3 slots, 3 PeachHeart, growth 0.75 and WashTime {0, 0, 0}, the
        /// three-slot layout SetWashTime indexes.
        /// </summary>
        public TowerAttr() {
            Level = 1;
            Points = 1;
            HpPoints = 0;
            AtkPoints = 0;
            SpeedPoints = 0;
            RoundPoints = 0;
            Hp = 999;
            HpTalent = 1.0;
            MaxHpTalent = 1.5;
            AtkTalent = 1.0;
            MaxAtkTalent = 1.5;
            SpeedTalent = 1.0;
            MaxSpeedTalent = 1.5;
            RoundTalent = 1.0;
            MaxRoundTalent = 1.5;
            SlotNum = 3;
            PeachHeart = 3;
            Variation = 0;
            SkillList = new List<int>();
            Growth = 0.75;
            WashTime = new int[]{0,0,0};
        }
    }
}
