/*
 * Holds one player-owned tower as both a MongoDB document and a MessagePack message: its level,
 * unspent and allocated points, current and maximum talents, and skills. Points move between the
 * unspent pool and four stat pools. LevelUp adds to both, AddPoints moves points from the pool
 * into one stat, and the Wash methods move allocated points back. The talent methods move a
 * current talent toward its maximum, and LevelUpSpend prices the next level from a quality score.
 * Most mutators return an int array snapshot of the values they touched, for the caller to send
 * back.
 */
using System;
using System.Collections.Generic;
using MessagePack;
using MongoDB.Bson.Serialization.Attributes;

namespace DefendStar.Shared
{
    [MessagePackObject]
    public class TowerEntity
    {
        [BsonId]
        [BsonElement]
        [BsonDefaultValue(0L)]
        [BsonIgnoreIfDefault]
        [Key(0)]
        public long Id { get; set; }
        [Key(1)]
        public string Username { get; set; }
        [Key(2)]
        public TowerType TowerType { get; set; }
        [Key(3)]
        public bool IsEquip { get; set; }
        [Key(4)]
        public int Level { get; set; }
        [Key(5)]
        public int Points { get; set; }
        [Key(6)]
        public int HpPoints { get; set; }
        [Key(7)]
        public int AtkPoints { get; set; }
        [Key(8)]
        public int AtkSpPoints { get; set; }
        [Key(9)]
        public int AtkRgPoints { get; set; }
        [Key(10)]
        public int Hp { get; set; }
        [Key(11)]
        public double HpTalent { get; set; }
        [Key(12)]
        public double MaxHpTalent { get; set; }
        [Key(13)]
        public double AtkTalent { get; set; }
        [Key(14)]
        public double MaxAtkTalent { get; set; }
        [Key(15)]
        public double AtkSpTalent { get; set; }
        [Key(16)]
        public double MaxAtkSpTalent { get; set; }
        [Key(17)]
        public double AtkRgTalent { get; set; }
        [Key(18)]
        public double MaxAtkRgTalent { get; set; }
        [Key(19)]
        public int SlotNum { get; set; }
        [Key(20)]
        public int PeachHeart { get; set; }
        [Key(21)]
        public int Variation { get; set; }
        [Key(22)]
        public List<int> SkillList { get; set; }
        [Key(23)]
        public double Growth { get; set; }
        [Key(24)]
        public int[] WashTime { get; set; }
        [Key(25)]
        public string Name { get; set; }

        /// <summary>
        /// Adopts oldWashArray itself as WashTime, so the caller's array sees the increment. It
        /// then adds one to slot 0, 1 or 2 according to which pair of wash item ids was given; any
        /// other id changes nothing. The array needs at least three elements.
        /// </summary>
        public void SetWashTime(int itemId,int[] oldWashArray)
        {
            this.WashTime = oldWashArray;
            switch (itemId)
            {
                case (int)ItemIdEnum.WashPoint1:
                case (int)ItemIdEnum.WashPointBd1:
                    this.WashTime[0]++;
                    break;
                case (int)ItemIdEnum.WashPoint2:
                case (int)ItemIdEnum.WashPointBd2:
                    this.WashTime[1]++;
                    break;
                case (int)ItemIdEnum.WashPoint3:
                case (int)ItemIdEnum.WashPointBd3:
                    this.WashTime[2]++;
                    break;
            }
        }

        /// <summary>
        /// A linear search of SkillList.
        /// </summary>
        public bool IsHasSkillId(int skillId)
        {
            return this.SkillList.Contains(skillId);
        }

        /// <summary>
        /// The order is unspent, hp, attack, attack speed, attack range, and callers read the
        /// values by position.
        /// </summary>
        public int[] PointsArray()
        {
            return new[]
            {
                Points, HpPoints, AtkPoints, AtkSpPoints, AtkRgPoints
            };
        }

