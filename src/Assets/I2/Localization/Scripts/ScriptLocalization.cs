/*
 * Gives scripts access to localized strings. Get passes every argument unchanged to
 * LocalizationManager.GetTranslation. Each property looks up the term spelled like its own name,
 * using Get's defaults: RTL fixing on and no parameters applied.
 */
using UnityEngine;

namespace I2.Loc {
    public static class ScriptLocalization {
        public static string Get(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null) {
            return LocalizationManager.GetTranslation(Term, FixForRTL, maxLineLengthForRTL, ignoreRTLnumbers, applyParameters, localParametersRoot, overrideLanguage);
        }

        public static string SINGLEPLAYER_FIGHTER {
            get { return Get("SINGLEPLAYER_FIGHTER"); }
        }

        public static string SINGLEPLAYER_SHAMAN {
            get { return Get("SINGLEPLAYER_SHAMAN"); }
        }

        public static string SINGLEPLAYER_WIZARD {
            get { return Get("SINGLEPLAYER_WIZARD"); }
        }
    }
}
