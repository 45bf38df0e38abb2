/*
 * Translates between locale ids of the form language_REGION and the display names shown in the TTS
 * language picker, over a fixed table of 29 pairs. ConvertIdToLang turns an id from the voice list
 * into a label, and ConvertLangToId turns a label chosen in the picker back into an id, so the two
 * methods must stay mirror images of each other. Both compare whole strings exactly and return
 * null for anything outside the table, and nothing changes after type initialization.
 */
using System;

namespace SettingTts
{
    /// <summary>
    /// Holds no mutable state, since every member is a read-only name field or a pure lookup, so
    /// calls need no setup or ordering.
    /// </summary>
    static class LanguageConverter
    {
        /// <summary>
        /// Each name is both a picker label and the key for the reverse lookup, so all 29 must stay
        /// distinct; if two ids shared a name, ConvertLangToId would always return the one it tests
        /// first.
        /// </summary>
        static readonly String LANG_EN_US = "English";                      // "en_US"
        static readonly String LANG_KO_KR = "한국어";                        // "ko_KR"
        static readonly String LANG_DE_DE = "Deutsch";                       // "de_DE"
        static readonly String LANG_FR_FR = "Français";                      // "fr_FR"
        static readonly String LANG_IT_IT = "Italiano";                      // "it_IT"
        static readonly String LANG_ES_ES = "Español";                       // "es_ES"
        static readonly String LANG_ZH_CN = "简体中文";                      // "zh_CN"
        /// <summary>
        /// Regional English variants carry a suffix so they stay distinct from the plain name used
        /// for en_US; en_GB maps to this string and back to en_GB, never to en_US.
        /// </summary>
        static readonly String LANG_EN_GB = "English (United Kingdom)";     // "en_GB"
        static readonly String LANG_RU_RU = "Pусский";                      // "ru_RU"
        static readonly String LANG_JA_JP = "日本語";                        // "ja_JP"
        static readonly String LANG_PT_BR = "Português (Brasil)";           // "pt_BR"
        static readonly String LANG_PT_PT = "Português (Portugal)";         // "pt_PT"
        /// <summary>
        /// The three Spanish entries differ only in their suffix, which keeps es_ES, es_MX and
        /// es_US separately selectable after the round trip through the picker.
        /// </summary>
        static readonly String LANG_ES_MX = "Español (Méjico)";             // "es_MX"
        static readonly String LANG_ES_US = "Español (Estados Unidos)";     // "es_US"
        static readonly String LANG_EL_GR = "Ελληνικά";                     // "el_GR"
        /// <summary>
        /// zh_TW and zh_HK share the same leading text and differ only in the parenthesised region,
        /// so editing one to match the other would merge the two ids on the way back.
        /// </summary>
        static readonly String LANG_ZH_TW = "繁体中文(台湾)";               // "zh_TW"
        static readonly String LANG_NB_NO = "Norsk";                        // "nb_NO"
        static readonly String LANG_ZH_HK = "繁体中文(香港)";               // "zh_HK"
        static readonly String LANG_PL_PL = "Polski";                       // "pl_PL"
        static readonly String LANG_HU_HU = "Magyar";                       // "hu_HU"
        static readonly String LANG_CS_CZ = "Čeština";                      // "cs_CZ"
        static readonly String LANG_FI_FI = "Suomi";                        // "fi_FI"
        static readonly String LANG_HI_IN = "हिन्दी";                        // "hi_IN"
        static readonly String LANG_EN_IN = "English (India)";              // "en_IN"
        static readonly String LANG_SV_SE = "Svenska";                      // "sv_SE"
        static readonly String LANG_DA_DK = "Dansk";                        // "da_DK"
        static readonly String LANG_TR_TR = "Türkçe";                       // "tr_TR"
        static readonly String LANG_SK_SK = "Slovenčina";                   // "sk_SK"
        static readonly String LANG_NL_NL = "Nederlands";                   // "nl_NL"


