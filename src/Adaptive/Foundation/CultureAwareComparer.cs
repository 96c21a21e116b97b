/*
 * Compares strings with a culture's CompareInfo, optionally ignoring case, and supplies matching
 * hash codes so the comparer can key hashed collections and sort lists. Equals(string, string) is
 * defined through Compare, so the two always agree.
 */
using System;
using System.Globalization;

namespace Adaptive.Foundation
{
    [Serializable]
    sealed class CultureAwareComparer : StringComparer
    {
        CompareInfo _compareInfo;
        bool _ignoreCase;

        internal CultureAwareComparer(CultureInfo culture, bool ignoreCase)
        {
            _compareInfo = culture.CompareInfo;
            _ignoreCase = ignoreCase;
        }

        public static CultureInfo defaultCulture = new CultureInfo("en-US");

        public override int Compare(String x, String y)
        {
            int result = 0;
            // The same reference, including two nulls, compares as 0; otherwise a null sorts
            // before any non-null string.
            if (Object.ReferenceEquals(x, y))
            {
                result = 0;
            }
            else if (x == null)
            {
                result = -1;
            }
            else if (y == null)
            {
                result = 1;
            }
            else
            {
                result = _compareInfo.Compare(x, y, (_ignoreCase) ? CompareOptions.IgnoreCase : CompareOptions.None);
            }

            return result;
        }

        public override bool Equals(Object obj)
        {
            CultureAwareComparer comparer = null;
            bool result = false;

            comparer = obj as CultureAwareComparer;
            // Two comparers count as equal when both are this type and share the ignore-case
            // setting; the culture is not part of the test.
            result = (null != comparer) && (_ignoreCase == comparer._ignoreCase); 

            return result;
        }

        public override bool Equals(String x, String y)
        {
            bool result = false;

            result = 0 == Compare(x, y);

            return result;
        }

        public override int GetHashCode()
        {
            int result = 0;

            result = _compareInfo.GetHashCode();
            if (_ignoreCase)
            {
                // The bitwise complement keeps the ignore-case comparer's hash apart from the
                // case-sensitive one built over the same CompareInfo.
                result = ~result;
            }

            return result;
        }

        public override int GetHashCode(String obj)
        {
            int result = 0;
            if (null == obj)
            {
                throw new ArgumentNullException("obj");
            }

            // With ignore case on, every string gets the CompareInfo's hash, so strings that
            // differ only in case, which Compare calls equal, share a hash.
            if (_ignoreCase)
            {
                result = _compareInfo.GetHashCode();
            }
            else
            {
                result = obj.GetHashCode();
            }

            return result;
        }
    }
}
