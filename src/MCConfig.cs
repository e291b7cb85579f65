/*
 * Reads a site number from a text file and turns it into DataManager.ServeruiID, which otherwise
 * keeps ServerUIid0. LoadMicConfig is static and must run before MCFlag means anything; until then
 * MCFlag returns -1.
 */
using System;
using System.IO;
using UnityEngine;
/// <summary>
/// 读取场地号配置文件
/// </summary>
public class MCConfig
{
    public const string MC_CONFIG_PATH = "Config/McConfig.txt";

    private static  MCConfig m_instance;

    private MCConfig() { }
    /// <summary>
    /// 场地号 范围1-12 
    /// </summary>
    public int MCFlag
    {
        get
        {
            return m_mcflag;
        }
    }

    /// <summary>
    /// 单例
    /// </summary>
    public static MCConfig Instance
    {
        get
        {
            if (m_instance == null) { m_instance = new MCConfig(); }
            return m_instance;
        }
    }

    private static int m_mcflag=-1;
    /// <summary>
    /// Flags 1 to 6 map to consecutive ids starting at ServerUIid1, and 11 to 16 to consecutive ids
    /// starting at ServerUIid11. For example, 3 gives ServerUIid1 + 2 and 12 gives ServerUIid11 +
    /// 1. Zero selects ServerUIid0. Any other number is stored but leaves ServeruiID as it was.
    /// </summary>
    public static void LoadMicConfig(string path)
    {
        if (!File.Exists(path))
        { throw new Exception(path + "doese not exist"); }

        string scontent = File.ReadAllText(path);

        int nmcflag;
        // TryParse accepts surrounding whitespace, so a trailing newline in the file is fine.
        // Non-numeric text changes neither m_mcflag nor ServeruiID.
        if(int.TryParse(scontent,out nmcflag))
        {
            m_mcflag = nmcflag;

            if(m_mcflag >=1 && m_mcflag <=6)
            {
                DataManager.ServeruiID = (byte)(MCConfig.Instance.MCFlag - 1 + (byte)ServerUIidenum.ServerUIid1);
            }
            else if(m_mcflag >= 11 && m_mcflag <= 16)
            {  
                DataManager.ServeruiID = (byte)(MCConfig.Instance.MCFlag-11 + (byte)ServerUIidenum.ServerUIid11);
            }
            else if(m_mcflag == 0)
            {
                DataManager.ServeruiID = (byte)ServerUIidenum.ServerUIid0;
            }
        }
    }
}