        /// <summary>
        /// Maps a locale id to its display name by testing it against each known id in turn with
        /// exact, case-sensitive equality. For example "ko_KR" gives the Korean name, while
        /// "ko_kr", "ko-KR", null or any unlisted id match nothing and yield null, so a caller that
        /// adds the result to a list may add a null entry.
        /// </summary>
        public static string ConvertIdToLang(string id)
        {
            // The tests follow the field order, but because the ids are unique the order never
            // changes the result.
            if (id == "en_US")
                return LANG_EN_US;
            else if (id == "ko_KR")
                return LANG_KO_KR;
            else if (id == "de_DE")
                return LANG_DE_DE;
            else if (id == "fr_FR")
                return LANG_FR_FR;
            else if (id == "it_IT")
                return LANG_IT_IT;
            else if (id == "es_ES")
                return LANG_ES_ES;
            else if (id == "zh_CN")
                return LANG_ZH_CN;
            else if (id == "en_GB")
                return LANG_EN_GB;
            else if (id == "ru_RU")
                return LANG_RU_RU;
            else if (id == "ja_JP")
                return LANG_JA_JP;
            else if (id == "pt_BR")
                return LANG_PT_BR;
            else if (id == "pt_PT")
                return LANG_PT_PT;
            else if (id == "es_MX")
                return LANG_ES_MX;
            else if (id == "es_US")
                return LANG_ES_US;
            else if (id == "el_GR")
                return LANG_EL_GR;
            else if (id == "zh_TW")
                return LANG_ZH_TW;
            else if (id == "nb_NO")
                return LANG_NB_NO;
            else if (id == "zh_HK")
                return LANG_ZH_HK;
            else if (id == "pl_PL")
                return LANG_PL_PL;
            else if (id == "hu_HU")
                return LANG_HU_HU;
            else if (id == "cs_CZ")
                return LANG_CS_CZ;
            else if (id == "fi_FI")
                return LANG_FI_FI;
            else if (id == "hi_IN")
                return LANG_HI_IN;
            else if (id == "en_IN")
                return LANG_EN_IN;
            else if (id == "sv_SE")
                return LANG_SV_SE;
            else if (id == "da_DK")
                return LANG_DA_DK;
            else if (id == "tr_TR")
                return LANG_TR_TR;
            else if (id == "sk_SK")
                return LANG_SK_SK;
            else if (id == "nl_NL")
                return LANG_NL_NL;
            else
                return null;
        }

        /// <summary>
        /// Reverse of ConvertIdToLang: it compares the label with each name field and returns the
        /// id that pairs with it, or null for any other text. For each of the 29 ids handled above,
        /// ConvertLangToId(ConvertIdToLang(id)) gives back that same id.
        /// </summary>
        public static string ConvertLangToId(string lang)
        {
            // String == compares contents, and the field is on the left, so a null label raises no
            // exception and falls through to the final null.
            if (LANG_EN_US == lang)
                return "en_US";
            else if (LANG_KO_KR == lang)
                return "ko_KR";
            else if (LANG_DE_DE == lang)
                return "de_DE";
            else if (LANG_FR_FR == lang)
                return "fr_FR";
            else if (LANG_IT_IT == lang)
                return "it_IT";
            else if (LANG_ES_ES == lang)
                return "es_ES";
            else if (LANG_ZH_CN == lang)
                return "zh_CN";
            else if (LANG_EN_GB == lang)
                return "en_GB";
            else if (LANG_RU_RU == lang)
                return "ru_RU";
            else if (LANG_JA_JP == lang)
                return "ja_JP";
            else if (LANG_PT_BR == lang)
                return "pt_BR";
            else if (LANG_PT_PT == lang)
                return "pt_PT";
            else if (LANG_ES_MX == lang)
                return "es_MX";
            else if (LANG_ES_US == lang)
                return "es_US";
            else if (LANG_EL_GR == lang)
                return "el_GR";
            else if (LANG_ZH_TW == lang)
                return "zh_TW";
            else if (LANG_NB_NO == lang)
                return "nb_NO";
            else if (LANG_ZH_HK == lang)
                return "zh_HK";
            else if (LANG_PL_PL == lang)
                return "pl_PL";
            else if (LANG_HU_HU == lang)
                return "hu_HU";
            else if (LANG_CS_CZ == lang)
                return "cs_CZ";
            else if (LANG_FI_FI == lang)
                return "fi_FI";
            else if (LANG_HI_IN == lang)
                return "hi_IN";
            else if (LANG_EN_IN == lang)
                return "en_IN";
            else if (LANG_SV_SE == lang)
                return "sv_SE";
            else if (LANG_DA_DK == lang)
                return "da_DK";
            else if (LANG_TR_TR == lang)
                return "tr_TR";
            else if (LANG_SK_SK == lang)
                return "sk_SK";
            else if (LANG_NL_NL == lang)
                return "nl_NL";
            else
                return null;
        }
    }
}
