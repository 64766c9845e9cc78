/*
 * Collects static helpers for a Unity game: random draws, tiered skill and damage coefficients,
 * number and time formatting, string parsing, transform searches, and placement of units on the XZ
 * plane. Most random helpers go through GetR, which draws from UnityEngine.Random in whole steps
 * with the upper bound excluded, and GetR兵种, GetR盾弓法, GetYFbyBl and the circle helpers build on
 * it, so changing GetR's bounds changes them all. The only shared state is the static TimeDic,
 * which GetTimeDicByKey and RemoveTimeDicByKey use as a string-keyed table of timer start times in
 * Time.time. The position finders share the private DistanceV3 record and PotsDistance to score
 * free grid cells around one or more targets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using System.Linq;
using DG.Tweening;
using System.Text.RegularExpressions;
using LitJson;

namespace ZendaNix
{
    /// <summary>
    /// Declared static so it can hold the extension methods Str2Int, Str2IntList, Str2Dob and
    /// GetMinID(List&lt;float&gt;) next to the plain helpers.
    /// </summary>
    static public class Utils
    {
        #region 字典计时器
        /// <summary>
        /// 计时器 传参字典Key值，剩余计时时间  作用为用调用次数控制计时器周期的内容
        /// 统一由一个相同的keyName字典Key名传入
        /// 【里面如果用的Time插件需要时停】
        /// cstring传参:“时间”，“时间+1”，“反击” “倒计时” “剩余时间百分比” “强制True”   “是否存在key”    “删除key”
        /// 默认为时间
        /// </summary>
        public static Dictionary<string, float> TimeDic = new Dictionary<string, float>();
        /// <summary>
        /// Deletes a timer entry from TimeDic, so the next GetTimeDicByKey call with that key
        /// starts a new countdown. It returns true only when the key existed. A null key makes
        /// ContainsKey throw ArgumentNullException, which the catch turns into false.
        /// </summary>
        public static bool RemoveTimeDicByKey(string keyName)
        {
            try
            {
                if (TimeDic.ContainsKey(keyName))
                {
                    TimeDic.Remove(keyName);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion

        #region 正则
        /// <summary>
        /// 账号正则
        /// 正则表达式：5-16个字母数字组成，且字母开头
        /// </summary>

        static public bool IsMatchID(string userID)
        {
            // Accepts a letter followed by 4 to 15 letters, digits or underscores, so the total
            // length is 5 to 16: "a1234" passes, while "1abcd" and "abcd" fail. A new Regex is
            // built on every call.
            Regex noticeStrPass = new Regex(@"^[a-zA-Z][a-zA-Z0-9_]{4,15}$");
            return noticeStrPass.IsMatch(userID);
        }
        /// <summary>
        /// 密码匹配正则6-18位，字母开头
        /// </summary>
        static public bool IsMatchPwd(string password)
        {
            // A leading letter plus 5 to 17 word characters gives 6 to 18 characters in total. In
            // .NET, \w also matches the underscore and non-ASCII letters and digits, so such
            // characters are accepted after the first position.
            Regex noticeStrPwd = new Regex(@"^[a-zA-Z]\w{5,17}$");
            return noticeStrPwd.IsMatch(password);
        }
        /// <summary>
        /// 昵称正则
        /// 长度1-16
        /// </summary>
        static public bool IsMatchName(string userName)
        {
            // Only the trimmed length is checked, 1 to 16 characters, so any characters are
            // allowed. An all-whitespace name trims to empty and fails, and a null name throws
            // NullReferenceException at Trim.
            string Name = userName.Trim();
            if (Name.Length > 16)
                return false;

            if (Name.Length < 1)
                return false;

            return true;
        }
        #endregion
        /// <summary>
        /// 2021-05-09 新修改我觉得更好的随机值
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        static public int GetR(int min, int max)
        {
            // The swap lets callers pass the bounds in either order. Random.Range with int
            // arguments excludes the upper bound, so GetR(2, 5) and GetR(5, 2) both return 2, 3 or
            // 4, and GetR(4, 4) returns 4. Many helpers below depend on this exclusive upper
            // bound.
            if (min > max)
            {
                int a = min;
                min = max;
                max = a;
            }
            return Random.Range(min, max);
        }
        static public int Get正负1()
        {
            // GetYFbyBl(0.5f) passes for draws from 0 to 0.5 inclusive, which is 5001 of the 10000
            // possible steps, so -1 comes out marginally more often than 1.
            if (GetYFbyBl(0.5f))
                return -1;
            return 1;
        }
        #region 随机4个数字  尽量总和靠近100  或者等于100
        /// <summary>
        /// Splits 100 into four non-negative parts that sum to exactly 100. Nine values in 0..99
        /// are drawn and sorted, the three smallest act as cut points, and the parts are the gaps
        /// between 0, those cuts and 100.
        /// </summary>
        static public int[] BreakOneHundredToList()
        {
            int[] ls_100 = new int[9];
            // The seed is the millisecond component of the clock, 0 to 999, so two calls that fall
            // on the same millisecond value return the same split.
            System.Random ss = new System.Random(DateTime.Now.Millisecond);
            for (int i = 0; i < 9; i++)
            {
                ls_100[i] = ss.Next(100);
            }

            // Sorting makes the cut points ascending, which keeps every gap non-negative.
            Array.Sort(ls_100);

            int[] ls_Back = new int[4];

            // Example: sorted cuts 12, 40 and 77 give 12, 40-12=28, 77-40=37 and 100-77=23, which
            // sum to 100. Index 3 reads ls_100[2], the third cut; the remaining six draws only
            // affect which values end up smallest.
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    ls_Back[i] = ls_100[i];
                    continue;
                }
                if (i == 3)
                {
                    ls_Back[i] = 100 - ls_100[i - 1];
                    continue;
                }
                ls_Back[i] = ls_100[i] - ls_100[i - 1];
            }
            return ls_Back;
        }
        /// <summary>
        /// Draws four values in 0..99, then nudges them toward a total of 100 for up to 200 passes
        /// of four steps. A total under 50 doubles the current element, a total over 200 halves it,
        /// and otherwise the element is decremented or incremented by one. The total is recomputed
        /// before each element's step, and the array is returned as soon as a step sees exactly
        /// 100.
        /// </summary>
        static public int[] 随机4个数字()
        {
            int[] ls_随机四个数 = new int[] {
             GetR(0, 100),GetR(0, 100),GetR(0, 100),GetR(0, 100) };


            for (int ab = 0; ab < 200; ab++)
            {
                for (int i = 0; i < 4; i++)
                {
                    int s = ls_随机四个数[0] + ls_随机四个数[1] + ls_随机四个数[2] + ls_随机四个数[3];
                    // Example: 10, 20, 5, 10 totals 45, so element 0 doubles to 20. The total is
                    // then 55, so element 1 steps up to 21, and single steps continue until the
                    // sum reaches 100.
                    if (s < 50)
                    {
                        ls_随机四个数[i] = ls_随机四个数[i] * 2;
                        continue;
                    }
                    else if (s > 200)
                    {
                        ls_随机四个数[i] = ls_随机四个数[i] / 2;
                        continue;
                    }
                    else if (s > 100 && ls_随机四个数[i] > 0)
                    {
                        ls_随机四个数[i]--;
                        continue;
                    }
                    else if (s < 100 && ls_随机四个数[i] >= 0)
                    {
                        ls_随机四个数[i]++;
                        continue;
                    }
                    else if (s == 100)
                    {
                        // Reaching this line means the sum is exactly 100. If all 800 steps pass
                        // without that, the log line below fires and the last values are returned
                        // as they stand.
                        return ls_随机四个数;
                    }

                }
            }
            Debug.Log("异常_____随机4个数字");
            return ls_随机四个数;
        }
        /// <summary>
        /// Builds four parts that always sum to exactly 100. The first part is 0..99, each later
        /// part is drawn below what remains, and any shortfall is added to one randomly chosen
        /// element.
        /// </summary>
        static public int[] 随机4个数字_2()
        {

            int[] ls_随机四个数 = new int[] {
                GetR(0, 100)
            ,0,0,0 };

            for (int i = 1; i < 4; i++)
            {
                // The remainder is at least 1 here because every earlier draw is strictly below
                // what was left. GetR(0, sum) therefore yields 0..sum-1 and never pushes the total
                // past 100.
                int sum = 100 - ls_随机四个数.Sum();
                ls_随机四个数[i] = GetR(0, sum);
            }

            int sss = ls_随机四个数.Sum();
            if(sss < 100)
            {
                int as12 = 100 - sss;
                // Example: 40 first, then 25 of the remaining 60, then 10 of 35, then 3 of 25,
                // which totals 78. The missing 22 goes to the index 0..3 chosen by GetR(0, 4).
                ls_随机四个数[GetR(0, 4)] += as12;
            }


            Debug.Log("ls_随机四个数 之和 = " + ls_随机四个数.Sum());
            return ls_随机四个数;
        }
        /// <summary>
        /// Performs a random walk toward a total of 100. Starting from zeros, each of up to 999
        /// rounds adds 0..99 to a random element while the sum is under 100, or subtracts 0..99
        /// while it is over, so elements can go negative. It returns with a log line as soon as the
        /// sum is exactly 100, or after the last round with whatever sum it reached.
        /// </summary>
        static public int[] 随机4个数字_3()
        {

            int[] ls_随机四个数 = new int[] {
              0 ,0,0,0 };

            for (int i = 0; i < 999; i++)
            {

                if(ls_随机四个数.Sum() > 100)
                {
                    ls_随机四个数[GetR(0, 4)] -= GetR(0, 100);
                }
                else if (ls_随机四个数.Sum() < 100)
                {
                    ls_随机四个数[GetR(0, 4)] += GetR(0, 100);
                }
                else
                {
                    Debug.Log("i = " + i);
                    Debug.Log("ls_随机四个数 之和 = " + ls_随机四个数.Sum()

                    + "  ls_随机四个数[0]=" + ls_随机四个数[0]
                    + "  ls_随机四个数[1]=" + ls_随机四个数[1]
                    + "  ls_随机四个数[2]=" + ls_随机四个数[2]
                    + "  ls_随机四个数[3]=" + ls_随机四个数[3]);
                    return ls_随机四个数;
                }

            }

            Debug.Log("ls_随机四个数 之和 = " + ls_随机四个数.Sum()


                    + "  ls_随机四个数[0]=" + ls_随机四个数[0]
                    + "  ls_随机四个数[1]=" + ls_随机四个数[1]
                    + "  ls_随机四个数[2]=" + ls_随机四个数[2]
                    + "  ls_随机四个数[3]=" + ls_随机四个数[3]);
            return ls_随机四个数;
        }
        #endregion
        /// <summary>
        /// 兵种掉落概率float
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        static public int GetR兵种(int min, int max)
        {
            if (min > max)
            {
                int a = min;
                min = max;
                max = a;
            }
            if (max >= 3)
            {
                // bl is one of 0, 0.0001 … 0.9999, so bl >= 0.9f covers 1000 of the 10000 steps
                // and bl >= 0.75f covers another 1500.
                float bl = GetR(0f, 1f);
                if (bl >= 0.9f)
                {
                    return 2;
                }
                else if (bl >= 0.75f)
                {
                    return 1;
                }
                else
                    return 0;
            }
            else if (max >= 2)
            {
                float bl = GetR(0f, 1f);
                if (bl >= 0.9f)
                {
                    return 1;
                }
                else
                    return 0;
            }
            else
                return Random.Range(min, max);
        }
        /// <summary>
        /// 盾弓法掉落概率  近似于数列
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        static public int GetR盾弓法(int min, int max)
        {
            if (min > max)
            {
                int a = min;
                min = max;
                max = a;
            }
            if (max >= 4)
            {
                float bl = GetR(0f, 1f);
                if (bl >= 0.8f)
                {
                    // GetR excludes its upper bound, so GetR(6, 9) yields 6, 7 or 8, and GetR(1,
                    // 5) below yields 1 to 4.
                    return GetR(6, 9);
                }
                else if (bl >= 0.6f)
                {
                    return 5;
                }
                else if (bl >= 0.4f)
                {
                    return GetR(1, 5);
                }
                else
                    return 0;
            }
            else if (max >= 3)
            {
                float bl = GetR(0f, 1f);
                if (bl >= 0.8f)
                {
                    return 5;
                }
                else if (bl >= 0.5f)
                {
                    return GetR(1, 5);
                }
                else
                    return 0;
            }
            else if (max >= 2)
            {
                float bl = GetR(0f, 1f);
                if (bl >= 0.7f)
                {
                    return GetR(1, 5);
                }
                else
                    return 0;
            }
            else
                return 0;
        }
        /// <summary>
        /// Each call uses a new System.Random seeded from a new Guid's hash. The bounds are scaled
        /// by 1000 and truncated, and the upper one is excluded, so the defaults give 0.000 to
        /// 0.999 in steps of 0.001. Next throws ArgumentOutOfRangeException when the scaled min
        /// exceeds the scaled max.
        /// </summary>
        static public float GetRandomFloatValue(float minFloat = 0, float maxFloat = 1)
        {
            System.Random r = new System.Random(Guid.NewGuid().GetHashCode());
            var value = r.Next((int)(minFloat * 1000), (int)(maxFloat * 1000)) / 1000f;
            var v = Math.Round(value, 4);
            return (float)v;
        }

        ///<summary>  
        /// 用Guid作为种子生成随机数  不包含右边界   用于客户端防脚本  
        ///</summary>  
        ///<param name="minValue">最小值</param>  
        ///<param name="maxValue">最大值</param>  
        ///<returns></returns>  
        static public int Range(int minValue, int maxValue)
        {
            System.Random ra = new System.Random(Guid.NewGuid().GetHashCode());
            if (minValue > maxValue)
            {
                return ra.Next(maxValue, minValue);
            }
            else
            {
                return ra.Next(minValue, maxValue);
            }
        }
        #region 把list表给打乱
        /// <summary>
        /// Returns a new shuffled list and leaves the input untouched. Each item is inserted at a
        /// random position 0..Count of the growing result, which gives every ordering the same
        /// chance. With [A, B, C], A goes in first, B lands before or after it, and C picks one of
        /// three slots.
        /// </summary>
        static public List<T> 乱序List<T>(List<T> list)
        {
            System.Random random = new System.Random();
            List<T> newList = new List<T>();
            foreach (T item in list)
            {
                newList.Insert(random.Next(newList.Count + 1), item);
            }
            return newList;
        }
        #endregion
        /// <summary>
        /// 2021—04-28 用50 50 的粗暴随机1或者负1
        /// </summary>
        /// <returns></returns>
        static public int GetR()
        {
            int tan = Random.Range(1, 100);
            if (tan >= 50)
                tan = 1;
            else
                tan = -1;
            return tan;
        }
        /// <summary>
        /// Performs the same computation as GetR(float, float). The bounds are scaled by 10000,
        /// truncated to int, drawn with the upper end excluded and divided back, so results step by
        /// 0.0001 and never reach max. Example: (0.5f, 0.2f) swaps to 2000..4999 and returns 0.2 to
        /// 0.4999. The bounds must stay within about ±214748 so the scaled value fits in an int.
        /// </summary>
        static public float GetR_线性增强(float min, float max)
        {
            if (min > max)
            {
                float a = min;
                min = max;
                max = a;
            }
            int i = (int)(min * 10000);
            int a1 = (int)(max * 10000);
            return (float)Random.Range(i, a1) / 10000;
        }
        /// <summary>
        /// This is the core float draw used by most probability helpers here: GetR(0f, 1f) returns
        /// one of 0, 0.0001, …, 0.9999 and never 1. Truncation matters for negative bounds:
        /// GetR(-12f, 12f) draws from -120000..119999 before dividing.
        /// </summary>
        static public float GetR(float min, float max)
        {
            if (min > max)
            {
                float a = min;
                min = max;
                max = a;
            }
            int i = (int)(min * 10000);
            int a1 = (int)(max * 10000);
            return (float)Random.Range(i, a1) / 10000;
        }
        /// <summary>
        /// Returns the smallest element, starting from 9999999. An empty array, or one whose
        /// entries all exceed 9999999, returns 9999999.
        /// </summary>
        static public int GetMin(int[] cshu)
        {
            int i = 9999999;
            for (int j = 0; j < cshu.Length; j++)
            {
                if (cshu[j] <= i)
                {
                    i = cshu[j];
                }
            }
            return i;
        }
        /// <summary>
        /// Does the same scan for doubles, but the running minimum is held in a float, so the
        /// result has only float precision of about seven significant digits. Empty input returns
        /// 9999999.
        /// </summary>
        static public double GetMin(double[] cshu)
        {
            float i = 9999999;
            for (int j = 0; j < cshu.Length; j++)
            {
                if (cshu[j] <= i)
                {
                    i = (float)cshu[j];
                }
            }
            return i;
        }
        /// <summary>
        /// Returns the index of the first largest element, because the strict &gt; keeps the
        /// earliest index on ties. An empty array, or one with every value at or below -9999999,
        /// returns 1.
        /// </summary>
        static public int GetMaxID(int[] cshu)
        {
            int id = 1;
            int max = -9999999;
            for (int j = 0; j < cshu.Length; j++)
            {
                if (cshu[j] > max)
                {
                    max = cshu[j];
                    id = j;
                }
            }
            return id;
        }
        /// <summary>
        /// Returns the index of the smallest element. Because the test is &lt;=, ties resolve to
        /// the last such index, so [3, 1, 1] gives 2. Empty input, or all values above 9999999,
        /// returns 1.
        /// </summary>
        static public int GetMinID(int[] cshu)
        {
            int id = 1;
            int i = 9999999;
            for (int j = 0; j < cshu.Length; j++)
            {
                if (cshu[j] <= i)
                {
                    i = cshu[j];
                    id = j;
                }
            }
            return id;
        }
        /// <summary>
        /// Applies the same last-minimum scan to a float array, with the same tie and empty-input
        /// results.
        /// </summary>
        static public int GetMinID(float[] cshu)
        {
            int id = 1;
            float i = 9999999;
            for (int j = 0; j < cshu.Length; j++)
            {
                if (cshu[j] <= i)
                {
                    i = cshu[j];
                    id = j;
                }
            }
            return id;
        }
        /// <summary>
        /// Extension form for List&lt;float&gt;, callable as list.GetMinID(), with the same tie and
        /// empty-input rules as the array versions.
        /// </summary>
        static public int GetMinID(this List<float> cshu)
        {
            int id = 1;
            float i = 9999999;
            for (int j = 0; j < cshu.Count; j++)
            {
                if (cshu[j] <= i)
                {
                    i = cshu[j];
                    id = j;
                }
            }
            return id;
        }
        /// <summary>
        /// 输出几个不同的随机数几个不同的对象相同id  不可相同
        /// </summary>
        /// <param name="c导出个数"></param>
        /// <param name="c黑名单"></param>
        /// <param name="c随机下1"></param>
        /// <param name="c随机上1"></param>
        /// <returns></returns>
        static public List<int> GetR几个不同的整数(int c导出个数, List<int> c黑名单, int cMin, int cMax)
        {
            List<int> ls = new List<int>();
            for (int i = c导出个数, die = 0; die < i; die++)
            {
                int x = GetR(cMin, cMax);
                bool isSuccess = true;
                for (int j = 0; j < c黑名单.Count; j++)
                {
                    if (x == c黑名单[j])
                    {
                        i += 1;
                        isSuccess = false;
                        break;
                    }
                }
                if (isSuccess && !ls.Contains(x))
                    ls.Add(x);
                else if (isSuccess)
                    i += 1;
                // The cap is checked against the moving bound, so there are at most 999 draws
                // however many are requested, and a request of 999 or more stops after the first
                // draw.
                if (i >= 999)
                    break;
            }
            return ls;
        }
        /// <summary>
        /// Returns the pair with the smallest value; &lt;= keeps the last such pair in enumeration
        /// order on ties. An empty dictionary, or one whose values all exceed 9999999, gives the
        /// default pair, key 0 and value 0.
        /// </summary>
        static public KeyValuePair<int, float> GetMinID(Dictionary<int, float> cshu)
        {
            KeyValuePair<int, float> id = new KeyValuePair<int, float>();
            float i = 9999999;

            foreach (KeyValuePair<int, float> item in cshu)
            {
                if (item.Value <= i)
                {
                    id = item;
                    i = item.Value;
                }
            }
            return id;
        }
        /// <summary>
        /// 2021-04-28  求园线上的点
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        static public int[] GetRoundfunction(int cX0, int cY0, int cr)
        {
            int[] ls_Point = new int[2 * cr + 1];

            return ls_Point;
        }
        /// <summary>
        /// 2021-05-08  求圆范围内的点
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        static public float[] GetRoundfunction(int cr)
        {
            //2021-05-08   求圆范围内的点的坐标
            float[] ls_Point = new float[2];

            // The int overload of GetR is called here, so x is a whole number that can equal -cr
            // but never cr.
            float x2 = GetR(-cr, cr);
            float y2 = (int)Math.Sqrt(cr * cr - x2 * x2);

            ls_Point[0] = x2;
            ls_Point[1] = y2 * GetR();
            return ls_Point;
        }
        /// <summary>
        /// 根据关卡返回刷兵的随机坐标点
        /// </summary>
        static public float[] Get每个关卡刷兵随机坐标点(int 关卡, int Type)
        {
            if (10 >= 关卡 && 关卡 >= 0)
            {
                return new float[] { GetR(-12f, 12f), GetR(25f, 80f) };
            }
            else if (关卡 > 10)
            {
                return new float[] {
                GetR(-8f, 8f)
                ,GetR(1f, 2f)
                };
            }

            return new float[] { GetR(4, 5), GetR(4, 5) };
        }
        /// <summary>
        /// 2021-05-08  求圆范围内的点  设置随机范围
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        static public float[] GetRoundfunction(float cr, int c随机范围)
        {
            //2021-05-08   求圆范围内的点的坐标
            float[] ls_Point = new float[2];

            float x2 = GetR(-cr, cr);
            // y is truncated to a whole number even though cr and x are floats, so cr = 2.5 and x
            // = 1.2 give 2 rather than about 2.19.
            float y2 = (int)Math.Sqrt(cr * cr - x2 * x2);
            if (c随机范围 <= 0)
                c随机范围 = 1;
            ls_Point[0] = x2 * GetR(1f, (float)c随机范围);
            ls_Point[1] = y2 * GetR() * GetR(1f, (float)c随机范围);
            return ls_Point;

        }
        /// <summary>
        /// 膨胀100000以内倍数
        /// </summary>
        /// <param name="c值"></param>
        /// <returns></returns>
        static public int 膨胀1_1000(int c值)
        {
            int ss = 0;
            if (c值 <= 10)
            {
                return c值;
            }
            else
            if (c值 <= 50)
            {
                ss = c值 - 10;
                ss = (int)(ss * 1.5f);
                return c值 + ss + GetR(-10, 10);
            }
            else
            if (c值 <= 100)
            {
                ss = c值 - 10;
                ss *= 2;
                return c值 + ss + GetR(-15, 15);
            }
            else
            {
                ss = c值 - 10;
                ss = (int)(ss * 2.5f);
                return c值 + ss + GetR(-20, 20);
            }

        }
        /// <summary>
        /// 根据数字分出颜色区分 1-5随着数值变大传出关键 6以上只有五色 12345
        /// </summary>
        /// <param name="cNum"></param>
        /// <returns></returns>
        static public string 根据数字1234分出颜色区分_前5有效(int cNum)
        {
            if (cNum <= 1)
                return "FF0000";
            if (cNum == 2)
                return "E8FF00";
            if (cNum == 3)
                return "00AAFF";
            if (cNum == 4)
                return "00FF5F";
            if (cNum == 5)
                return "00FFF7";
            return "FFFFFF";
        }
        /// <summary>
        /// 将数字转化kmb进制计数  
        /// </summary>
        /// <param name="cValue"></param>
        /// <returns></returns> 
        static public string 将数字转化kmb进(long cValue)
        {
            // Both of the first two tiers print plain digits, so every value up to 100,000,
            // including every negative value, is printed unchanged.
            if (cValue <= 10 * 1000)
            {
                return "" + cValue;
            }
            else
            if (cValue <= 10 * 10 * 1000)
            {
                return "" + cValue;
            }
            else
            if (cValue <= 10000 * 100)
            {
                // From 100,001 to 1,000,000 the value is shown as value / 10,000 with one decimal:
                // 456,789 becomes (long)456.789 = 456, then 45.6, followed by text 900.
                return "" + (long)(cValue / 1000f) / 10f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(900);
            }
            else
            if (cValue <= 10000 * 1000)
            {
                // Up to 10,000,000 the value is shown as value / 1,000,000 with one decimal:
                // 2,345,678 becomes 23, then 2.3, followed by text 22.
                return "" + (long)(cValue / 100000f) / 10f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(22);
            }
            else
            if (cValue <= 10000 * 10000)
            {
                // Up to 100,000,000 the value is shown as value / 10,000,000 with one decimal, so
                // 45,000,000 gives 4.5.
                return "" + (long)(cValue / 1000000f) / 10f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(901);
            }
            else
            if (cValue <= 10000L * 100000000)
            {
                // Up to 10^12 the value is shown as value / 100,000,000 with one decimal.
                return "" + (long)(cValue / 10000000f) / 10f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(188);
            }
            else
            if (cValue <= 10000L * 10000000 * 1000000L)
            {
                // Up to 10^17 the value is shown as value / 10^14 with two decimals. The float
                // division keeps only about seven significant digits before truncation.
                return "" + (long)(cValue / 1000000000000f) / 100f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(189);
            }
            else
            {
                return "" + cValue;
            }
        }
        /// <summary>
        /// The float overload has its own tiers. Up to 10,000 the value is truncated to an int. Up
        /// to 1,000,000 it is shown in thousands with one decimal (12,345 → 123 → 12.3, followed by
        /// text 187). Up to 10^9 it is shown in millions, and up to 10^11 in units of 10^8, both
        /// with one decimal. Up to 10^17 it is shown in units of 10^14 with two decimals. The tier
        /// edges and text IDs differ from the long overload, so 500,000 formats differently in the
        /// two.
        /// </summary>
        static public string 将数字转化kmb进(float cValue)
        {
            if (cValue <= 10 * 1000)
            {
                // The (int) cast truncates toward zero, so 99.9 shows as 99 and small negatives
                // print without a fraction.
                return "" + (int)cValue;
            }
            else
            if (cValue <= 10 * 100 * 1000)
            {
                return "" + (long)(cValue / 100f) / 10f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(187);
            }
            else
            if (cValue <= 10 * 100000 * 1000)
            {
                return "" + (long)(cValue / 100000f) / 10f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(22);
            }
            else
            if (cValue <= 10L * 10000000 * 1000)
            {
                return "" + (long)(cValue / 10000000f) / 10f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(188);
            }
            else
            if (cValue <= 10 * 10000000000000000)
            {
                return "" + (long)(cValue / 1000000000000f) / 100f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(189);
            }
            else
            {
                return "" + cValue;
            }
        }
        /// <summary>
        /// Parses the text with long.Parse, which throws FormatException on non-numeric text,
        /// OverflowException beyond the long range and ArgumentNullException on null. Tiers: up to
        /// 10,000 plain digits; up to 1,000,000 thousands with one decimal; up to 10^8 millions
        /// with two decimals (12,345,678 → 1234 → 12.34); up to 10^10 units of 10^8 and up to 10^14
        /// units of 10^12, both with two decimals; larger values plain digits.
        /// </summary>
        static public string 将数字转化kmb进(string cString)
        {
            long cValue = long.Parse(cString);

            if (cValue <= 10 * 1000)
            {
                return "" + cValue;
            }
            else
            if (cValue <= 10 * 100 * 1000)
            {
                return "" + (long)(cValue / 100f) / 10f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(187);
            }
            else
            if (cValue <= 10 * 10000 * 1000)
            {
                return "" + (long)(cValue / 10000f) / 100f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(22);
            }
            else
            if (cValue <= 10L * 100000 * 10000)
            {
                return "" + (long)(cValue / 1000000f) / 100f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(188);
            }
            else
            if (cValue <= 10 * 10000000000000)
            {
                return "" + (long)(cValue / 10000000000f) / 100f + Singleton<TextDataManger>.Instance.LocalLanguageDesc(189);
            }
            else
            {
                return "" + cValue;
            }
        }
        /// <summary>
        /// 将秒数转化为00：00格式的字符串 用于倒计时
        /// </summary>
        /// <returns></returns>
        static public string 将秒数转化为00_00格式的倒计时(float c秒)
        {
            int 分 = (int)(c秒 / 60);
            int 秒 = (int)(c秒 - 60 * 分);
            string str1 = "00";
            string str2 = "00";
            if (分 < 10)
            {
                str1 = "0" + 分;
            }
            else
            {
                str1 = "" + 分;

            }
            if (秒 < 10)
            {
                str2 = "0" + 秒;
            }
            else
            {
                str2 = "" + 秒;

            }
            if (秒 < 0)
                return "00:00";
            else
                return str1 + ":" + str2;
        }
        #region 取10 100 1000
        /// <summary>
        /// Returns 10 to the power (cValue − 1) by building the digit string: 1 gives 1 and 3 gives
        /// 100. Zero or negative input skips the loop and returns 1. Values above 10 make
        /// Convert.ToInt32 throw OverflowException, since 10^10 does not fit in an int.
        /// </summary>
        static public int Get10_100_1000(int cValue)
        {
            string ss = "1";
            for (int i = 0; i < cValue - 1; i++)
            {
                ss = ss + "0";
            }
            return Convert.ToInt32(ss);
        }
        #endregion

        /// <summary>
        /// 保留一串数字的最大位数  
        /// </summary>
        /// <param name="c数字"></param>
        /// <returns></returns>
        static public int 保留一串数字的最大位数(int c数字)
        {
            for (int i = 1000000000; i >= 10; i /= 10)
            {
                if (c数字 / i >= 1)
                {
                    return c数字 / i * i;
                }
                else
                    continue;
            }
            return 1;
        }
        /// <summary>
        /// 获得10进制最大位数  就是判断输入的参数有多少位 一 比如231 返回输出100
        /// </summary>
        /// <param name="cValue"></param>
        /// <returns></returns>
        static public int Get10进制_个位数(int cValue)
        {
            for (int i = 1000; i >= 0; i--)
            {
                if (cValue >= 10 * i)
                {
                    return i + 1;
                }
            }
            return 1;
        }
        /// <summary>
        /// 2021-4-30 返回飙血的概率系数 float值
        /// </summary>
        /// <param name="cReduceHp"></param>
        /// <param name="HpMax"></param>
        /// <returns></returns>
        static public float Get飙血的bl(float cReduceHp, long HpMax)
        {
            float bl;
            if (cReduceHp / HpMax >= 2)
                bl = 1.1f;
            else
            if (cReduceHp / HpMax >= 1)
                bl = 1f;
            else
            if (cReduceHp / HpMax >= 0.6f)
                bl = 0.95f;
            else
            if (cReduceHp / HpMax >= 0.4f)
                bl = 0.91f;
            else
            if (cReduceHp / HpMax >= 0.2f)
                bl = 0.85f;
            else
            if (cReduceHp / HpMax >= 0.1f)
                bl = 0.81f;
            else
            if (cReduceHp / HpMax >= 0.05f)
                bl = 0.75f;
            else
            if (cReduceHp / HpMax >= 0.01f)
                bl = 0.7f;
            else
                bl = 0.4f;
            // Small pools override the ratio. With HpMax of 5 or less, including 0 where the
            // division yields infinity or NaN, the result is always 1.
            if (HpMax <= 5)
                bl = 1;

            return bl;
        }
        /// <summary>
        /// 切出一串数相对的个位数  比如69 结果输出9
        /// </summary>
        /// <param name="c数字串"></param>
        /// <returns></returns>
        static public int Get一串少于6位数的个位数(int c数字串)
        {
            if (c数字串 < 10)
            {
                return c数字串;
            }
            else
            {
                for (int i = 0; i < 100000; i++)
                {
                    c数字串 -= 10;
                    if (c数字串 < 10)
                        return c数字串;
                }
            }
            return 1;
        }
        /// <summary>
        /// 传入对应Key值和持续时间  
        /// 用当前时间与字典中存储的时间之差是否符合当前时间     用于计时器  用于冷却时间
        /// cstring传参:“时间”，“时间+1”，“反击”   “倒计时” 
        /// 返回 当前字典计时器剩余时间  如果为正无限制 为负或者0清零继续
        ///
        /// 每次检测时间都自动减去传入的参数值
        /// </summary>
        /// <param name="ckey"></param>
        /// <param name="ctimer"></param>
        /// <returns></returns>
        static public float GetTimeDicByKey(string ckey = "", float ctimer = 1f, string cstring = "时间")
        {
            // The query modes return 1 or 0 without touching the stored time. They run before the
            // add branch, so they never create a key.
            if (cstring == "是否存在key")
            {
                if (TimeDic.ContainsKey(ckey))
                    return 1;
                else return 0;
            }
            if (cstring == "删除key")
            {
                if (TimeDic.ContainsKey(ckey))
                {
                    TimeDic.Remove(ckey);
                    return 1;
                }
                else return 0;
            }
            if (TimeDic.ContainsKey(ckey))
            {
                // Backdates the start so that the elapsed time equals ctimer exactly; the next
                // check with the same ctimer lands in the expired branch. A missing key skips this
                // branch and is added like a normal first call.
                if (cstring == "强制True")
                {
                    TimeDic[ckey] = Time.time - ctimer;
                    return 0;
                }
                // Example: a key started at t = 10 with ctimer 3 returns 1.5 at t = 11.5, or 0.5
                // in percentage mode.
                if (Time.time - TimeDic[ckey] < ctimer)
                {
                    if (cstring == "剩余时间百分比")
                        return (ctimer - (Time.time - TimeDic[ckey])) / ctimer;
                    return ctimer - (Time.time - TimeDic[ckey]);
                }
                else
                {
                    // In the default mode the expired branch never resets the start time, so the
                    // key keeps returning zero or negative values until it is deleted or
                    // backdated. At t = 13.2, the example above returns -0.2.
                    if (cstring == "反击")
                    {
                        // Moves the start 9999 seconds further back, so this call returns about
                        // -9999 and later calls stay expired.
                        TimeDic[ckey] -= 9999;
                    }
                    else
                    if (cstring == "倒计时")
                    {
                        // This test always holds inside the expired branch, so countdown mode
                        // deletes the key and returns -1, and the next call starts a new
                        // countdown.
                        if (ctimer - (Time.time - TimeDic[ckey]) <= 0)
                        {
                            TimeDic.Remove(ckey);
                            return -1;
                        }
                    }
                    return ctimer - (Time.time - TimeDic[ckey]);
                }
            }
            else
            {
                // Time.time is read when the key is first seen, so the countdown begins at this
                // call.
                TimeDic.Add(ckey, Time.time);
                if (cstring == "剩余时间百分比")
                    return 1;
                return ctimer;
            }
        }
        #region 第十二期 修饰词表
        /// <summary>
        /// Returns a randomly chosen string from the switch table, using GetR(1, 10) as the case
        /// number.
        /// </summary>
        static public string Get修饰词()
        {
            string 修饰词 = "";
            switch (GetR(1, 10))
            {
                case 1:
                    修饰词 = "危险";
                    break;
                case 2:
                    修饰词 = "快乐";
                    break;
                case 3:
                    修饰词 = "艰难";
                    break;
                case 4:
                    修饰词 = "阻碍";
                    break;
                case 5:
                    修饰词 = "愉快";
                    break;
                case 6:
                    修饰词 = "敌人";
                    break;
                case 7:
                    修饰词 = "恐惧";
                    break;
                case 8:
                    修饰词 = "未知";
                    break;
                case 9:
                    修饰词 = "虚假";
                    break;
                case 10:
                    修饰词 = "童年";
                    break;
                case 11:
                    修饰词 = "兴奋";
                    break;
                case 12:
                    修饰词 = "萌芽的敌人";
                    break;
            }
            return 修饰词;
        }
        #endregion

        #region 四个数字互相穿插查找
        /// <summary>
        /// 判断某个数是否在一某个范围之内  用于判断是否为技能数值范围
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        static public bool YFBeRG(int lsInt, int min, int max)
        {
            if (lsInt >= min && lsInt <= max)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True when lsInt lies in min..min+2 inclusive, that is, when it matches any of the three
        /// consecutive IDs starting at min. The helpers below treat those three IDs as the tiers of
        /// one skill.
        /// </summary>
        static public bool YFHaveSkId(int lsInt, int min)
        {
            if (lsInt >= min && lsInt <= min + 2)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// True if any list entry lies within ±2 of lsInt, a window five IDs wide, so for 100 any
        /// entry from 98 to 102 matches.
        /// </summary>
        static public bool YFHaveSkId(int lsInt, List<int> skillList)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i] >= lsInt - 2 && skillList[i] <= lsInt + 2)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Exact-match lookup, equivalent to List.Contains.
        /// </summary>
        static public bool YFHaveSk_JuTiId(int lsInt, List<int> skillList)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                if (lsInt == skillList[i])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Counts exact matches, so each duplicate in the list adds one.
        /// </summary>
        static public int YFHaveSk_Sum(int lsInt, List<int> skillList)
        {
            int SkillNum = 0;
            for (int i = 0; i < skillList.Count; i++)
            {
                if (lsInt == skillList[i])
                {
                    SkillNum += 1;
                }
            }
            return SkillNum;
        }
        /// <summary>
        /// 有没有拥有不分高低的同len技能   传入低  计算低中高之和
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <returns></returns>
        static public int YFHaveSk_不分高低_Sum(int lsInt, List<int> skillList)
        {
            int SkillNum = 0;
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i] >= lsInt - 4 && skillList[i] <= lsInt + 4)
                {
                    SkillNum += 1;
                }
            }
            return SkillNum;
        }
        /// <summary>
        /// 含有某技能低中高分别个数 
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <returns></returns>
        static public int[] 含有某技能低中高分别个数(int lsInt, List<int> skillList)
        {
            int[] ls_技能个数 = new int[] { 0, 0, 0 };
            for (int i = 0; i < 3; i++)
            {
                for (int b = 0; b < skillList.Count; b++)
                {
                    if (lsInt + i == skillList[b])
                    {
                        ls_技能个数[i] += 1;
                    }
                }
            }
            return ls_技能个数;
        }
        /// <summary>
        /// 某技能每个等级分别得系数 
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <returns></returns>
        static public float[] 某技能每个等级分别得系数(int lsInt, List<int> skillList, float[] ls系数)
        {
            float[] ls_技能个数 = new float[] { 0, 0, 0 };
            for (int i = 0; i < 3; i++)
            {
                for (int b = 0; b < skillList.Count; b++)
                {
                    if (lsInt + i == skillList[b])
                    {
                        ls_技能个数[i] += 1;
                    }
                }
            }
            for (int i = 0; i < 3; i++)
            {
                ls_技能个数[i] = Mathf.Pow(ls系数[i], ls_技能个数[i]);
            }
            return ls_技能个数;
        }

        /// <summary>
        /// 某技能每个等级概率乘法之和 主要为去1单位类型
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <param name="ls系数"></param>
        /// <returns></returns>
        static public float 某技能每个等级概率乘法之和_单位1类型(int lsInt, List<int> skillList, float[] ls系数)
        {
            float[] ls_技能个数 = new float[] { 0, 0, 0 };
            for (int i = 0; i < 3; i++)
            {
                for (int b = 0; b < skillList.Count; b++)
                {
                    if (lsInt + i == skillList[b])
                    {
                        ls_技能个数[i] += 1;
                    }
                }
            }
            for (int i = 0; i < 3; i++)
            {
                ls_技能个数[i] = 1 - Mathf.Pow(1 - ls系数[i], ls_技能个数[i]);
            }
            return ls_技能个数[0] + ls_技能个数[1] + ls_技能个数[2];
        }
        /// <summary>
        /// 把某个技能分成3个等级相乘  再加起来把数字类型修改为单位1的形式
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <param name="ls系数"></param>
        /// <returns></returns>
        static public float 某技能每个等级系数之合_单位1形(int lsInt, List<int> skillList, float[] ls系数)
        {
            float[] ls_技能个数 = new float[] { 0, 0, 0 };
            for (int i = 0; i < 3; i++)
            {
                for (int b = 0; b < skillList.Count; b++)
                {
                    if (lsInt + i == skillList[b])
                    {
                        ls_技能个数[i] += 1;
                    }
                }
            }
            for (int i = 0; i < 3; i++)
            {
                ls_技能个数[i] = Mathf.Pow(ls系数[i], ls_技能个数[i]);
                if (ls_技能个数[i] == 1)
                    ls_技能个数[i] = 0;
            }

            return ls_技能个数[0] + ls_技能个数[1] + ls_技能个数[2];

        }
        /// <summary>
        /// 把某个技能分成3个等级相乘  再加起来 
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <param name="ls系数"></param>
        /// <returns></returns>
        static public float 某技能每个等级系数之合_所有系数为乘法结算也为乘法单位1类型(int lsInt, List<int> skillList, float[] ls系数, bool c是否受到多本书降低效果 = false)
        {
            float[] ls_技能个数 = new float[] { 0, 0, 0 };
            for (int i = 0; i < 3; i++)
            {
                for (int b = 0; b < skillList.Count; b++)
                {
                    if (lsInt + i == skillList[b])
                    {
                        ls_技能个数[i] += 1;
                    }
                }
            }
            for (int i = 0; i < 3; i++)
            {
                if (c是否受到多本书降低效果 && ls_技能个数[i] > 0)
                {
                    // With the flag, a count n of 1 to 11 is replaced by 1+0.2n before the power:
                    // 3 copies become an exponent of 1.6. A tier with no copies keeps coef^0 = 1.
                    // Counts of 12 or more are left unchanged.
                    for (int c = 0; c < 12; c++)
                    {
                        if (ls_技能个数[i] <= c)
                        {
                            ls_技能个数[i] = 1 + ls_技能个数[i] * 0.2f;
                            break;
                        }
                    }
                }
                ls_技能个数[i] = Mathf.Pow(ls系数[i], ls_技能个数[i]);
            }

            // Example without the flag: coefficients {1.1, 1.2, 1.3} with counts {2, 0, 1} give
            // 1.21 × 1 × 1.3 = 1.573. With the flag, the exponents 2 and 1 first become 1.4 and
            // 1.2.
            return ls_技能个数[0] * ls_技能个数[1] * ls_技能个数[2];
        }
        /// <summary>
        /// 把某个技能分成3个等级相乘  再加起来 
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <param name="ls系数"></param>
        /// <returns></returns>
        static public float 某技能每个等级系数之合(int lsInt, List<int> skillList, params float[] ls系数)
        {
            float[] ls_技能个数 = new float[] { 0, 0, 0 };
            for (int i = 0; i < 3; i++)
            {
                for (int b = 0; b < skillList.Count; b++)
                {
                    if (lsInt + i == skillList[b])
                    {
                        ls_技能个数[i] += 1;
                    }
                }
            }
            for (int i = 0; i < 3; i++)
            {
                ls_技能个数[i] = ls_技能个数[i] * ls系数[i];
            }
            return ls_技能个数[0] + ls_技能个数[1] + ls_技能个数[2];
        }
        /// <summary>
        /// 某技能每个等级_加持属性类型_系数之合
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <param name="ls系数"></param>
        /// <returns></returns>
        static public float 某技能每个等级_加持属性类型_系数之合(int lsInt, List<int> skillList, params float[] ls系数)
        {
            float[] ls_技能个数 = new float[] { 0, 0, 0 };
            for (int i = 0; i < 3; i++)
            {
                for (int b = 0; b < skillList.Count; b++)
                {
                    if (lsInt + i == skillList[b])
                    {
                        ls_技能个数[i] += 1;
                    }
                }
            }
            for (int i = 0; i < 3; i++)
            {
                ls_技能个数[i] = (ls系数[i] - 1) * ls_技能个数[i];
            }
            return 1 + ls_技能个数[0] + ls_技能个数[1] + ls_技能个数[2];
        }

        #endregion

        #region 资质颜色和概率
        /// <summary>
        /// Maps a value to one of four six-hex-digit colour strings using the thresholds 2.8, 2.2
        /// and 1.8, checked from the top; anything below 1.8 gets the last one.
        /// </summary>
        static public string 资质颜色十进制(double cNum)
        {
            if (cNum >= 2.8f)
                return "FF0000";
            else
            if (cNum >= 2.2f)
                return "E8FF00";
            else
            if (cNum >= 1.8f)
                return "FFFFFF";
            else
                return "808080";

        }
        #endregion




        #region 概率
        /// <summary>
        /// 获得几级技能  也就是看所有技能里面有没有 对应等级的技能
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <returns></returns>
        static public int GetSkLv(int lsInt, List<int> skillList)
        {
            int skLv = 1;
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i] >= lsInt && skillList[i] <= lsInt + 2)
                {
                    if (skillList[i] == lsInt + 2)
                    {
                        skLv = 3;
                        break;
                    }
                    else
                    if (skillList[i] == lsInt + 1)
                    {
                        if (skLv < 2)
                        {
                            skLv = 2;
                        }
                    }
                }
            }
            return skLv;
        }
        /// <summary>
        /// 获得几级技能  也就是看所有技能里面有没有 对应等级的技能
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <returns></returns>
        static public int GetSkId(int lsInt, List<int> skillList)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i] >= lsInt && skillList[i] <= lsInt + 2)
                {
                    return skillList[i];
                }
            }
            return 0;
        }
        /// <summary>
        /// 返回等级系数  也就是这个的概率系数 
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        static public float GetBlByLv(int lv)
        {
            if (lv == 3)
                return 1.25f;

            else if (lv == 2)
                return 1.1f;
            else return 1.05f;
        }

        /// <summary>
        /// Table version: level 3 reads index 2, level 2 reads index 1, and any other level reads
        /// index 0, so a level-3 lookup needs at least three entries.
        /// </summary>
        static public float GetBlByLv(int lv, params float[] cBlBiao)
        {
            if (lv == 3)
                return cBlBiao[2];

            else if (lv == 2)
                return cBlBiao[1];
            else return cBlBiao[0];
        }
        /// <summary>
        /// 是否通过bl概率
        /// </summary>
        /// <param name="cfloat"></param>
        /// <returns></returns>
        static public bool GetYFbyBl(float cfloat)
        {

            if (cfloat >= GetR(0f, 1f))
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 获得三分之一种的概率
        /// </summary>
        /// <returns></returns>
        static public int GetInt3Index()
        {
            float cfloat = GetR(0f, 1f);


            if (0.33 >= cfloat)
            {
                return 0;
            }
            else if (0.33 < cfloat && cfloat <= 0.66)
                return 1;
            else return 2;
        }
        #endregion

        #region 字符串处理
        /// <summary>
        /// //移除字符串中的数字
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        static public string RemoveNumber(string key)
        {
            return Regex.Replace(key, @"\d", "");
        }
        /// <summary>
        /// //移除字符串中的非数字
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        static public string RemoveNotNumber(string key)
        {
            return Regex.Replace(key, "[^\\d]*", "");
        }

        /// <summary>
        /// 获取字符串字节数
        /// </summary>
        static public int Get字符串字节数(string cString)
        {
            byte[] bytes = System.Text.Encoding.Default.GetBytes(cString);
            return bytes.Length;
        }
        /// <summary>
        /// Splits on ';' and converts each piece with Str2Int, so empty pieces become 0: "1;;3"
        /// gives [1, 0, 3], and a trailing ';' adds a final 0. Null or empty input returns an empty
        /// list, and non-numeric pieces throw FormatException.
        /// </summary>
        static public List<int> Str2IntListNew(string str)
        {



            if (string.IsNullOrEmpty(str))
            {
                return new List<int>();


            }


            return str.Split(';').Select(Str2Int).ToList();

        }
        /// <summary>
        /// Extension on string: null or empty gives 0; otherwise Convert.ToInt32 parses with the
        /// current culture and throws FormatException or OverflowException on bad input.
        /// </summary>
        static public int Str2Int(this string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                return System.Convert.ToInt32(str);
            }
            return 0;
        }
        //------------------------------------------------------------------------------
        /// <summary>
        /// 获取多个参数（分号分割）
        /// </summary>
        /// <returns>The string list.</returns>
        static public int[] Str2IntList(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return new int[0];
            }
            return Array.ConvertAll(str.Split(';'), int.Parse);
        }

        /// <summary>
        /// Str2 doble
        /// </summary>
        /// <returns>The dob.</returns>
        /// <param name="str">String.</param>
        static public double Str2Dob(this string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                return System.Convert.ToDouble(str);
            }
            return 0;
        }

        #endregion
        /// <summary>  
        /// 查找子物体组件-递归  
        /// </summary>  
        /// <param name="trans"></param>  
        /// <param name="_childName"></param>  
        /// <returns></returns>  
        static public Transform FindDeepChild(Transform _target, string _childName)
        {
            Transform resultTrs = _target.transform.Find(_childName);
            if (resultTrs != null)
                return resultTrs;

            foreach (Transform trs in _target.transform)
            {
                resultTrs = FindDeepChild(trs, _childName);
                if (resultTrs != null)
                    return resultTrs;
            }
            return null;
        }
        /// <summary>
        /// Returns the nearest T on go or any ancestor, checking go first and then each parent
        /// upward. A null GameObject, or no match anywhere, gives null.
        /// </summary>
        static public T FindInParents<T>(GameObject go) where T : Component
        {
            if (go == null) return default(T);
            var comp = go.GetComponent<T>();

            if (comp != null)
                return comp;

            Transform t = go.transform.parent;
            while (t != null && comp == null)
            {
                comp = t.gameObject.GetComponent<T>();
                t = t.parent;
            }
            return comp;
        }

        /// <summary>
        /// 删除list列表里云雾重复的数据
        /// </summary>
        /// <param name="cList"></param>
        /// <returns></returns>
        static public List<int> 删除list里面重复的数据(List<int> cList)
        {
            List<int> List2 = new List<int>();
            for (int i = 0; i < cList.Count; i++)
            {
                for (int j = 0; j < cList.Count; j++)
                {
                    if (cList[i] == cList[j] && i != j)
                    {
                        List2.Add(cList[i]);
                    }
                }
            }

            // Walks backward, but List.Remove drops the first occurrence of the value rather than
            // the element at index i. The element that shifts into the lower slot has the same
            // value, so the next step removes another copy. Trace [4, 5, 4]: removing the first 4
            // gives [5, 4], removing the 4 at index 1 gives [5], and the 5 stays.
            for (int i = cList.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < List2.Count; j++)
                {
                    if (cList[i] == List2[j])
                    {
                        cList.Remove(cList[i]);
                        break;
                    }
                }
            }
            return cList;
        }

        /// <summary>
        /// 根据扣得血  最大血量 输出bl 用于血球结算使用
        /// </summary>
        /// <param name="c一次扣得血"></param>
        /// <param name="cMaxHp"></param>
        /// <returns></returns>
        static public float 飙血检测应该飙多大(int 扣得血, int 最大血量)
        {
            float 飙血bl;
            if ((float)扣得血 / (float)最大血量 >= 0.8f)
            {
                飙血bl = 3.5f;
            }
            else
            if ((float)扣得血 / (float)最大血量 >= 0.5f)
            {
                飙血bl = 2.5f;
            }
            else
            if ((float)扣得血 / (float)最大血量 >= 0.3f)
            {
                飙血bl = 2f;
            }
            else
            if ((float)扣得血 / (float)最大血量 >= 0.2f)
            {
                飙血bl = 1.8f;
            }
            else
            if ((float)扣得血 / (float)最大血量 >= 0.1f)
            {
                飙血bl = 1.5f;
            }
            else
            {
                飙血bl = 1.2f;
            }
            return 飙血bl;
        }
        /// <summary>
        /// 加点膨胀规则
        /// </summary>
        /// <param name="c加点"></param>
        /// <returns></returns>
        static public int 加点膨胀(int c点)
        {
            if (c点 <= 10)
            {
                c点 *= 3;
                c点 += 2;
            }
            else
            if (c点 <= 19)
            {
                c点 = 30 + c点 - 10;
                c点 += 1;
            }
            else
            if (c点 <= 30)
            {
                c点 *= 2;
            }
            else
            if (c点 > 30)
            {

                c点 = 60 + c点 - 30;
            }
            return c点;
        }



        /// <summary>
        /// Lays out numMax points in rows on the XZ plane around spots, c间距 apart. It uses n rows,
        /// each up to n + 2 points wide, and fills them row by row until numMax points exist.
        /// </summary>
        static public List<Vector3> 根据坐标点生成阵列(Vector3 spots, int numMax, float c间距)
        {
            List<Vector3> ls_阵列坐标点 = new List<Vector3>();

            //行列数
            int i = (int)(Mathf.Sqrt((float)numMax) + 0.99f);
            // n is sqrt(numMax) + 0.99 truncated, a ceiling for non-squares: 9 gives 3 and 10
            // gives 4. Example: numMax 5 with spacing 2 gives n = 3 and rows five wide, so all
            // five points fall in row 0 at x = -5, -3, -1, 1, 3 with z = -3 before the offset.
            int a = 0;

            for (int j = 0; j < i; j++)
            {
                for (int k = 0; k < i + 2; k++)
                {
                    if (a >= numMax)
                        break;
                    ls_阵列坐标点.Add(new Vector3
                    {
                        x = -(i + 2) * c间距 / 2 + k * c间距,
                        y = 0,
                        z = -i * c间距 / 2 + j * c间距

                    });
                    a++;
                    if (a >= numMax)
                        break;
                }
            }

            // The block is moved by spots on x and z only; y is forced to 0, so spots.y is
            // ignored.
            for (int i2 = 0; i2 < ls_阵列坐标点.Count; i2++)
            {
                ls_阵列坐标点[i2] = new Vector3
                {
                    x = ls_阵列坐标点[i2].x + spots.x,
                    y = 0,
                    z = ls_阵列坐标点[i2].z + spots.z

                };
            }


            return ls_阵列坐标点;
        }

        /// <summary>
        /// Derives defence from max HP piecewise-linearly: each band multiplies by its own rate,
        /// from 0.002 up to 100 rising to 0.55 up to 10,000,000, and anything larger returns a flat
        /// 10,000,000. Example: 2000 gives 66. The result jumps at band edges, so 100 gives 0.2 but
        /// 101 gives 0.606.
        /// </summary>
        static public float Get防御By血量(float cHpMax)
        {
            float cback;
            if (cHpMax <= 100f)
            {
                cback = cHpMax * 0.002f;
            }
            else if (cHpMax <= 500f)
            {
                cback = cHpMax * 0.006f;
            }
            else if (cHpMax <= 1000)
            {
                cback = cHpMax * 0.012f;
            }
            else if (cHpMax <= 3000)
            {
                cback = cHpMax * 0.033f;
            }
            else if (cHpMax <= 7000)
            {
                cback = cHpMax * 0.066f;
            }
            else if (cHpMax <= 10000)
            {
                cback = cHpMax * 0.12f;
            }
            else if (cHpMax <= 50000)
            {
                cback = cHpMax * 0.25f;
            }
            else if (cHpMax <= 100000)
            {
                cback = cHpMax * 0.35f;
            }
            else if (cHpMax <= 1000000)
            {
                cback = cHpMax * 0.45f;
            }
            else if (cHpMax <= 10000000)
            {
                cback = cHpMax * 0.55f;
            }
            else cback = 10000000;
            return cback;
        }

        /// <summary>
        /// Looks up a fixed headcount for each listed name by exact, case-sensitive string match;
        /// any name not listed returns 1.
        /// </summary>
        static public int Get人口By兵种(string ls_兵种名称)
        {
            if (ls_兵种名称 == "WKz_001民兵" || ls_兵种名称 == "WKz_002民兵" || ls_兵种名称 == "WKz_011长枪" || ls_兵种名称 == "WKz_012长枪" || ls_兵种名称 == "WKz_041剑士" || ls_兵种名称 == "WKz_042剑士" || ls_兵种名称 == "WKz_051锤兵" || ls_兵种名称 == "WKz_052锤兵" || ls_兵种名称 == "WKz_061斧兵" || ls_兵种名称 == "WKz_062斧兵")
            {
                return 1;
            }
            else
            if (ls_兵种名称 == "WKz_101弓箭" || ls_兵种名称 == "WKz_102弓箭")
            {
                return 2;
            }
            else
            if (ls_兵种名称 == "WKz_201法师" || ls_兵种名称 == "WKz_202法师")
            {
                return 5;
            }
            else
            if (ls_兵种名称 == "WKz_301骑兵" || ls_兵种名称 == "WKz_302骑兵")
            {
                return 3;
            }
            else
            if (ls_兵种名称 == "WKz_311骑射" || ls_兵种名称 == "WKz_312骑射")
            {
                return 2;
            }
            else
            if (ls_兵种名称 == "WKz_321法骑" || ls_兵种名称 == "WKz_322法骑")
            {
                return 8;
            }
            else
            if (ls_兵种名称 == "WKz_21战车")
            {
                return 5;
            }
            return 1;
        }
        /// <summary>
        /// 根据当前坐标找到 离目标位置最近的坐标
        /// </summary>
        /// <param name="localSpot"></param>
        /// <param name="aimSpot"></param>
        /// <returns></returns>
        static public Vector3 根据坐标找出最近可以前往的坐标(Vector3 localSpot, Vector3 aimSpot, List<Vector3> c已占格List, int type, float atkRg)
        {
            List<DistanceV3> ls = new List<DistanceV3>();
            // Offsets run from -(int)atkRg up to the last integer below atkRg, so atkRg 2 tests
            // -2..1 on each axis and atkRg 2.5 tests -2..2. Example: aim (5, 0, 5) with atkRg 1
            // tests offsets -1..0, which accept (4,0,5) and (5,0,4) at distance 1 and reject
            // (4,0,4) at about 1.41 and the aim itself.
            for (int i = -(int)atkRg; i < atkRg; i++)
            {
                for (int y = -(int)atkRg; y < atkRg; y++)
                {

                    Vector3 poss = new Vector3()
                    {
                        x = aimSpot.x + i,
                        y = aimSpot.y,
                        z = aimSpot.z + y,
                    };
                    // List.Contains uses Vector3.Equals, an exact component comparison, while !=
                    // on Vector3 is Unity's approximate test. Occupied cells must therefore be
                    // stored with exactly the coordinates generated here, aimSpot plus whole
                    // numbers.
                    if (PotsDistance(aimSpot, poss) <= atkRg && (!c已占格List.Contains(poss)) && poss != aimSpot && poss != Vector3.zero)
                    {
                        ls.Add(new DistanceV3
                        {
                            localDistance = PotsDistance(localSpot, poss),
                            aimDistance = PotsDistance(aimSpot, poss),
                            pos = poss
                        });

                    }

                }
            }

            // Fallback when no cell fits: each pass widens the radius by one, for up to 999
            // passes, and returns the first free cell in scan order. That order starts at the most
            // negative x and z offsets, not at the nearest cell.
            int Num = 1;
            for (; ls.Count == 0 && Num < 1000; Num++)
            {
                for (int j = -(int)(atkRg + Num); j < (atkRg + Num); j++)
                {
                    for (int k = -(int)(atkRg + Num); k < (atkRg + Num); k++)
                    {

                        Vector3 poss = new Vector3()
                        {
                            x = aimSpot.x + j,
                            y = aimSpot.y,
                            z = aimSpot.z + k,
                        };

                        if (PotsDistance(aimSpot, poss) <= atkRg + Num && (!c已占格List.Contains(poss)) && poss != aimSpot && poss != Vector3.zero)
                        {
                            Debug.LogWarning(" [1]  " + poss);
                            return poss;
                        }
                    }
                }
            }
            // The starting best has aimDistance 0 for type 2 and 1000 otherwise, so the first real
            // candidate replaces it whenever atkRg is below 1000. Its localDistance of 0 means it
            // can never win a tie.
            DistanceV3 ss = new DistanceV3
            {
                aimDistance = type == 2 ? 0 : 1000,
                localDistance = 0,
                pos = Vector3.zero,
            };
            // Type 2 keeps the largest aimDistance, which places the unit toward the edge of its
            // range; other types keep the smallest, moving as close to the target as a free cell
            // allows.
            if (type == 2)
            {
                foreach (DistanceV3 item in ls)
                {
                    if (item.aimDistance > ss.aimDistance && item.pos != Vector3.zero)
                    {
                        ss.update(item);
                    }
                    else if (item.aimDistance == ss.aimDistance)
                    {
                        if (item.localDistance < ss.localDistance && item.pos != Vector3.zero)
                        {
                            ss.update(item);
                        }
                    }
                }

                if (ss.pos != Vector3.zero)
                {
                    Debug.LogWarning(" [2] - 1  " + ss.pos);
                    return ss.pos;
                }
                Debug.LogWarning(" [2] - 2  " + ss.pos);
                // Reached only when no candidate existed and the widening search also found
                // nothing, so the unit keeps its position.
                return localSpot;

            }
            else
            {
                foreach (DistanceV3 item in ls)
                {
                    if (item.aimDistance < ss.aimDistance && item.pos != Vector3.zero)
                    {
                        ss.update(item);
                    }
                    else if (item.aimDistance == ss.aimDistance)
                    {
                        if (item.localDistance < ss.localDistance && item.pos != Vector3.zero)
                        {
                            ss.update(item);
                        }
                    }
                }

                if (ss.pos != Vector3.zero)
                {
                    Debug.LogWarning(" [3] - 1  " + ss.pos + "  index " + Num);
                    return ss.pos;
                }
                Debug.LogWarning(" [3] - 2  " + ss.pos + "  index " + Num);
                // Same outcome as the type 2 branch: with no candidate at all, the unit stays at
                // localSpot.
                return localSpot;
            }
        }
        /// <summary>
        /// Computes the plain Euclidean distance through Math.Sqrt in double, which matches
        /// Vector3.Distance up to float rounding. Cells one step apart give 1, and diagonal
        /// neighbours give about 1.414.
        /// </summary>
        static public float PotsDistance(Vector3 p1, Vector3 p2)
        {
            Vector3 v = p2 - p1;
            return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
        }


        /// <summary>
        /// 根据当前坐标找到 离目标位置最近的坐标
        /// </summary>
        /// <param name="localSpot"></param>
        /// <param name="aimSpot"></param>
        /// <returns></returns>
        static public Vector3 根据坐标找出最近可以前往的坐标(Vector3 localSpot, List<Vector3> aimSpot, List<Vector3> c已占格List, int type, float atkRg)
        {
            List<List<Utils.DistanceV3>> ls = new List<List<Utils.DistanceV3>>();

            for (int i2 = 0; i2 < aimSpot.Count; i2++)
            {
                List<DistanceV3> ls2 = new List<DistanceV3>();
                for (int i = -(int)atkRg; i < atkRg; i++)
                {
                    for (int y = -(int)atkRg; y < atkRg; y++)
                    {

                        Vector3 poss = new Vector3()
                        {
                            x = aimSpot[i2].x + i,
                            y = aimSpot[i2].y,
                            z = aimSpot[i2].z + y,
                        };
                        if (PotsDistance(poss, aimSpot[i2]) <= atkRg && (!c已占格List.Contains(poss)) && poss != aimSpot[i2] && poss != Vector3.zero)
                        {
                            ls2.Add(new DistanceV3
                            {
                                aimDistance = PotsDistance(poss, aimSpot[i2]),
                                localDistance = PotsDistance(poss, localSpot),
                                pos = poss
                            });

                        }

                    }
                }
                ls.Add(ls2);
            }

            int Num = 1;
            int aaNum = 0;
            // aaNum totals the candidates over all targets; only a total of zero starts the
            // widening search.
            foreach (List<Utils.DistanceV3> item in ls)
            {
                if (item.Count > 0)
                {
                    aaNum += item.Count;

                }
            }
            // The widening search checks each target in turn at every radius, so the first free
            // cell returned belongs to the earliest target in aimSpot order that has one within
            // the enlarged radius.
            for (; aaNum == 0 && Num < 1000; Num++)
            {
                for (int i2 = 0; i2 < aimSpot.Count; i2++)
                {

                    for (int i = -(int)(atkRg + Num); i < (atkRg + Num); i++)
                    {
                        for (int y = -(int)(atkRg + Num); y < (atkRg + Num); y++)
                        {

                            Vector3 poss = new Vector3()
                            {
                                x = aimSpot[i2].x + i,
                                y = aimSpot[i2].y,
                                z = aimSpot[i2].z + y,
                            };
                            if (PotsDistance(poss, aimSpot[i2]) <= atkRg + Num && (!c已占格List.Contains(poss)) && poss != aimSpot[i2] && poss != Vector3.zero)
                            {
                                return poss;
                            }
                        }
                    }
                }
            }
            DistanceV3 ss = new DistanceV3
            {
                aimDistance = type == 2 ? 0 : 1000,
                localDistance = 0,
                pos = Vector3.zero,
            };
            if (type == 2)
            {
                foreach (List<Utils.DistanceV3> iiitem in ls)
                {
                    foreach (DistanceV3 item in iiitem)
                    {
                        if (item.aimDistance > ss.aimDistance && item.pos != Vector3.zero)
                        {
                            ss.update(item);
                        }
                        else if (item.aimDistance == ss.aimDistance)
                        {
                            if (item.localDistance < ss.localDistance && item.pos != Vector3.zero)
                            {
                                ss.update(item);
                            }
                        }
                    }
                }
                if (ss.pos != Vector3.zero)
                {

                    return ss.pos;
                }
                // Keeps the unit in place when no candidate survived.
                return localSpot;

            }
            else
            {
                foreach (List<Utils.DistanceV3> iiitem in ls)
                {
                    foreach (DistanceV3 item in iiitem)
                    {
                        if (item.aimDistance < ss.aimDistance && item.pos != Vector3.zero)
                        {
                            ss.update(item);
                        }
                        else if (item.aimDistance == ss.aimDistance)
                        {
                            if (item.localDistance < ss.localDistance && item.pos != Vector3.zero)
                            {
                                ss.update(item);
                            }
                        }
                    }
                }

                if (ss.pos != Vector3.zero)
                {

                    Debug.LogWarning(" [3] - 1  " + ss.pos + "  index " + Num);
                    return ss.pos;
                }
                Debug.LogWarning(" [3] - 2  " + ss.pos + "  index " + Num);
                return localSpot;
            }

        }
        /// <summary>
        /// 寻找最近的坐标 武林锤
        /// </summary>
        /// <param name="localSpot"></param>
        /// <param name="aimSpot"></param>
        /// <param name="c已占格List"></param>
        /// <param name="type"></param>
        /// <param name="atkRg"></param>
        /// <returns></returns>
        static public Vector3 New根据坐标找出最近可以前往的坐标(Vector3 localSpot, List<Vector3> aimSpot, List<Vector3> c已占格List, int type, float atkRg)
        {
            List<List<Utils.DistanceV3>> ls = new List<List<Utils.DistanceV3>>();
            for (int i = -(int)atkRg; i < atkRg; i++)
            {
                for (int y = -(int)atkRg; y < atkRg; y++)
                {
                    List<DistanceV3> ls2 = new List<DistanceV3>();
                    for (int i2 = 0; i2 < aimSpot.Count; i2++)
                    {
                        Vector3 poss = new Vector3()
                        {
                            x = aimSpot[i2].x + i,
                            y = aimSpot[i2].y,
                            z = aimSpot[i2].z + y,
                        };
                        if (PotsDistance(poss, aimSpot[i2]) <= atkRg && (!c已占格List.Contains(poss)) && poss != aimSpot[i2] && poss != Vector3.zero)
                        {
                            ls2.Add(new DistanceV3
                            {
                                aimDistance = PotsDistance(poss, aimSpot[i2]),
                                localDistance = PotsDistance(poss, localSpot),
                                pos = poss
                            });

                        }

                    }
                    ls.Add(ls2);
                }
            }

            int Num = 1;
            int aaNum = 0;
            foreach (List<Utils.DistanceV3> item in ls)
            {
                if (item.Count > 0)
                {
                    aaNum += item.Count;

                }
            }
            for (; aaNum == 0 && Num < 1000; Num++)
            {
                for (int i = -(int)(atkRg + Num); i < (atkRg + Num); i++)
                {
                    for (int y = -(int)(atkRg + Num); y < (atkRg + Num); y++)
                    {
                        for (int i2 = 0; i2 < aimSpot.Count; i2++)
                        {

                            Vector3 poss = new Vector3()
                            {
                                x = aimSpot[i2].x + i,
                                y = aimSpot[i2].y,
                                z = aimSpot[i2].z + y,
                            };
                            if (PotsDistance(poss, aimSpot[i2]) <= atkRg + Num && (!c已占格List.Contains(poss)) && poss != aimSpot[i2] && poss != Vector3.zero)
                            {
                                return poss;
                            }
                        }
                    }
                }
            }
            DistanceV3 ss = new DistanceV3
            {
                aimDistance = type == 2 ? 0 : 1000,
                localDistance = 0,
                pos = Vector3.zero,
            };
            if (type == 2)
            {
                foreach (List<Utils.DistanceV3> iiitem in ls)
                {
                    foreach (DistanceV3 item in iiitem)
                    {
                        if (item.aimDistance > ss.aimDistance && item.pos != Vector3.zero)
                        {
                            ss.update(item);
                        }
                        else if (item.aimDistance == ss.aimDistance)
                        {
                            if (item.localDistance < ss.localDistance && item.pos != Vector3.zero)
                            {
                                ss.update(item);
                            }
                        }
                    }
                }
                if (ss.pos != Vector3.zero)
                {

                    return ss.pos;
                }
                return localSpot;

            }
            else
            {
                // Exact ties on both distances keep the candidate met first, which in this loop
                // order is the one with the more negative offset.
                foreach (List<Utils.DistanceV3> iiitem in ls)
                {
                    foreach (DistanceV3 item in iiitem)
                    {
                        if (item.aimDistance < ss.aimDistance && item.pos != Vector3.zero)
                        {
                            ss.update(item);
                        }
                        else if (item.aimDistance == ss.aimDistance)
                        {
                            if (item.localDistance < ss.localDistance && item.pos != Vector3.zero)
                            {
                                ss.update(item);
                            }
                        }
                    }
                }

                if (ss.pos != Vector3.zero)
                {

                    Debug.LogWarning(" [3] - 1  " + ss.pos + "  index " + Num);
                    return ss.pos;
                }
                Debug.LogWarning(" [3] - 2  " + ss.pos + "  index " + Num);
                return localSpot;
            }

        }
        /// <summary>
        /// For each offset, this variant keeps only the best cell across all targets, then narrows
        /// those winners to a band near the best target distance and returns the one closest to
        /// localSpot. Only types 1 and 2 can replace the empty starting best, so with any other
        /// type no winner is stored and the search goes straight to the widening fallback.
        /// </summary>
        static public Vector3 New根据坐标找出最近可以前往的坐标2(Vector3 localSpot, List<Vector3> aimSpot, List<Vector3> c已占格List, int type, float atkRg)
        {
            List<DistanceV3> ls = new List<DistanceV3>();
            for (int i = -(int)atkRg; i < atkRg; i++)
            {
                for (int y = -(int)atkRg; y < atkRg; y++)
                {
                    DistanceV3 ss = new DistanceV3
                    {
                        aimDistance = type == 2 ? 0 : 1000,
                        localDistance = 0,
                        pos = Vector3.zero,
                    };
                    for (int i2 = 0; i2 < aimSpot.Count; i2++)
                    {
                        Vector3 poss = new Vector3()
                        {
                            x = aimSpot[i2].x + i,
                            y = aimSpot[i2].y,
                            z = aimSpot[i2].z + y,
                        };
                        DistanceV3 ssss = new DistanceV3()
                        {
                            aimDistance = PotsDistance(poss, aimSpot[i2]),
                            localDistance = PotsDistance(poss, localSpot),
                            pos = poss
                        };


                        if (PotsDistance(poss, aimSpot[i2]) <= atkRg && (!c已占格List.Contains(poss)) && poss != Vector3.zero && !ls.Contains(ssss)
                                && poss != aimSpot[i2] && poss != Vector3.zero)
                        {
                            // Within one offset, every target gives the same aimDistance, the
                            // length of that offset. The type test therefore admits only the first
                            // valid cell, and later targets replace it only when they are nearer
                            // to localSpot.
                            if (((type == 1 && ss.aimDistance > ssss.aimDistance)) || ((type == 2 && ss.aimDistance < ssss.aimDistance))
                                 || (ss.aimDistance == ssss.aimDistance && ss.localDistance > ssss.localDistance))
                                ss.update(ssss);
                        }
                    }
                    if (!ls.Contains(ss) && ss.pos != Vector3.zero)
                    {
                        ls.Add(ss);
                    }

                }
            }

            int Num = 1;
            for (; ls.Count == 0 && Num < 1000; Num++)
            {
                for (int i = -(int)(atkRg + Num); i < (atkRg + Num); i++)
                {
                    for (int y = -(int)(atkRg + Num); y < (atkRg + Num); y++)
                    {
                        for (int i2 = 0; i2 < aimSpot.Count; i2++)
                        {

                            Vector3 poss = new Vector3()
                            {
                                x = aimSpot[i2].x + i,
                                y = aimSpot[i2].y,
                                z = aimSpot[i2].z + y,
                            };
                            if (PotsDistance(poss, aimSpot[i2]) <= atkRg + Num && (!c已占格List.Contains(poss)) && poss != aimSpot[i2] && poss != Vector3.zero)
                            {
                                return poss;
                            }
                        }
                    }
                }
            }
            // Band selection: type 2 sorts by target distance in descending order and keeps every
            // winner within 1.1 of the largest, while other types sort in ascending order and keep
            // those below the smallest plus 1. Example for type 1 with target distances 1, 1.41
            // and 2: the band keeps 1 and 1.41, and whichever of those is nearer to localSpot
            // wins.
            List<DistanceV3> lss = new List<DistanceV3>();
            if (type == 2)
            {
                ls = ls.OrderByDescending(p => p.aimDistance).ToList();
                foreach (DistanceV3 item in ls)
                {
                    if (item.aimDistance >= ls[0].aimDistance - 1.1f)
                    {
                        lss.Add(item);
                    }
                }
            }
            else
            {
                ls = ls.OrderBy(p => p.aimDistance).ToList();
                foreach (DistanceV3 item in ls)
                {
                    if (item.aimDistance >= ls[0].aimDistance && item.aimDistance < ls[0].aimDistance + 1)
                    {
                        lss.Add(item);
                    }
                }
            }

            lss = lss.OrderBy(it => it.localDistance).ToList();

            // Empty only when no winner was stored and the fallback also found nothing, in which
            // case the unit keeps its position.
            if (lss.Count == 0)
            {
                return localSpot;
            }
            return lss[0].pos;
        }
        /// <summary>
        /// 在中心周围按圈数生成敌人坐标
        /// </summary>
        /// <param name="c中心"></param>
        /// <param name="c敌人数量"></param>
        /// <returns></returns>
        static public List<Vector3> 在目标周围生成一圈敌人(Vector3 c中心, int c敌人数量, int c圈数, float c间隔, float c半径)
        {
            List<Vector3> back = new List<Vector3>();

            if (c敌人数量 / c圈数 > 1)
            {
                for (int i = 0; i < c敌人数量 / c圈数 + c敌人数量 % c圈数; i++)
                {
                    double a = 2 * Math.PI * c圈数 / c敌人数量;
                    back.Add(new Vector3((float)(c中心.x + c半径 * Math.Sin(a * i)), c中心.y, (float)(c中心.z + c半径 * Math.Cos(a * i))));
                }
                for (int ii = 1; ii < c圈数; ii++)
                {
                    for (int i = 0; i < c敌人数量 / c圈数; i++)
                    {
                        double a = 2 * Math.PI * c圈数 / c敌人数量;
                        back.Add(new Vector3((float)(c中心.x + (c半径 + ii * c间隔) * Math.Sin(a * i)), c中心.y, (float)(c中心.z + (c半径 + ii * c间隔) * Math.Cos(a * i))));
                    }
                }
            }
            else
            {
                // Used when integer division gives at most one point per ring, as with 5 points in
                // 3 rings, or for a single point. All points then go on one ring at c半径, evenly
                // spaced by 2π / c敌人数量, and zero points give an empty list.
                for (int i = 0; i < c敌人数量; i++)
                {
                    double a = 2 * Math.PI / c敌人数量;
                    back.Add(new Vector3((float)(c中心.x + c半径 * Math.Sin(a * i)), c中心.y, (float)(c中心.z + c半径 * Math.Cos(a * i))));
                }

            }

            return back;
        }
        /// <summary>
        /// 根据目标位置已我为镜像轴的对称点
        /// </summary>
        /// <param name="localSpot"></param>
        /// <param name="aimSpot"></param>
        /// <returns></returns>
        static public Vector3 根据目标位置已我为镜像轴的对称点(Vector3 localSpot, Vector3 aimSpot)
        {
            return 2 * localSpot - aimSpot;
        }

        /// <summary>
        /// 根据目标位置 自己 和转动的角度 求下一个坐标点 
        /// </summary>
        /// <param name="localSpot"></param>
        /// <param name="aimSpot"></param>
        /// <returns></returns>
        static public Vector3 根据目标位置当前位置和角度返回下个位置(Vector3 aimSpot, Vector3 localSpot, float c角度)
        {
            double angle = Math.PI * c角度 / 180.0;
            double x2 = aimSpot.x + (localSpot.x - aimSpot.x) * Math.Cos(angle) + (localSpot.z - aimSpot.z) * Math.Sin(angle);
            double z2 = aimSpot.z + (localSpot.z - aimSpot.z) * Math.Cos(angle) - (localSpot.x - aimSpot.x) * Math.Sin(angle);
            return new Vector3((float)x2, aimSpot.y, (float)z2);
        }
        /// <summary>
        /// Mutable record of a candidate cell and its distances to the target and to the mover,
        /// shared by the position finders. Because it is a class, update copies the three fields,
        /// so the running best stays a separate object from the candidate it copied.
        /// </summary>
        private class DistanceV3
        {
            public float aimDistance = 0;
            public float localDistance = 0;
            public Vector3 pos = Vector3.zero;

            public void update(DistanceV3 data)
            {
                aimDistance = data.aimDistance;
                localDistance = data.localDistance;
                pos = data.pos;
            }
        }


    }
}
