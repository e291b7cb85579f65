/*
 * Collects log entries in memory in the order they arrive and echoes each one to Debug.Log as
 * "[time] [type] message". The static Add*Log helpers differ only in the colour tag they pass to
 * AddLog, which stamps an index and the time of day on a new LogItem. The lazily created instance
 * owns the list that ClearLogs empties and GetLogItemLen counts by type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 日志管理: keeps the log items and writes each to the debug log.
/// </summary>
public class LogManager
{
    private static LogManager m_instance;
    private readonly List<LogItem> m_logItems = new List<LogItem>();

    public static LogManager Instance
    {
        get
        {
            if (m_instance == null) { m_instance = new LogManager(); }
            return m_instance;
        }
    }

    public static void AddSucLog(string msg, LogType type = LogType.System)
    {
        Instance.AddLog(msg, type, LogColor.Suc);
    }

    public static void AddWarningLog(string msg, LogType type = LogType.System)
    {
        Instance.AddLog(msg, type, LogColor.Warning);
    }

    public static void AddWarningLog(LogType type, string format, params object[] args)
    {
        Instance.AddLog(string.Format(format, args), type, LogColor.Warning);
    }

    public static void AddInfoLog(string msg, LogType type = LogType.System)
    {
        Instance.AddLog(msg, type, LogColor.Null);
    }

    public static void AddErrorLog(string msg, LogType type = LogType.System)
    {
        Instance.AddLog(msg, type, LogColor.Error);
    }

    private void AddLog(string msg, LogType type, LogColor color)
    {
        LogItem item = new LogItem(msg, type);
        item.color = color;
        // The index is the count before adding, so entries run 0, 1, 2 and start again at 0 after
        // ClearLogs.
        item.index = m_logItems.Count;
        item.logTime = DateTime.Now.ToString("HH:mm:ss");
        m_logItems.Add(item);
        Debug.Log(string.Format("[{0}] [{1}] {2}", item.logTime, type, msg));
    }

    public void ClearLogs()
    {
        m_logItems.Clear();
    }

    /// <summary>
    /// 某类日志的条数
    /// </summary>
    public int GetLogItemLen(int logType)
    {
        return m_logItems.FindAll(item => (int)item.type == logType).Count;
    }
}
