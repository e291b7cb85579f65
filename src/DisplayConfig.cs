/*
 * Reads a split-screen flag of 0 or 1 from Config/Display.txt under StreamingAssets on the first
 * Instance access. The file is repaired to "1" when it is missing, empty or holds anything else.
 */
using System.IO;
using UnityEngine;
/// <summary>
/// 读取分屏模式配置文件
/// </summary>
class DisplayConfig
{
    private static DisplayConfig m_instance;

    /// <summary>
    /// 是否以分屏模式运行
    /// </summary>
    public int tab;

    private string path;
    private DisplayConfig()
    {
        path = Path.Combine(Application.streamingAssetsPath, "Config/Display.txt");
        LoadDisplayConfig();
    }

    /// <summary>
    /// 单例
    /// </summary>
    public static DisplayConfig Instance
    {
        get
        {
            if (m_instance == null) { m_instance = new DisplayConfig(); }
            return m_instance;
        }
    }

    /// <summary>
    /// After trimming, only "0" or "1" survive; "2", "10" or "x" rewrite the file to "1". The final
    /// read is untrimmed, but int.Parse accepts surrounding whitespace, so " 0\n" yields 0.
    /// </summary>
    private void LoadDisplayConfig()
    {
        //config文件为空 可自动产生
        if (!File.Exists(path))
        {
            // The new handle is closed at once so that the reads and writes below can open the
            // file.
            FileStream file = File.Create(path);
            file.Close();
        }

        string strdiscplay = File.ReadAllText(path).Trim();
        if (strdiscplay == string.Empty || strdiscplay.Length > 1)
        {
            File.WriteAllText(path, "1");
        }
        else
        {
            int nTab;
            bool ret = int.TryParse(strdiscplay, out nTab);
            if (!ret || (nTab != 0 && nTab != 1))
            {
                File.WriteAllText(path, "1");
            }
        }
        tab = int.Parse(File.ReadAllText(path));
    }
}
