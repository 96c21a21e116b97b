/*
 * Checks whether a string contains any character from a static list of blocked code point ranges,
 * such as emoji, symbol blocks and UTF-16 surrogates. Init fills the default ranges once, guarded
 * by the static init flag. HasInvalidatedCharacters calls Init first, so callers need no setup.
 * Each character or surrogate pair is turned into a code point and tested against every range
 * until one contains it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Dalcom의 기본 string class
/// </summary>
public class FenmevanString : MonoBehaviour {
    public static readonly int CL = 13;
    public static readonly int LF = 10;
    public static readonly int TAB = 9;

    public class CharactorValidateRangeData {
        public int min;
        public int max;

        public CharactorValidateRangeData(int min, int max) {
            this.min = min;
            this.max = max;
        }
    }

    /// <summary>
    /// Bounds are inclusive, and overlapping ranges do no harm because the first match is enough.
    /// </summary>
    static List<CharactorValidateRangeData> _charactorInvalidateRangeDataList = new List<CharactorValidateRangeData>();
    public static bool init = false;

    public static void Init() {
        if (init == false) {
            //Charactors
            AddInvalidateDataRange(0x1F601, 0x1F64F);// Emoticons
            AddInvalidateDataRange(0x1F680, 0x1F6C0);// Transport and Map Symbols

            AddInvalidateDataRange(0x1F170, 0x1F251);// Enclosed characters

            AddInvalidateDataRange(0x1F600, 0x1F636); // Emoticons

            AddInvalidateDataRange(0x1F30D, 0x1F567); // Miscellaneous symbols and Pictographs

            AddInvalidateDataRange(0x1F300, 0x1F5FF); // Miscellaneous symbols and Pictographs
            AddInvalidateDataRange(0x1F600, 0x1F64F); // Emoticons
            AddInvalidateDataRange(0x1F680, 0x1F6FF); // Transport and Map symbols

            AddInvalidateDataRange(0xD800, 0xDFFF); // Surrogates

            AddInvalidateDataRange(0x2600, 0x26FF); // Miscellaneous Symbols
            AddInvalidateDataRange(0x2700, 0x27BF); // Dingbats

            init = true;
        }
    }

    public static void AddInvalidateDataRange(int min, int max) {
        _charactorInvalidateRangeDataList.Add(new CharactorValidateRangeData(min, max));
    }

    /// <summary>
    /// Leaves init true, so Init will not restore the defaults; from then on only ranges added
    /// later are checked.
    /// </summary>
    public static void ClearInvalidateData() {
        _charactorInvalidateRangeDataList.Clear();
    }

    /// <summary>
    /// 입력받은 문자에 사용이 금지된 문자가 포함되어 있는지 체크
    /// </summary>
    /// <returns>The invalidated characters.</returns>
    /// <param name="str">String.</param>
    public static bool HasInvalidatedCharacters(string str) {
        // str must not be null; an empty string returns false.
        FenmevanString.Init();

        for (int i = 0; i < str.Length; ++i) {
            // A pair is combined into one code point and i skips its low surrogate. For example,
            // the pair for U+1F600 yields 0x1F600, which lies in 0x1F600 to 0x1F636.
            if (char.IsSurrogatePair(str, i)) {
                int charNum = char.ConvertToUtf32(str, i);
                ++i;
                if (HasInvalidateCharacter(charNum)) {
                    return true;
                }
            } else {
                // A lone surrogate lands here and is caught by the 0xD800 to 0xDFFF range.
                if (HasInvalidateCharacter(str[i])) {
                    return true;
                }
            }
        }
        return false;
    }

    private static bool HasInvalidateCharacter(int charNum) {
        for (int i = 0; i < _charactorInvalidateRangeDataList.Count; ++i) {
            if (charNum >= _charactorInvalidateRangeDataList[i].min && charNum <= _charactorInvalidateRangeDataList[i].max) {
                return true;
            }
        }
        return false;
    }
}