        /// <summary>
        /// Type 1 to 4 credits hp, attack, attack speed or attack range. The amount is deducted
        /// from Points before the switch, whatever the type. The result uses PointsArray's order.
        /// </summary>
        public int[] AddPoints(int type, int points)
        {
            Points -= points;
            switch (type)
            {
                case 1:
                    HpPoints += points;
                    break;
                case 2:
                    AtkPoints += points;
                    break;
                case 3:
                    AtkSpPoints += points;
                    break;
                case 4:
                    AtkRgPoints += points;
                    break;
            }
            return new[]
            {
                Points, HpPoints, AtkPoints, AtkSpPoints, AtkRgPoints
            };
        }
        
        /// <summary>
        /// Each call gains one level, 4 times beiShu unspent points and beiShu in each stat. For
        /// example, beiShu 2 raises Points by 8 and each stat by 2.
        /// </summary>
        public void LevelUp(int beiShu)
        {
            Level += 1;
            Points += 4*beiShu;
            HpPoints += 1*beiShu;
            AtkPoints += 1*beiShu;
            AtkSpPoints += 1*beiShu;
            AtkRgPoints += 1*beiShu;
        }

        /// <summary>
        /// The same order as PointsArray, with Level in front.
        /// </summary>
        public int[] ToLevelUpArray()
        {
            return new[]
            {
                Level, Points, HpPoints, AtkPoints, AtkSpPoints, AtkRgPoints
            };
        }

        /// <summary>
        /// Closes the given fraction of the gap to the maximum, then clamps. For example, HpTalent
        /// 1.0 with a maximum of 1.5 and addition 0.2 gives 1.0 + 0.5 × 0.2 = 1.1. An addition of 1
        /// or more lands exactly on the maximum.
        /// </summary>
        public double AddHpTalent(float addition)
        {
            HpTalent += (MaxHpTalent - HpTalent) * addition;
            if (HpTalent >= MaxHpTalent) HpTalent = MaxHpTalent;
            return HpTalent;
        }

        /// <summary>
        /// The same gap-closing rule and clamp as AddHpTalent, applied to the attack talent.
        /// </summary>
        public double AddAtkTalent(float addition)
        {
            AtkTalent += (MaxAtkTalent - AtkTalent) * addition;
            if (AtkTalent >= MaxAtkTalent) AtkTalent = MaxAtkTalent;
            return AtkTalent;
        }
        
        /// <summary>
        /// The same rule, applied to the attack-speed talent.
        /// </summary>
        public double AddSpeedTalent(float addition)
        {
            AtkSpTalent += (MaxAtkSpTalent - AtkSpTalent) * addition;
            if (AtkSpTalent >= MaxAtkSpTalent) AtkSpTalent = MaxAtkSpTalent;
            return AtkSpTalent;
        }
        
        /// <summary>
        /// The same rule, applied to the attack-range talent.
        /// </summary>
        public double AddRoundTalent(float addition)
        {
            AtkRgTalent += (MaxAtkRgTalent - AtkRgTalent) * addition;
            if (AtkRgTalent >= MaxAtkRgTalent) AtkRgTalent = MaxAtkRgTalent;
            return AtkRgTalent;
        }

