/*
 * Maps Unity SystemLanguage names to short language tags and back, using one fixed table built
 * when the singleton is first accessed. Both lookups are linear scans that return the first match,
 * so the order of the table decides which entry wins for tags that repeat. Unknown input falls
 * back to English.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 国际化支持helper
 **/
public class LangHelper {
    private static LangHelper _instance;

    private List<LanguageInfo> langInfos = new List<LanguageInfo>();

    private LangHelper (){
        // Chinese and ChineseSimplified both map to "cn"; because Chinese comes first,
        // GetFullLanguageByTag("cn") returns "Chinese".
        langInfos.Add(new LanguageInfo(SystemLanguage.Chinese, "cn"));
        langInfos.Add(new LanguageInfo(SystemLanguage.ChineseSimplified, "cn"));
        langInfos.Add(new LanguageInfo(SystemLanguage.ChineseTraditional, "tw"));
        langInfos.Add(new LanguageInfo(SystemLanguage.English, "en"));
        langInfos.Add(new LanguageInfo(SystemLanguage.French, "fr"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Russian, "ru"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Spanish, "es"));
        langInfos.Add(new LanguageInfo(SystemLanguage.German, "de"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Thai, "th"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Indonesian, "id"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Portuguese, "pt"));
        // Arabic uses the tag "sa", which LangUtil checks to turn on its right-to-left handling.
        langInfos.Add(new LanguageInfo(SystemLanguage.Arabic, "sa"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Italian, "it"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Japanese, "jp"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Korean, "ko"));
        langInfos.Add(new LanguageInfo(SystemLanguage.Turkish, "tr"));
    }

    public static LangHelper Instance {
        get {
            if (_instance == null) {
                _instance = new LangHelper();
            }
            return _instance;
        }
    }

    /// <summary>
    /// name is the enum's ToString() form, the same string that
    /// Application.systemLanguage.ToString() produces, which is what callers pass in.
    /// </summary>
    private class LanguageInfo {
        public SystemLanguage lang;
        public string name;
        public string tag;

        public LanguageInfo(SystemLanguage inLang, string inTag) {
            lang = inLang;
            name = lang.ToString();
            tag = inTag;
        }
    }

    /// <summary>
    /// Example: "French" gives "fr", while a language missing from the table, such as "Dutch",
    /// gives "en".
    /// </summary>
    public string GetLanguageTag(string language) {
        foreach(LanguageInfo pair in langInfos) {
            if (pair.name == language) {
                return pair.tag;
            }
        }
        return "en";
    }

    /// <summary>
    /// Reverse lookup by tag, e.g. "tw" gives "ChineseTraditional"; an unknown tag gives "English".
    /// </summary>
    public string GetFullLanguageByTag(string tag) {
        foreach(LanguageInfo pair in langInfos) {
            if (pair.tag == tag) {
                return pair.name;
            }
        }
        return "English";
    }
}
