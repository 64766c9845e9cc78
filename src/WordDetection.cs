using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// 敏感词检测 over the word list of the MinGanCi resource (NetManager.Start). Words match without
/// regard to case; before Init nothing matches.
/// </summary>
public static class WordDetection
{
    private static string[] words = new string[0];

    public static void Init(string[] wordList)
    {
        words = wordList.Select(w => w.Trim()).Where(w => w.Length > 0).Distinct().ToArray();
    }

    /// <summary>
    /// The text with every character of every listed word in it replaced by mask.
    /// </summary>
    public static string Filter(string text, string mask = "*")
    {
        bool[] hit = new bool[text.Length];
        foreach (string word in words)
        {
            for (int i = text.IndexOf(word, StringComparison.OrdinalIgnoreCase); i >= 0; i = text.IndexOf(word, i + 1, StringComparison.OrdinalIgnoreCase))
            {
                for (int j = i; j < i + word.Length; j++) hit[j] = true;
            }
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            if (hit[i]) sb.Append(mask); else sb.Append(text[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// The listed words that the text contains.
    /// </summary>
    public static List<string> DetectIllegalWords(string text)
    {
        return words.Where(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
    }
}
