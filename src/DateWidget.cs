/*
 * Shows the player's birth date and day count on two UI texts, and provides static time helpers:
 * conversions between ticks, seconds and 1970-based millisecond stamps, remaining time until UTC
 * date strings, and activity-window checks. The remaining-time methods shift the device UTC clock
 * by localToServerDeltaSeconds, so OnFetchServerTime must run first to get server-aligned results;
 * until then the offset is zero. The window checks parse dates through the shared format info and
 * compare them with local-clock ticks.
 */
using System;
using System.Globalization;
using LuaFramework;
using RenteVik;
using UnityEngine;
using UnityEngine.UI;

public class DateWidget : MonoBehaviour
{
    public GameObject ElapsedDay;
    public GameObject BirthDate;

	// Use this for initialization
	void Start ()
    {
        RefreshDate();
	}

    private void RefreshDate()
    {
        long birthTime = PlayerData.GetInstance().GetBirthTime();

        if (BirthDate != null)
        {
            // Each assigned object needs a Text component; otherwise GetComponent returns null and
            // setting the text throws.
            BirthDate.GetComponent<Text>().text = string.Format("{0:yyyy-MM-dd}", new DateTime(birthTime));
        }

        if (ElapsedDay != null)
        {
            // Counts the birth day as day 1: 36 hours after birthTime, Days is 1 and the text
            // shows 2.
            TimeSpan timeSpan = new TimeSpan(DateTime.Now.Ticks - birthTime);
            ElapsedDay.GetComponent<Text>().text = string.Format("{0}", timeSpan.Days + 1);
        }
    }

    void OnDestroy()
    {
    }

    // Data与Long参数互换
    public static  long ConvertDataTimeLong(DateTime dt)
    {
        // ToLocalTime reads the unspecified epoch as UTC and gives it as local clock time, so a
        // local dt minus it is the time since the UTC epoch.
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        TimeSpan toNow = dt.Subtract(dtStart);
        long timeStamp = toNow.Ticks;
        // Dropping the last four digits divides by 10,000, turning ticks into milliseconds: one
        // second, which is 10,000,000 ticks, becomes 1000.
        timeStamp = long.Parse(timeStamp.ToString().Substring(0, timeStamp.ToString().Length - 4));
        return timeStamp;
    }
    // Long参数转化为Data
	public static  DateTime ConvertLongDateTime(long d)
    {
	    DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
	    // Appending four zeros multiplies by 10,000, turning milliseconds back into ticks: 1000
	    // becomes 10,000,000.
	    long lTime = long.Parse(d + "0000");
	    TimeSpan toNow = new TimeSpan(lTime);
	    return dtStart.Add(toNow);
    }

    // 将一个时间戳转化为秒级的
    // This is Ticks/10000000, or AKA, Seconds
    public static int TickToSecond(long InTicks)
    {
        // Truncates on the int cast: 25,000,000 ticks give 2.5 seconds, returned as 2.
        return (int)(InTicks * Math.Pow(10, -7));
    }

    // This is Second*10000000, or AKA, Ticks
    public static long SecondToTick(long InSeconds)
    {
        return (long)(InSeconds * Math.Pow(10, 7));
    }

    public static double TickToSecond_Double(long InTicks)
    {
        return InTicks * Math.Pow(10, -7);
    }

    public static DateTimeFormatInfo GetDateTimeFormatInfo()
    {
        if (dateTimeFormat == null)
        {
            dateTimeFormat = new DateTimeFormatInfo();
            dateTimeFormat.ShortDatePattern = "yyyy-MM-dd HH:mm:ss";
        }
        return dateTimeFormat;
    }

    // 将一个server端发来的UTC时间戳日期，转化为人可读的格式
    public static string GetDateDisplayString(string serverDate)
    {
        DateTime newDate = DateTime.Parse(serverDate).ToLocalTime();
        // Month and day are not zero-padded, and the date is in device local time.
        return "" + newDate.Year + "." + newDate.Month + "." + newDate.Day;
    }

    // InDateString是以0时区为准的
    public static bool HasReachedDate(string InDateString)
    {
        int minutesRemaining = GetMinutesRemainingByUtcDateString(InDateString);
        // Minutes are rounded to the nearest whole number, so this turns true only once the date
        // is about half a minute or more in the past: -0.4 minutes round to 0, -0.6 minutes round
        // to -1.
        return minutesRemaining < 0;
    }
        
    // 需要输入UTC为准的To1970UTCMillionSeconds
    private static int localToServerDeltaSeconds = 0;

    /*
    *服务器表示的UTC时间戳，需要计算和本地差别。
    */
    public static void OnFetchServerTime(long serverUtcTo1970Milliseconds)
    {
        long localUtc1970Milliseconds = Convert.ToInt64(GameUtil.GetUtcTime() * 1000.0);
        // Integer division truncates toward zero: a server 2500 ms ahead gives a delta of 2
        // seconds.
        localToServerDeltaSeconds = Convert.ToInt32((serverUtcTo1970Milliseconds - localUtc1970Milliseconds) / 1000);
    }