        /// <summary>
        /// Returns allocated hp points to the unspent pool according to the wash item's tier: the
        /// first pair of ids moves one point, the second up to 50, and the third all of them. Any
        /// other id changes nothing. The result is {Points, HpPoints}.
        /// </summary>
        public int[] WashHpPoints(int itemId)
        {
            switch (itemId)
            {
                case (int)ItemIdEnum.WashPointDu1:
                case (int)ItemIdEnum.WashPointDuBd1:
                {
                    // a keeps the value from before the decrement, so a point is refunded only if
                    // one was allocated, and the stat is floored at zero. For example, HpPoints 0
                    // stays 0 and Points is unchanged.
                    int a = HpPoints--;
                    if (HpPoints < 0)
                    {
                        HpPoints = 0;
                    }
                    Points += a > 0 ? 1 : 0;
                    break;
                }
                case (int)ItemIdEnum.WashPointDu2:
                case (int)ItemIdEnum.WashPointDu2Bd:
                    // Moves 50 points when at least 50 are allocated, and otherwise whatever
                    // remains. For example, HpPoints 30 gives Points +30 and leaves HpPoints at 0.
                    if (HpPoints - 50 >= 0)
                    {
                        Points += 50;
                        HpPoints -= 50;
                    }
                    else
                    {
                        Points += HpPoints;
                        HpPoints = 0;
                    }

                    break;
                case (int)ItemIdEnum.WashPointDu3:
                case (int)ItemIdEnum.WashPointDu3Bd:
                    // Refunds every allocated point at once.
                    Points += HpPoints;
                    HpPoints = 0;
                    break;
            }

            return new[] {Points, HpPoints};
        }

        /// <summary>
        /// The same three tiers as WashHpPoints, applied to attack points; the result is {Points,
        /// AtkPoints}.
        /// </summary>
        public int[] WashAtkPoints(int itemId)
        {
            switch (itemId)
            {
                case (int)ItemIdEnum.WashPointDu1:
                case (int)ItemIdEnum.WashPointDuBd1:
                {
                    int a = AtkPoints--;
                    if (AtkPoints < 0)
                    {
                        AtkPoints = 0;
                    }
                    Points += a > 0 ? 1 : 0;
                    break;
                }
                case (int)ItemIdEnum.WashPointDu2:
                case (int)ItemIdEnum.WashPointDu2Bd:
                    if (AtkPoints - 50 >= 0)
                    {
                        Points += 50;
                        AtkPoints -= 50;
                    }
                    else
                    {
                        Points += AtkPoints;
                        AtkPoints = 0;
                    }

                    break;
                case (int)ItemIdEnum.WashPointDu3:
                case (int)ItemIdEnum.WashPointDu3Bd:
                    Points += AtkPoints;
                    AtkPoints = 0;
                    break;
            }

            return new[] {Points, AtkPoints};
        }

        /// <summary>
        /// The same three tiers, applied to attack-speed points; the result is {Points,
        /// AtkSpPoints}.
        /// </summary>
        public int[] WashSpeedPoints(int itemId)
        {
            switch (itemId)
            {
                case (int)ItemIdEnum.WashPointDu1:
                case (int)ItemIdEnum.WashPointDuBd1:
                {
                    int a = AtkSpPoints--;
                    if (AtkSpPoints < 0)
                    {
                        AtkSpPoints = 0;
                    }
                    Points += a > 0 ? 1 : 0;
                    break;
                }
                case (int)ItemIdEnum.WashPointDu2:
                case (int)ItemIdEnum.WashPointDu2Bd:
                    if (AtkSpPoints - 50 >= 0)
                    {
                        Points += 50;
                        AtkSpPoints -= 50;
                    }
                    else
                    {
                        Points += AtkSpPoints;
                        AtkSpPoints = 0;
                    }

                    break;
                case (int)ItemIdEnum.WashPointDu3:
                case (int)ItemIdEnum.WashPointDu3Bd:
                    Points += AtkSpPoints;
                    AtkSpPoints = 0;
                    break;
            }

            return new[] {Points, AtkSpPoints};
        }

        /// <summary>
        /// The same three tiers, applied to attack-range points; the result is {Points,
        /// AtkRgPoints}.
        /// </summary>
        public int[] WashRoundPoints(int itemId)
        {
            switch (itemId)
            {
                case (int)ItemIdEnum.WashPointDu1:
                case (int)ItemIdEnum.WashPointDuBd1:
                {
                    int a = AtkRgPoints--;
                    if (AtkRgPoints < 0)
                    {
                        AtkRgPoints = 0;
                    }
                    Points += a > 0 ? 1 : 0;
                    break;
                }
                case (int)ItemIdEnum.WashPointDu2:
                case (int)ItemIdEnum.WashPointDu2Bd:
                    if (AtkRgPoints - 50 >= 0)
                    {
                        Points += 50;
                        AtkRgPoints -= 50;
                    }
                    else
                    {
                        Points += AtkRgPoints;
                        AtkRgPoints = 0;
                    }

                    break;
                case (int)ItemIdEnum.WashPointDu3:
                case (int)ItemIdEnum.WashPointDu3Bd:
                    Points += AtkRgPoints;
                    AtkRgPoints = 0;
                    break;
            }

            return new[] {Points, AtkRgPoints};
        }

