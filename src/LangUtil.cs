/*
 * A persistent singleton component that loads localization text files into key-value dictionaries:
 * one for the current language and one for English. Refresh picks the tag for the system language
 * through LangHelper, fills the English table first and the main table second. Lines have the form
 * key`value, and Arabic values are reordered and reshaped as they load. Lookups return null for
 * missing keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LuaFramework;

public class LangUtil : MonoBehaviour {
    /// <summary>
    /// Set in Awake; GetInstance returns null until a LangUtil component has woken.
    /// </summary>
    public static LangUtil m_langUtil;

    public string m_sLang;

    /// <summary>
    /// Overwritten by Refresh with the system language's tag, so this initial value only matters
    /// before then.
    /// </summary>
    public string m_sDefaultLang = "cn";

    /// <summary>
    /// Tag that is loaded instead when the file for the requested language does not exist.
    /// </summary>
    public string m_sSubstituteLang = "en";

    private Dictionary<string, string> m_Dictionary;

    private Dictionary<string, string> m_DicEnglish;

    protected LangUtil() {
        m_Dictionary = new Dictionary<String, String>();
        m_DicEnglish = new Dictionary<String, String>();
    }

    public static LangUtil GetInstance() {
        return m_langUtil;
    }

    /// <summary>
    /// The first instance survives scene loads and loads its tables; any later copy destroys its
    /// own GameObject, so only one set of tables exists.
    /// </summary>
    public void Awake() {
        if (m_langUtil == null) {
            DontDestroyOnLoad(gameObject);
            m_langUtil = this;
            this.Refresh();
        } else if (m_langUtil != this) {
            Destroy(gameObject);
        }
    }

    public void UpdateLangs() {
        UpdateLangs(m_sLang);
    }

    public void UpdateLangs(String sLang) {
        UpdateLang(sLang, m_Dictionary);
    }

    public void UpdateEnglish(String sLang) {
        UpdateLang(sLang, m_DicEnglish);
    }

    private void UpdateLang(string sLang, Dictionary<string, string> _dic) {
        // m_sLang is set even when filling the English table, so Refresh must load English before
        // the main language for m_sLang to end up holding the main tag.
        this.m_sLang = sLang;
        _dic.Clear();

        // Files are looked up under "Localization" by tag, e.g. "fr"; if that file is missing,
        // m_sLang falls back to the substitute tag and is loaded again.
        TextAsset textAsset = ResourceManager.StaticLoadObject("Localization", m_sLang, "txt") as TextAsset;
        if (textAsset == null) {
            this.m_sLang = m_sSubstituteLang;
        }
        textAsset = ResourceManager.StaticLoadObject("Localization", m_sLang, "txt") as TextAsset;
        String[] lines = textAsset.text.Split(new char[] { '\n' });

        int i = 0;
        string line;
        string[] kv;
        bool bNeedReverseWord = (m_sLang == "sa");

        for (i = 0; i < lines.Length; i++) {
            line = lines[i];
            // Lines that are fully empty are skipped; a line holding only "\r" becomes empty after
            // the Replace below and is dropped by the kv length check.
            if (line == String.Empty) {
                continue;
            }

            line = line.Replace("\r", String.Empty);
            // A literal backslash-n in the file becomes a real newline in the value.
            line = line.Replace(@"\n", "\n");
            kv = line.Split(new char[] { '`' });
            // Only the first backtick separates key from value; later ones are put back into the
            // value, so "a`b`c" stores key "a" with value "b`c".
            if (kv.Length > 2)
            {
                for (int j = 2; j < kv.Length; ++j)
                {
                    kv[1] += '`';
                    kv[1] += kv[j];
                }
            }
            if (kv.Length >= 2) {
                string value = kv[1];
                // Arabic values are reshaped unless the key contains "0" or the value holds a
                // "{0}" placeholder. Multi-line values first have their line order reversed, e.g.
                // "L1\nL2\nL3" becomes "L3\nL2\nL1".
                if (bNeedReverseWord && !kv[0].Contains("0") && !value.Contains("{0}")) {
                   if (value.Contains("\n")) {
                        string[] valueLines =value.Split(new char[] { '\n' });
                        value = string.Empty;
                        for (int j = valueLines.Length-1; j>0; j--) {
                            value += valueLines[j];
                            value += "\n";
                        }
                        value += valueLines[0];
                    }
                    value = ArabicSupport.ArabicFixer.Fix(value);
                }
                // A key that repeats overwrites its earlier value, so the last line for a key
                // wins.
                _dic[kv[0]] = value;
            }
        }
    }

    public string LocalizeEnglish(String key) {
        if (key == null) {
            return null;
        }

        if (this.m_DicEnglish.ContainsKey(key)) {
            return this.m_DicEnglish[key];
        }
        return null;
    }

    public string Localize(String key) {
        if (key == null) {
            return null;
        }

        if (this.m_Dictionary.ContainsKey(key)) {
            return this.m_Dictionary[key];
        }
        return null;
    }

    /// <summary>
    /// Reverse lookup that returns the first key whose value matches; if nothing matches, the value
    /// itself is returned, so the result is never null for non-null input.
    /// </summary>
    public string GetKeyFromLocalize(string value) {
        if (value == null) {
            return null;
        }
        if (this.m_Dictionary.ContainsValue(value)) {
            foreach (KeyValuePair<string, string> pair in m_Dictionary) {
                if (pair.Value == value) {
                    return pair.Key;
                }
            }
        }

        return value;
    }

    public string LocalizeFormat(String key, params object[] args) {
        try {
            if (this.m_Dictionary.ContainsKey(key)) {
                // If formatting throws, for example because there are fewer arguments than
                // placeholders, the catch returns the raw unformatted string.
                return String.Format(this.m_Dictionary[key], args);
            }
            return null;
        } catch {
            return this.m_Dictionary[key];
        }
    }

    public void Refresh() {
        // The system language name goes through LangHelper, so an unsupported system language ends
        // up as "en".
        m_sDefaultLang = LangHelper.Instance.GetLanguageTag(Application.systemLanguage.ToString());

        UpdateEnglish(LangHelper.Instance.GetLanguageTag(SystemLanguage.English.ToString()));
        UpdateLangs(m_sDefaultLang);
    }
}
