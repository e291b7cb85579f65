/*
 * Loads buff definitions from a comma-separated file into a static table keyed by buff id, and
 * answers lookups from that table. LoadConfig reads the whole file, drops the first line as a
 * header, skips empty lines and passes each remaining line's fields to Parse_Buff. Parse_Buff
 * builds a BuffConfigItem, with an optional Vector4_Color, and adds it to m_buffDic. GetBuffItem
 * reads the same table, so it returns null for every id until LoadConfig has run. All of this
 * state is static, and the Instance singleton holds no data of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
#pragma warning disable
 public class BuffConfig
{
    private BuffConfig() { }
    private static BuffConfig m_instance;
    /// <summary>
    /// 单例
    /// </summary>
    public static BuffConfig Instance
    {
        get
        {
            if (m_instance == null) { m_instance = new BuffConfig(); }
            return m_instance;
        }
    }
    /// <summary>
    /// A missing path throws before anything is read. A parse failure in any line leaves through
    /// Parse_Buff, so lines before a bad one stay in the table and lines after it are never loaded.
    /// </summary>
    public static void LoadConfig(string csvpath)
    {
        if (!File.Exists(csvpath))
        {
            throw new Exception("BuffConfigPath is Invalid");
        }

        string content = File.ReadAllText(csvpath,Encoding.UTF8);
        StringReader reader = new StringReader(content);//以行为单位读取csv文件
        // The first line is treated as column headers whatever it contains, so a file holding only
        // that line loads nothing.
        reader.ReadLine();//第0行过滤掉

        string line = string.Empty;
        while ((line = reader.ReadLine()) != null)//遍历每一行
        {
            // Only truly empty lines are skipped. A line of spaces is still split, and it fails in
            // Parse_Buff when the later columns are missing.
            if (line == string.Empty) { continue;}
            // A plain split means no field can contain a comma. A description with commas keeps
            // only the text before its first comma, and the extra pieces beyond index 11 are
            // ignored.
            string[] lineContent = line.Split(',');
            Parse_Buff(lineContent);
        }
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public static BuffConfigItem GetBuffItem(int buffindex)
    {
        BuffConfigItem item = null;
        if (m_buffDic.ContainsKey(buffindex)) { item = m_buffDic[buffindex]; }
        return item;
    }

    private static void Parse_Buff(string[] obj)
    {
        BuffConfigItem item = new BuffConfigItem();
        try
        {
            #region 设置BUFF信息
            item.buffKey = obj[0];
            item.buffId = Convert.ToInt32(obj[1]);
            item.buffType = obj[2];
            //图片路径
            item.imgSource =obj[3];
            // A ".png" found after the first character cuts the name there: "icon.png" becomes
            // "icon" and "a.png.bak" becomes "a". A name that starts with ".png" is left whole.
            int index = item.imgSource.IndexOf(".png");
            if (index >0)//去除图片后缀
            {
                item.imgSource = item.imgSource.Substring(0, index);
            }
            //解析buff计时标的背景色
            string[] color = obj[4].Split(';');
            if (color.Count() == 4)
            {
                Vector4_Color col = new Vector4_Color();
                col.r = int.Parse(color[0]);
                col.g = int.Parse(color[1]);
                col.b = int.Parse(color[2]);
                col.a = float.Parse(color[3]);
                item.color = col;
            }
            else if (color.Count() == 3)
            {
                Vector4_Color col = new Vector4_Color();
                col.r = int.Parse(color[0]);
                col.g = int.Parse(color[1]);
                col.b = int.Parse(color[2]);
                col.a = 1;
                item.color = col;
            }
            else if (color.Count() < 3)
            {
                item.color = null;
                throw new Exception("Buff BkColor Parse failed");
            }

            // Only the exact text TRUE turns the icon on; "true" or "1" give false.
            if (obj[5] == "TRUE")
            { item.bShow = true; }
            else
            { item.bShow = false; }

            // An empty or non-numeric cell in these integer columns throws a FormatException,
            // which ends the whole load.
            item.commonExist = Convert.ToInt32(obj[6]);
            item.remainTime = Convert.ToInt32(obj[7]);

            // Empty parameter cells default to 0 instead of failing, unlike the integer columns
            // above.
            if (string.IsNullOrEmpty(obj[8]))
            { item.param1 = 0;}
            else
            { item.param1 = Convert.ToSingle(obj[8]); }

            if (string.IsNullOrEmpty(obj[9]))
            { item.param2 = 0; }
            else
            { item.param2 = Convert.ToSingle(obj[9]); }

            if (string.IsNullOrEmpty(obj[10]))
            { item.param3 = 0; }
            else
            { item.param3 = Convert.ToSingle(obj[10]); }

            
            item.description = obj[11];

            // Add throws on a repeated buffId. A duplicate line, or a second LoadConfig over data
            // already in the static table, therefore stops the load at that line.
            m_buffDic.Add(item.buffId, item);
            #endregion
        }
        catch (Exception e)
        {
            // The message and stack trace are logged before rethrowing, so the failure still
            // reaches LoadConfig's caller.
            Debug.LogError(e.Message + e.StackTrace);
            throw e;
        }
    }
    private static Dictionary<int, BuffConfigItem> m_buffDic = new Dictionary<int, BuffConfigItem>();
}

public class BuffConfigItem
{
    public string buffKey;         //buff类别关键字
    public int buffId;             //buff唯一id
    public string buffType;        //buff类型
    public string description;     //buff描述
    public string imgSource;       //buff图片
    public bool bShow;             //能否显示计时图标
    public Vector4_Color color;          //计时背景颜色
    public int commonExist;        //是否永久存在
    public int remainTime;         //持续时间
    public float param1;
    public float param2;
    public float param3;
}

/// <summary>
/// Colour channels are stored as integers and alpha as a float. Parse_Buff fills r, g and b from
/// whole numbers, and fills a from a decimal or the fixed value 1.
/// </summary>
public class Vector4_Color
{
    public int r;
    public int g;
    public int b;
    public float a;

    public Vector4_Color()
    {
        r = 0;
        g = 0;
        b = 0;
        a = 0;
    }

    public Vector4_Color(int _r, int _g, int _b, float _a)
    {
        r = _r;
        g = _g;
        b = _b;
        a = _a;
    }
}
