/*
 * Reads the event server address from Config/DestIPConfig.txt under StreamingAssets when the
 * singleton is first requested. The whole file text becomes DestServerIP unchanged, including any
 * trailing newline or spaces.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 读取DestIPConfig文件 得到 赛事服务器ip 用于外网上下传
/// </summary>
public class DestIPConfig
{
    private static DestIPConfig m_instance;

    public  const string destIpPath = "Config/DestIPConfig.txt";

    /// <summary>
    /// 外网目标ip
    /// </summary>
    public string DestServerIP;

    private DestIPConfig()
    {
        LoadDestIPConfig(Path.Combine(Application.streamingAssetsPath, destIpPath));
    }
    /// <summary>
    /// 单例
    /// </summary>
    public static DestIPConfig Instance
    {
        get
        {
            if (m_instance == null) { m_instance = new DestIPConfig(); }
            return m_instance;
        }
    }
    private void LoadDestIPConfig(string path)
    {
        // A missing file makes the first Instance access throw. Since m_instance is still null
        // afterwards, the next access tries the file again.
        if (!File.Exists(path))
        { throw new Exception(path + "doese not exist"); }

        DestServerIP = File.ReadAllText(path);
    }

}