        /// <summary>
        /// Prices the next level without changing the tower. It first sorts the tower into type 1
        /// to 4 by a quality score, then applies that type's formula in Level.
        /// </summary>
        public long LevelUpSpend()
        {
            #region 成长值判断

            // The sum of the four talent maxima, which is 6.0 with the constructor defaults.
            var allSkillMaxTalent = MaxHpTalent + MaxAtkTalent + MaxAtkSpTalent + MaxAtkRgTalent;
            int type;
            // Each LevelUp(1) adds 8 to the pools and 1 to Level, so this value stays the same
            // under plain levelling; a fresh tower gives 1.
            var point = HpPoints + AtkPoints + AtkSpPoints + AtkRgPoints + Points - Level * 8 + 8;
            float peachHeartModulus = 1;
            // PeachHeart 1 to 5 maps to 0.8, 0.9, 1.0, 1.1 and 1.2; any other value keeps 1.
            if (PeachHeart == 1)
            {
                peachHeartModulus = 0.8f;
            }

            if (PeachHeart == 2)
            {
                peachHeartModulus = 0.9f;
            }

            if (PeachHeart == 3)
            {
                peachHeartModulus = 1f;
            }

            if (PeachHeart == 4)
            {
                peachHeartModulus = 1.1f;
            }

            if (PeachHeart == 5)
            {
                peachHeartModulus = 1.2f;
            }

            // The slot count cubed; for example, 3 slots score 27.
            var score = SlotNum * SlotNum * SlotNum;
            // For a tower from the parameterless constructor: (6.0 × 30 + 27 × 2 + 1 × 2) × 0.75 ×
            // 1 / 1000 = 236 × 0.75 / 1000 = 0.177.
            var compare = ((allSkillMaxTalent * 30 + score * 2 + point * 2) * Growth * peachHeartModulus) / 1000;
            // Above 5.5 gives type 4, below 0.2 type 2, and anything else type 3, so the default
            // tower's 0.177 would be type 2.
            if (compare > 5.5)
            {
                type = 4;
            }
            else if (compare < 0.2)
            {
                type = 2;
            }
            else
            {
                type = 3;
            }

            // Overrides the score: hp and range maxima both exactly 1.5, as both constructors set
            // them, force type 1.
            if (MaxAtkRgTalent == 1.5 && MaxHpTalent == 1.5)
            {
                type = 1;
            }

            #endregion

            long spend = Convert.ToInt64(Math.Pow(this.Level, 4)) / 3 + 10 * this.Level;
            //弱塔判断
            if (type == 1)
            {
                // Type 1 costs Level² + 10, which is 11 at level 1.
                spend = this.Level * this.Level + 10;
            }
            //普通判断
            else if (type == 2)
            {
                // Type 2 costs Level + 1.
                spend = this.Level + 1;
            }
            else if (type == 3)
            {
                // compare² is truncated to int before it multiplies, so a compare below 1 gives a
                // factor of 0 and a cost of just 10 × Level. For example, Level 10 and compare 2.5
                // give 10000 / 3 = 3333 (integer division), × 6 = 19998, + 100 = 20098.
                spend = Convert.ToInt64(Math.Pow(this.Level, 4)) / 3 * ((int)Math.Pow(compare, 2)) + 10 * this.Level;
            }
            //神技判断
            else if (type == 4)
            {
                // Type 4 costs Level⁵ / 8 + 10000 × Level; for example, Level 10 gives 12500 +
                // 100000 = 112500.
                spend = Convert.ToInt64(Math.Pow(this.Level, 5)) / 8 + 10000 * this.Level;
            }

            return spend;
        }

