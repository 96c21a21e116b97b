// Stand-in of the game's servers: the mailbox's claims and coupons on what the state keeps.
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// A user's mails are kept as mailitem_list (the rows P_MAILBOX_R answers). A claim (of a reward,
    /// or of a name change once the name is changed) drops the claimed mail. The coupons are kept as coupons, a code to the mail it gives: a kept code not
    /// used yet by the user puts its mail in the user's list; a code used already, or one not kept,
    /// is refused with the error the client shows (its message as msg).
    /// </summary>
    public static class Mails
    {
        // The client's WEB_ERRORCODE values of the coupon errors.
        const int CouponNotValid = 11, CouponAlreadyRegistered = 12;

        public static void Claim(GameState account, long mailNo)
        {
            JsonData rows = account.Rows("mailitem_list");
            JsonData left = new JsonData();
            left.SetJsonType(JsonType.Array);
            foreach (JsonData row in rows.Cast<JsonData>().Where(r => !r.IsObject || !r.Keys.Contains("mail_no") || Number(r["mail_no"]) != mailNo))
                left.Add(row);
            account.Keep("mailitem_list", left);
        }

        public static void Coupon(GameState account, string code, object answer)
        {
            JsonData coupons = account.Get("coupons") as JsonData;
            JsonData used = account.Rows("coupons_used");
            int result = 0;
            string message = string.Empty;
            if (used.Cast<JsonData>().Any(u => u.IsString && (string)u == code))
            {
                result = CouponAlreadyRegistered;
                message = "This coupon was used already.";
            }
            else if (coupons == null || !coupons.IsObject || code == null || !coupons.Keys.Contains(code))
            {
                result = CouponNotValid;
                message = "This coupon is not valid.";
            }
            else
            {
                JsonData rows = account.Rows("mailitem_list");
                rows.Add(JsonMapper.ToObject(coupons[code].ToJson()));
                account.Keep("mailitem_list", rows);
                used.Add(code);
                account.Keep("coupons_used", used);
            }
            answer.GetType().GetProperty("o_result").SetValue(answer, result, null);
            answer.GetType().GetProperty("msg").SetValue(answer, message, null);
        }

        static long Number(JsonData v)
        {
            return v.IsInt ? (int)v : v.IsLong ? (long)v : v.IsDouble ? (long)(double)v : v.IsString ? long.Parse((string)v) : 0;
        }
    }
}
