/*
 * Looks up display text by key in Table_LocaleString and formats counts for the active locale.
 * SetLocale records the locale key and registers a NumberToString with Document: "KOR" gets the
 * Korean formatter and every other key the English one. GetNumberString uses whichever was
 * registered last. Both formatters divide by the largest power of their base that fits the value
 * and append that power's suffix.
 */
using GameKernel;
using UnityEngine;

public class LocaleString : IRecord
{
    public static string Locale
    {
        get;
        private set;
    }

    public static void SetLocale(string localeKey)
    {
        Locale = localeKey;
        switch (localeKey)
        {
            case "KOR":
                Document.SetClass<NumberToString>(new NumberToKorean());
                return;
            default:
                break;
        }

        Document.SetClass<NumberToString>(new NumberToEnglish());
    }

    public readonly string Index = "no index";
    public readonly string Value = "no value";

    public static string Find(string key)
    {
        var v = (LocaleString)GameKernel.GameDatabase.FindRecord("Table_LocaleString", key);
        if (null == v)
        {
            return "(MISSING)" + key;
        }
        // Turns each literal backslash-n pair stored in the table into a real line break.
        return v.Value.Replace("\\n", "\n");
    }

    public static bool Has(string key)
    {
        var v = (LocaleString)GameKernel.GameDatabase.FindRecord("Table_LocaleString", key);
        return null != v;
    }

    public static string GetNumberString(int value)
    {
        return Document.GetClass<NumberToString>().ToString(value);
    }
}

public static class LocaleStringExtention
{
    public static string ToLocaleString(this string key)
    {

        var v = (LocaleString)GameKernel.GameDatabase.FindRecord("Table_LocaleString", key);

        if (null == v)
        {
            // Unlike LocaleString.Find, a miss here returns the marker without the key.
            return "(MISSING)";
        }

        return v.Value.Replace("\\n", "\n");
    }
}

public abstract class NumberToString
{
    public abstract string ToString(int value);

    protected int pow(int value, int pow)
    {
        // Any exponent below 1 yields 1, so index 0 gives a divisor of 1.
        if (pow < 1) return 1;
        int result = 1;
        for (int i = 0; i < pow; ++i)
        {
            result *= value;
        }
        return result;
    }
}

class NumberToKorean : NumberToString
{
    /// <summary>
    /// The suffixes are localized once, when the type's static fields are initialized, so they
    /// don't follow later locale changes.
    /// </summary>
    static string[] words = { "", LocaleString.Find("Common.TenThousand"), LocaleString.Find("Common.oneHundredMillion") };

    public override string ToString(int value)
    {
        if (value < 0) return value.ToString();

        for (int i = words.Length - 1; i >= 0; --i)
        {
            int denominator = pow(10000, i);
            if (denominator > value) continue;
            Debug.Log("to string " + value + " " + denominator); 
            float processedValue = (float)((double)value / denominator);
            // "#.##" drops trailing zeros. 123456789 takes the index-2 divisor 100000000 and
            // prints 1.23 with its suffix, while 5 prints plain 5.
            return string.Format("{0:#.##}{1}", processedValue, words[i]);
        }

        // Only 0 reaches here, because every positive value meets the divisor 1.
        return value.ToString();
    }
}

class NumberToEnglish : NumberToString
{
    static string[] words = { "", "K", "M", "G" };

    public override string ToString(int value)
    {
        if (value < 0) return value.ToString();

        for (int i = words.Length - 1; i >= 0; --i)
        {
            int denominator = pow(1000, i);
            if (denominator > value) continue;
            float processedValue = (float)((double)value / denominator);
            // "0.00" keeps two decimals, so 1500 prints 1.50K and 999 prints 999.00.
            return string.Format("{0:0.00}{1}", processedValue, words[i]);
        }

        return value.ToString();
    }
}