        /// <summary>
        /// Gives a starter tower at level 1 with one unspent point, every talent at 1.0 of a 1.5
        /// maximum, three slots, PeachHeart 3 and Growth 0.75.
        /// </summary>
        public TowerEntity()
        {
            Id = 0;
            Username = string.Empty;
            TowerType = TowerType.None;
            IsEquip = false;
            Level = 1;
            Points = 1;
            HpPoints = 0;
            AtkPoints = 0;
            AtkSpPoints = 0;
            AtkRgPoints = 0;
            Hp = 999;
            HpTalent = 1.0;
            MaxHpTalent = 1.5;
            AtkTalent = 1.0;
            MaxAtkTalent = 1.5;
            AtkSpTalent = 1.0;
            MaxAtkSpTalent = 1.5;
            AtkRgTalent = 1.0;
            MaxAtkRgTalent = 1.5;
            SlotNum = 3;
            PeachHeart = 3;
            Variation = 0;
            SkillList = new List<int>();
            Growth = 0.75f;
            WashTime = new int[3];
            Name = "初始塔";
        }

        /// <summary>
        /// Apart from the identity fields passed in, this differs from the parameterless
        /// constructor only in SlotNum 1 and PeachHeart 2.
        /// </summary>
        public TowerEntity(long id, string username, TowerType towerType, bool isEquip)
        {
            Id = id;
            Username = username;
            TowerType = towerType;
            IsEquip = isEquip;
            Level = 1;
            Points = 1;
            HpPoints = 0;
            AtkPoints = 0;
            AtkSpPoints = 0;
            AtkRgPoints = 0;
            Hp = 999;
            HpTalent = 1.0;
            MaxHpTalent = 1.5;
            AtkTalent = 1.0;
            MaxAtkTalent = 1.5;
            AtkSpTalent = 1.0;
            MaxAtkSpTalent = 1.5;
            AtkRgTalent = 1.0;
            MaxAtkRgTalent = 1.5;
            SlotNum = 1;
            PeachHeart = 2;
            Variation = 0;
            SkillList = new List<int>();
            Growth = 0.75f;
            WashTime = new int[3];
            Name = "初始塔";
        }

        /// <summary>
        /// Copies every field from data. SkillList and WashTime are built as new collections, so
        /// later changes to data do not reach this tower. data.SkillList must not be null, and
        /// data.WashTime needs at least three elements, of which only the first three are kept.
        /// </summary>
        public void UpdateData(TowerEntity data)
        {
            Id = data.Id;
            Username = data.Username;
            TowerType = data.TowerType;
            IsEquip = data.IsEquip;
            Level = data.Level;
            Points = data.Points;
            HpPoints = data.HpPoints;
            AtkPoints = data.AtkPoints;
            AtkSpPoints = data.AtkSpPoints;
            AtkRgPoints = data.AtkRgPoints;
            Hp = data.Hp;
            HpTalent = data.HpTalent;
            MaxHpTalent = data.MaxHpTalent;
            AtkTalent = data.AtkTalent;
            MaxAtkTalent = data.MaxAtkTalent;
            AtkSpTalent = data.AtkSpTalent;
            MaxAtkSpTalent = data.MaxAtkSpTalent;
            AtkRgTalent = data.AtkRgTalent;
            MaxAtkRgTalent = data.MaxAtkRgTalent;
            SlotNum = data.SlotNum;
            PeachHeart = data.PeachHeart;
            Variation = data.Variation;

            SkillList = new List<int>();
            foreach (var s in data.SkillList)
            {
                SkillList.Add(s);
            }

            Growth = data.Growth;
            WashTime = new[] {data.WashTime[0], data.WashTime[1], data.WashTime[2]};
            Name = data.Name;
        }
    }
}
