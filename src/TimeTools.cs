using System;
using System.Globalization;

/// <summary>
/// Day checks of the daily egg and the daily scan gift: a time "is a new day" when today's date
/// (the system clock) is later than that time's date.
/// </summary>
public class TimeTools
{
    /// <summary>
    /// time is a server time "yyyy-MM-dd HH:mm:ss". A time that cannot be read counts as an old day.
    /// </summary>
    public static bool IfSystemTimeIsNewDay(string time)
    {
        DateTime dt;
        if (!DateTime.TryParseExact(time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
            && !DateTime.TryParse(time, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
        {
            return true;
        }
        return IfSystemTimeIsNewDay(dt);
    }

    public static bool IfSystemTimeIsNewDay(DateTime time)
    {
        return DateTime.Now.Date > time.Date;
    }
}
