/*
 * Checks that ExpireTimeComparer sorts mail by expire_time, soonest first.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class DefinesTests
{
    [Fact]
    public void MailTabsListTheSoonestExpiringMailFirst()
    {
        DateTime now = DateTime.Now;
        List<mailinfo> mails = new List<mailinfo>
        {
            new mailinfo { mail_no = 1, expire_time = now.AddDays(3) },
            new mailinfo { mail_no = 2, expire_time = now.AddHours(1) },
            new mailinfo { mail_no = 3, expire_time = now.AddDays(1) },
        };

        // Sorting by ascending expiry puts one hour, one day and three days in that order, so the
        // mail numbers become 2, 3, 1.
        mails.Sort(new ExpireTimeComparer());

        Assert.Equal(new long[] { 2, 3, 1 }, mails.ConvertAll(m => m.mail_no).ToArray());
    }
}
