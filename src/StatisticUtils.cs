/*
 * Keeps a per-day count of finished tasks in StatsByDay.csv under the app data directory, one
 * key,count line per day. IncrementCurrentDayTasksStatistic reads the file, adds one to today,
 * drops days older than one month and one day, and rewrites it; GetStatisticPerMonth reads it and
 * sums today, yesterday, the last seven days and the last month. Both take _locker, so a read from
 * this class never overlaps a rewrite, and both swallow every error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace AdvancedSchedulePro
{
    public class StatisticUtils
    {
        /// <summary>
        /// Zero-padded year.month.day keys; the same pattern is used to write, parse and look up
        /// dates.
        /// </summary>
        private const string DATE_FORMAT = "yyyy.MM.dd";
        /// <summary>
        /// Serializes the read-modify-write below, which the Performer worker calls after each
        /// task, against the file read in GetStatisticPerMonth.
        /// </summary>
        private static object _locker = new object();

        public static void IncrementCurrentDayTasksStatistic()
        {
            try
            {
                lock (_locker)
                {
                    // 1. Get the path to the stats file
                    string relativeDir = CommonUtils.GetAppDataDir();
                    string filePath = Path.Combine(relativeDir, @"StatsByDay.csv");

                    // 2. Read stats
                    Dictionary<string, int> statsByDay = new Dictionary<string, int>();
                    if (File.Exists(filePath))
                    {
                        string[] lines = File.ReadAllLines(filePath);
                        foreach (string line in lines)
                        {
                            // Lines are split on commas with empty pieces removed; anything but
                            // exactly two pieces, or a count that is not an integer, is skipped,
                            // and a repeated date keeps its last count.
                            string[] tokens = line.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            if (tokens.Length == 2)
                            {
                                string key = tokens[0];
                                int value = 0;

                                if (Int32.TryParse(tokens[1], out value))
                                {
                                    statsByDay[key] = value;
                                }
                            }
                        }
                    }

                    // 3. Increment stats
                    string todayKey = DateTime.Now.ToString(DATE_FORMAT);
                    int todayValue = 0;
                    // TryGetValue leaves todayValue at 0 when today has no entry, so the first
                    // task of a day writes 1.
                    statsByDay.TryGetValue(todayKey, out todayValue);

                    statsByDay[todayKey] = todayValue + 1;

                    // 4. Save last 1 month + 1 day stats
                    DateTime minDateAllowed = DateTime.Now.AddMonths(-1).AddDays(-1);
                    List<string> keysToRemove = new List<string>();
                    foreach (KeyValuePair<string, int> kvp in statsByDay)
                    {
                        // A key that is not a valid date makes ParseExact throw, the outer catch
                        // ends the update, and today's increment is not saved.
                        DateTime dateTime = DateTime.ParseExact(kvp.Key, DATE_FORMAT, CultureInfo.GetCultureInfo("en-US"));
                        if (dateTime < minDateAllowed)
                        {
                            keysToRemove.Add(kvp.Key);
                        }
                    }

                    // Removal happens in a second pass because a Dictionary cannot be changed
                    // while it is enumerated.
                    for (int i = 0; i < keysToRemove.Count; i++)
                    {
                        string key = keysToRemove[i];
                        statsByDay.Remove(key);
                    }

                    StringBuilder sb = new StringBuilder();
                    foreach (KeyValuePair<string, int> kvp in statsByDay)
                    {
                        string data = string.Format("{0},{1}", kvp.Key, kvp.Value);
                        sb.AppendLine(data);
                    }

                    // The whole file is replaced with the surviving days.
                    File.WriteAllText(filePath, sb.ToString());
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// All four totals start at 0 and stay 0 if the file is missing; an error midway leaves
        /// totals already computed as they are.
        /// </summary>
        public static void GetStatisticPerMonth(out int today, out int yesterday, out int week, out int month)
        {
            today = 0;
            yesterday = 0;
            week = 0;
            month = 0;

            try
            {
                // 1. Get the path to the stats file
                string relativeDir = CommonUtils.GetAppDataDir();
                string filePath = Path.Combine(relativeDir, @"StatsByDay.csv");

                // 2. Read stats
                if (File.Exists(filePath))
                {
                    string[] lines = null;

                    // Only the file read is locked; parsing then works on the local copy outside
                    // the lock.
                    lock (_locker)
                    {
                        lines = File.ReadAllLines(filePath);
                    }

                    Dictionary<string, int> statsByDay = new Dictionary<string, int>();
                    foreach (string line in lines)
                    {
                        string[] tokens = line.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        if (tokens.Length == 2)
                        {
                            string key = tokens[0];
                            int value = 0;

                            if (Int32.TryParse(tokens[1], out value))
                            {
                                statsByDay[key] = value;
                            }
                        }
                    }

                    // Get today
                    string todayKey = DateTime.Now.ToString(DATE_FORMAT);
                    // TryGetValue sets the out value to 0 when the key is absent.
                    statsByDay.TryGetValue(todayKey, out today);

                    // Get yesterday
                    string yesterdayKey = DateTime.Now.AddDays(-1).ToString(DATE_FORMAT);
                    statsByDay.TryGetValue(yesterdayKey, out yesterday);

                    // Get last 7 days, today included
                    DateTime week7days = DateTime.Now.AddDays(-6);
                    week = 0;
                    for (DateTime date = week7days; date <= DateTime.Now; date = date.AddDays(1))
                    {
                        string key = date.ToString(DATE_FORMAT);
                        int value = 0;
                        if (statsByDay.TryGetValue(key, out value))
                        {
                            week = week + value;
                        }
                    }

                    // Get last month
                    DateTime minDateAllowed = DateTime.Now.AddMonths(-1);
                    month = 0;
                    for (DateTime date = minDateAllowed; date <= DateTime.Now; date = date.AddDays(1))
                    {
                        string key = date.ToString(DATE_FORMAT);
                        int value = 0;
                        if (statsByDay.TryGetValue(key, out value))
                        {
                            month = month + value;
                        }
                    }
                }

            }
            catch
            {

            }
        }
    }
}
