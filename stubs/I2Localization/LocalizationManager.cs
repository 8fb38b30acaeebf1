// Stand-in for I2 Localization (I2.Loc.LocalizationManager): language saved in PlayerPrefs, terms read from Localization.csv next to the running assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        const string LanguageKey = "I2 Language";
        static List<string> languages;
        static Dictionary<string, List<string>> terms;

        public static string CurrentLanguage
        {
            get { return PlayerPrefs.HasKey(LanguageKey) ? PlayerPrefs.GetString(LanguageKey) : "English"; }
            // Setting the language here only saves it, while I2 also re-localizes the Localize
            // components already shown.
            set { PlayerPrefs.SetString(LanguageKey, value); PlayerPrefs.Save(); }
        }

        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            if (terms == null)
                Load(Path.Combine(AppContext.BaseDirectory, "Localization.csv"));
            List<string> row;
            // A missing term gives back the term itself here, where I2 returns null.
            if (Term == null || !terms.TryGetValue(Term, out row))
                return Term;
            // FixForRTL, applyParameters and the other options are ignored, while I2 applies
            // right-to-left fixing and parameter substitution.
            int col = languages.IndexOf(overrideLanguage ?? CurrentLanguage);
            string text = col > 0 && col < row.Count ? row[col] : "";
            if (text.Length == 0 && row.Count > 1)
                text = row[1];
            return text;
        }

        static void Load(string path)
        {
            languages = new List<string>();
            terms = new Dictionary<string, List<string>>();
            if (!File.Exists(path))
                return;
            List<List<string>> rows = ParseCsv(File.ReadAllText(path));
            if (rows.Count == 0)
                return;
            languages = rows[0];
            for (int i = 1; i < rows.Count; i++)
                if (rows[i][0].Length > 0)
                    terms[rows[i][0]] = rows[i];
        }

        // RFC 4180: fields separated by commas, optionally quoted; "" inside quotes is a quote; quoted fields may hold commas and newlines.
        static List<List<string>> ParseCsv(string s)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    if (c != '"') field.Append(c);
                    else if (i + 1 < s.Length && s[i + 1] == '"') { field.Append('"'); i++; }
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { row.Add(field.ToString()); field.Clear(); }
                else if (c == '\n')
                {
                    row.Add(field.ToString()); field.Clear();
                    rows.Add(row); row = new List<string>();
                }
                else if (c != '\r') field.Append(c);
            }
            if (field.Length > 0 || row.Count > 0) { row.Add(field.ToString()); rows.Add(row); }
            return rows;
        }
    }
}