    public static TimeSpan GetTimeSpanByUtcDateString(string inDateString)
    {
        DateTime serverDateTime = DateTime.UtcNow.AddSeconds(localToServerDeltaSeconds);

        DateTime utcTo0DateTime = DateTime.Parse(inDateString);
        // Subtract ignores DateTimeKind, so a string with no zone is compared as if it were UTC;
        // the span stays positive while the date lies ahead.
        return utcTo0DateTime.Subtract(serverDateTime);
    }
    public static long GetMillsecondsRemainingByUtcDateString(string inDateString)
    {
        return Convert.ToInt64(GetTimeSpanByUtcDateString(inDateString).TotalMilliseconds);
    }
    public static long GetTicksRemainingByUtcDateString(string inDateString)
    {
        return GetTimeSpanByUtcDateString(inDateString).Ticks;
    }
    public static int GetMinutesRemainingByUtcDateString(string inDateString)
    {
        // Rounds to the nearest minute; 90 seconds left give 1.5 minutes, which rounds to even, 2.
        return Convert.ToInt32(GetTimeSpanByUtcDateString(inDateString).TotalSeconds / 60.0);
    }


    // 将To 1970 UTC的TimeStamp转化为DateString
    public static string GetDateStringFromTo1970TimeStamp(long utcTo1970Timestamp)
    {
        return GameUtil.ServerUtcTimeStampToUtcDateTime(utcTo1970Timestamp).ToString();
    }

    // 测试时间相关的接口代码是否能正常运作
    // Stage = 1表示从服务端获取时间并设置这里的OnFetchServerTime
    // 其他Stage表示获得剩余时间
    public static void TestDateFunction(int Stage)
    {
        // Stage 1 feeds a fixed server time through OnFetchServerTime, so later stages run against
        // that offset.
        if (Stage == 1)
        {
            DateTime dateTimeFromServer = DateTimeOffset.Parse("2018-06-03 10:45:00").UtcDateTime;
            OnFetchServerTime(Convert.ToInt64(GameUtil.GetTo1970UtcSeconds(dateTimeFromServer)) * 1000);
        }
        else
        {
            int minutesRemaining = GetMinutesRemainingByUtcDateString("2018-06-04 00:00:00");
            int minutesRemaining2 = GetMinutesRemainingByUtcDateString("2018-05-31 00:00:00");

            string dateString1 = GetDateStringFromTo1970TimeStamp(Convert.ToInt64(GameUtil.GetTo1970UtcSeconds(DateTime.UtcNow.AddSeconds(2 * 24 * 60 * 60)) * 1000.0));
            int minutesRemaining3 = GetMinutesRemainingByUtcDateString(dateString1);

            minutesRemaining3 = 0;
        }
    }

    #region 日期
    static DateTimeFormatInfo dateTimeFormat = null;

    // Is Start to Now within lastingHour duration?
    public static bool IsDuringDateByStartDateAndLastingHour(string InStartDateString, int LastingHour)
    {
        long StartTick = GetTickByDate(InStartDateString);
        // client tick is at least better than nothing
        long ClientTick_Current = System.DateTime.Now.Ticks;


        // Note that lastingHour <= 0 means unlimited lasting, 
        // which effectively retutn start < current, and ignore lastHour check
        if (LastingHour <= 0)
            return ClientTick_Current >= StartTick;

        // The window includes both ends: with LastingHour 2, the end is StartTick plus
        // 72,000,000,000 ticks.
        long ClientTick_ActivityEnd = StartTick + SecondToTick(LastingHour * 3600);
        return ClientTick_Current >= StartTick && (ClientTick_ActivityEnd >= ClientTick_Current);
    }
        
    public static long GetTickByDate(String InStartDate)
    {
        // A null string gives DateTime.MinValue, tick 0, which IsValidDateTick rejects;
        // unparseable text throws FormatException.
        return Convert.ToDateTime(InStartDate, GetDateTimeFormatInfo()).Ticks;
    }

    // 返回终止那一刻的Tick
    public static long GetTickByStartDateAndLastingHour(string InStartDateString, int LastingHour)
    {
        long StartTick = GetTickByDate(InStartDateString);

        // Unlike IsDuringDateByStartDateAndLastingHour, a LastingHour of zero or less is not
        // treated as unlimited: 0 returns the start tick.
        long ClientTick_ActivityEnd = StartTick + SecondToTick(LastingHour * 3600);
        return ClientTick_ActivityEnd;
    }

    public static bool IsValidDateTick(long InTick)
    {
        return InTick > 0;
    }

    public static bool IsOutDatedByStartTickAndHourPeriod(long InStartTick, int InHourPeriod)
    {
        // True from the end instant on: a start plus 24 hours counts as outdated at exactly that
        // tick.
        return System.DateTime.Now.Ticks >= InStartTick + SecondToTick(InHourPeriod*3600);
    }
    #endregion
}
