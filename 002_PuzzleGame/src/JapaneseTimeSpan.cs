/*
 * Reduces a TimeSpan to one whole amount in a single unit, chosen as the largest unit that fits
 * under an upper limit, and formats it with localized unit names. GetFitTimeUnit picks the unit,
 * SetTime computes iTime for it, and SetFitTime and SetTime_MaxMin combine the two. The string
 * methods read eUnit and iTime, so a setter has to run first.
 */
using System;
using UnityEngine;

public class JapaneseTimeSpan
{
	/// <summary>
	/// Average calendar year and month lengths; 365.2425 / 12 = 30.436875.
	/// </summary>
	public static readonly double sc_dDaysPerYear = 365.2425;
	public static readonly double sc_dDaysPerMonth = 30.436875;
	public static readonly int sc_iDaysPerWeek = 7;

	public eTimeUnit eUnit { get; private set; }
	public int iTime { get; private set; }

	/// <summary>
	/// 時間の長さに合う単位を返します(eFitMaxより大きい単位は使わない)
	/// </summary>
	public static eTimeUnit GetFitTimeUnit(TimeSpan timeSpan, eTimeUnit eFitMax = eTimeUnit.EnumMax)
	{
		// Only whole days decide the day-based units: 40 days passes the month test (40 ≥ 30.44),
		// while 6 days 23 hours gives Day.
		int days = timeSpan.Days;
		if (days >= sc_dDaysPerYear && eFitMax >= eTimeUnit.Year)
		{
			return eTimeUnit.Year;
		}
		if (days >= sc_dDaysPerMonth && eFitMax >= eTimeUnit.Month)
		{
			return eTimeUnit.Month;
		}
		if (days >= sc_iDaysPerWeek && eFitMax >= eTimeUnit.Week)
		{
			return eTimeUnit.Week;
		}
		if (days > 0 && eFitMax >= eTimeUnit.Day)
		{
			return eTimeUnit.Day;
		}

		// Below a day, each step first checks whether the total in the smaller unit exceeds
		// int.MaxValue and, if so, returns the larger unit so SetTime's int cast stays in range.
		eTimeUnit overflowUnit = eTimeUnit.Day;
		double total = timeSpan.TotalHours;
		if (total > int.MaxValue)
		{
			return overflowUnit;
		}
		if (total >= 1.0 && eFitMax >= eTimeUnit.Hour)
		{
			return eTimeUnit.Hour;
		}

		overflowUnit = eTimeUnit.Hour;
		total = timeSpan.TotalMinutes;
		if (total > int.MaxValue)
		{
			return overflowUnit;
		}
		if (total >= 1.0 && eFitMax >= eTimeUnit.Minute)
		{
			return eTimeUnit.Minute;
		}

		overflowUnit = eTimeUnit.Minute;
		// Over int.MaxValue milliseconds, about 24.8 days, Minute is returned instead of Second.
		total = timeSpan.TotalMilliseconds;
		if (total > int.MaxValue)
		{
			return overflowUnit;
		}
		return eTimeUnit.Second;
	}

	public void SetFitTime(TimeSpan timeSpan)
	{
		eTimeUnit unit = GetFitTimeUnit(timeSpan, eTimeUnit.EnumMax);
		SetTime(timeSpan, unit);
	}

	/// <summary>
	/// 最大単位と最小単位の範囲で時間を設定します
	/// </summary>
	public void SetTime_MaxMin(TimeSpan timeSpan, eTimeUnit eMaxUnit = eTimeUnit.EnumMax, eTimeUnit eMinUnit = eTimeUnit.Second)
	{
		eTimeUnit fitUnit = GetFitTimeUnit(timeSpan, eMaxUnit);
		// When the best unit under eMaxUnit is at least eMinUnit it is used as is.
		if (fitUnit >= eMinUnit)
		{
			SetTime(timeSpan, fitUnit);
			return;
		}

		// Otherwise the loop steps down from the unlimited fit one unit at a time and keeps a unit
		// early if the overflow guard returns it twice. For 30 minutes with eMinUnit Hour the fit
		// is Minute, the loop never runs, and the result is 0 hours.
		eTimeUnit unit = GetFitTimeUnit(timeSpan, eTimeUnit.EnumMax);
		eTimeUnit prevUnit = eTimeUnit.Second;
		while (unit > eMinUnit && unit > eTimeUnit.Second)
		{
			if (unit == prevUnit)
			{
				SetTime(timeSpan, unit);
				return;
			}
			prevUnit = unit;
			unit = GetFitTimeUnit(timeSpan, unit - 1);
		}
		SetTime(timeSpan, eMinUnit);
	}

	public void SetTime(TimeSpan timeSpan, eTimeUnit eUnit)
	{
		this.eUnit = eUnit;
		switch (this.eUnit)
		{
		case eTimeUnit.Year:
			iTime = (int)(timeSpan.Days / sc_dDaysPerYear);
			break;
		case eTimeUnit.Month:
			iTime = (int)(timeSpan.Days / sc_dDaysPerMonth);
			break;
		case eTimeUnit.Week:
			iTime = timeSpan.Days / sc_iDaysPerWeek;
			break;
		case eTimeUnit.Day:
			iTime = timeSpan.Days;
			break;
		case eTimeUnit.Hour:
			iTime = (int)timeSpan.TotalHours;
			break;
		case eTimeUnit.Minute:
			iTime = (int)timeSpan.TotalMinutes;
			break;
		case eTimeUnit.Second:
			iTime = (int)timeSpan.TotalSeconds;
			break;
		// Any other unit counts whole days.
		default:
			iTime = timeSpan.Days;
			break;
		}
		// Negative spans end as 0.
		iTime = Mathf.Max(0, iTime);
	}

	public string GetUnitString()
	{
		message.e_common messageId = message.e_common.DECIDE;
		switch (eUnit)
		{
		case eTimeUnit.Year:
			messageId = message.e_common.TIMEUNIT_YEAR;
			break;
		case eTimeUnit.Month:
			messageId = message.e_common.TIMEUNIT_MONTH;
			break;
		case eTimeUnit.Week:
			messageId = message.e_common.TIMEUNIT_WEEK;
			break;
		case eTimeUnit.Day:
			messageId = message.e_common.TIMEUNIT_DAY;
			break;
		case eTimeUnit.Hour:
			messageId = message.e_common.TIMEUNIT_HOUR;
			break;
		case eTimeUnit.Minute:
			messageId = message.e_common.TIMEUNIT_MINUTE;
			break;
		case eTimeUnit.Second:
			messageId = message.e_common.TIMEUNIT_SECOND;
			break;
		default:
			messageId = message.e_common.TIMEUNIT_DAY;
			break;
		}
		return Message.Instance.getMessage("common", (int)messageId);
	}

	public string GetRestTimeFormat()
	{
		// Common message 64 is used as a format string taking iTime, with the unit name appended
		// after it.
		return string.Format(Message.Instance.getMessage("common", 64), iTime) + string.Empty + GetUnitString();
	}

	public string GetTimeAndUnitString()
	{
		return iTime.ToString() + GetUnitString();
	}
}
