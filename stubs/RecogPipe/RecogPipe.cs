// Stands in for the speech recognizer (RecogPipe_vc9). There is no microphone: the utterance is
// the text of TALDERIA_VR_HEARD or, if that is unset, the first line of the file named by
// TALDERIA_VR_HEARD_FILE (the line is removed, so utterances can be queued one per line).
// It ranks the dictionary's phrases (one per line) by edit-distance similarity to that text and
// writes the best three as "phrase[!*@]score" lines, best first; score = 3 * similarity, so an
// exact match scores 3.0. Nothing heard: empty result file. Like a listener waiting for the
// silence that ends speech, a run takes at least a second.
// Usage: RecogPipe_vc9 "<result file>" "<dictionary>"
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

class RecogPipe
{
    static int Main(string[] args)
    {
        Thread.Sleep(1000);
        string heard = Heard();
        List<string> lines = new List<string>();
        if (heard.Length > 0)
        {
            lines = File.ReadAllLines(args[1]).Where(p => p.Trim().Length > 0)
                .Select(p => new KeyValuePair<string, double>(p.Trim(), 3 * Similarity(Normalize(p), heard)))
                .OrderByDescending(kv => kv.Value).Take(3)
                .Select(kv => kv.Key + "[!*@]" + kv.Value.ToString("0.00")).ToList();
        }
        File.WriteAllLines(args[0], lines);
        return 0;
    }

    static string Heard()
    {
        string text = Environment.GetEnvironmentVariable("TALDERIA_VR_HEARD");
        string file = Environment.GetEnvironmentVariable("TALDERIA_VR_HEARD_FILE");
        if (text == null && !string.IsNullOrEmpty(file) && File.Exists(file))
        {
            List<string> queue = File.ReadAllLines(file).ToList();
            if (queue.Count > 0)
            {
                text = queue[0];
                queue.RemoveAt(0);
                File.WriteAllLines(file, queue);
            }
        }
        return Normalize(text ?? string.Empty);
    }

    // Lower case, no accents, "_" as a space, single spaces.
    static string Normalize(string s)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in s.Replace('_', ' ').ToLowerInvariant().Normalize(NormalizationForm.FormD))
            if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                sb.Append(c);
        return string.Join(" ", sb.ToString().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
    }

    // 1 - Levenshtein distance / length of the longer text.
    static double Similarity(string a, string b)
    {
        int[,] d = new int[a.Length + 1, b.Length + 1];
        for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
        for (int j = 0; j <= b.Length; j++) d[0, j] = j;
        for (int i = 1; i <= a.Length; i++)
            for (int j = 1; j <= b.Length; j++)
                d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
        return 1.0 - (double)d[a.Length, b.Length] / Math.Max(Math.Max(a.Length, b.Length), 1);
    }
}
