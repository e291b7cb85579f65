/*
 * Builds the end-of-match result screen from DataManager.Instance.ResultInfo, saves a screenshot,
 * and writes a score sheet to an Excel file. Start runs first: it fills the round, winner, score,
 * hit, HP and outpost labels. It then adds one RobotItemResult per eligible robot to each team's
 * SpriteGrid and writes the workbook. Update counts down to a single screenshot about two seconds
 * after the widget goes live. From then on it destroys the panel on any frame where
 * DataManager.progress equals 1. The workbook copies the template under StreamingAssets/Config and
 * saves it to a folder on the desktop.
 */
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameResultWidget : MonoBehaviour
{
    public GameObject redTeam;
    public GameObject redTeamPrefab;
    public GameObject blueTeam;
    public GameObject blueTeamPrefab;

    public TextMeshPro currentRoundLabel;
    public TextMeshPro totalRoundLabel;
    public TextMeshPro WinnerSchoolNameLabel;
    public TextMeshPro WinneReasonLabel;
    public TextMeshPro DataLabel;
    public TextMeshPro StartTimeLabel;
    public TextMeshPro DurationLabel;

    public TextMeshPro scoreDisPlay;
    public TextMeshPro redHitsLabel;
    public TextMeshPro blueHitsLabel;

    public TextMeshPro redResidueHp;
    public TextMeshPro blueResidueHp;

    public TextMeshPro redOutpostHP;
    public TextMeshPro blueOutpostHP;

    DataManager m_data;
    /// <summary>
    /// Seconds left before the one-off screenshot; Update lowers it each frame.
    /// </summary>
    float m_timing = 2.0f;

    void Update()
    {
        // At 60 fps the 2.0 s countdown reaches zero after about 120 frames.
        m_timing -= Time.deltaTime;
        if (m_timing <= 0f)
        {
            PrtScn();
            // Setting the timer to Int32.MaxValue keeps it above zero for the rest of the session,
            // so PrtScn runs only once.
            m_timing = Int32.MaxValue;
        }

        // This check runs every frame, even after the early return in Start when there is no
        // result data, because m_data is assigned before that return.
        if (m_data.progress == 1)
        {
            PannelManager.DestroyPannel();
        }
    }

    void Start()
    {
        // m_data must be set before the null check, since Update and PrtScn read it even when
        // nothing else is filled in.
        m_data = DataManager.Instance;

        // 无结算数据
        if (m_data.ResultInfo == null)
        {
            // With no result data the labels keep their prefab text and no robot items or workbook
            // are made, but the screenshot still fires.
            return;
        }

        // 比赛轮数
        currentRoundLabel.text = "" + m_data.currentRound;
        totalRoundLabel.text = "" + m_data.totalRound;

        // 胜利学校和胜利原因
        if (m_data.ResultInfo.winner == 1)
        {
            WinnerSchoolNameLabel.color = ColorDef.Red;
            WinnerSchoolNameLabel.text = "红方胜";
        }
        else if (m_data.ResultInfo.winner == 2)
        {
            WinnerSchoolNameLabel.color = ColorDef.Blue;
            WinnerSchoolNameLabel.text = "蓝方胜";
        }
        else
        {
            WinnerSchoolNameLabel.color = ColorDef.White;
            WinnerSchoolNameLabel.text = "平局";
        }
        scoreDisPlay.text = string.Format("{0}  :  {1}", m_data.ResultInfo.ScoreRed, m_data.ResultInfo.ScoreBlue);
        // gameOverReasonID is used directly as the index into DataManager.WinReason, so it has to
        // fall inside that collection's range.
        WinneReasonLabel.text = DataManager.WinReason[m_data.ResultInfo.gameOverReasonID];
        redHitsLabel.text = "伤害量:" + m_data.ResultInfo.redHits;
        blueHitsLabel.text = "伤害量:" + m_data.ResultInfo.blueHits;
        int tmpRedHp = m_data.ResultInfo.redCurrentHP;
        int tmpBlueHp = m_data.ResultInfo.blueCurrentHP;
        redResidueHp.text = "红队剩余总血量:" + tmpRedHp;
        blueResidueHp.text = "蓝队剩余总血量:" + tmpBlueHp;

        // The outpost labels read CurHP for robot IDs 11 and 111, mapped to RobotsInfo slots by
        // UserIDConvertor.
        redOutpostHP.text = "前哨站:" + m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(11)].CurHP;
        blueOutpostHP.text = "前哨站:" + m_data.ResultInfo.RobotsInfo[UserIDConvertor.GetRobotIndexByID(111)].CurHP;
        DurationLabel.text = "DT: " + m_data.ResultInfo.durationTime;

        var redGrid = redTeam.GetComponent<SpriteGrid>();
        // Red IDs run from 1 to 11. A robot is skipped if its fixHp is 0 or its type is base
        // station, outpost, radar or missile launcher; every other ID gets one item.
        for (var i = 1; i < 12; ++i)
        {
            if (m_data.robots[i].fixHp == 0)
            {                    
                continue;
            }
            if (m_data.robots[i].type == RobotType.BASESTATION || m_data.robots[i].type == RobotType.OUTPOST || 
                m_data.robots[i].type == RobotType.RADAR || m_data.robots[i].type == RobotType.MISSILE_LAUNCHER)
            {  
                continue;
            }
            // worldPositionStays: false keeps the prefab's local position, rotation and scale
            // under the grid parent, instead of keeping its world pose.
            var go = GameObject.Instantiate(redTeamPrefab, redTeam.transform, worldPositionStays: false);

            // The item goes into the grid before setup. RobotID must be assigned before
            // InitRobotHP, which uses it for naming and for the RobotsInfo lookup.
            redGrid.AddItem(go);
            var item = go.GetComponent<RobotItemResult>();
            item.RobotID = i;
            item.InitRobotHP();
        }

        var blueGrid = blueTeam.GetComponent<SpriteGrid>();
        // Blue mirrors the red loop over IDs 101 to 111 with the same skip rules.
        for (var i = 101; i < 112; ++i)
        {
            if (m_data.robots[i].fixHp == 0)
            {
                continue;
            }
            if (m_data.robots[i].type == RobotType.BASESTATION || m_data.robots[i].type == RobotType.OUTPOST ||
                 m_data.robots[i].type == RobotType.RADAR || m_data.robots[i].type == RobotType.MISSILE_LAUNCHER)
            {
                continue;
            }
            var go = GameObject.Instantiate(blueTeamPrefab, blueTeam.transform, worldPositionStays: false);

            blueGrid.AddItem(go);
            var item = go.GetComponent<RobotItemResult>();
            item.RobotID = i;
            item.InitRobotHP();
        }
        // Runs once per Start, so each time this widget starts, a new timestamped workbook is
        // written.
        WriteMatchRecordFormToExl();
    }

    void PrtScn()
    {
        // Screenshots go to StreamingAssets/Picture, and the folder is created the first time it
        // is needed.
        string FilePath = Path.Combine(Application.streamingAssetsPath, "Picture");
        if (!Directory.Exists(FilePath))
        {
            Directory.CreateDirectory(FilePath);
        }
        // 获取系统时间作为截屏名称
        string current_time = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
        // 获取队伍名称
        string red_team_name = m_data.teamInfos[0].college_name;
        string blue_team_name = m_data.teamInfos[1].college_name;
        // A college name may carry trailing null characters. Cutting at the first '\0' keeps only
        // the text before it, and an index of -1 means there was none.
        int firstChar1 = red_team_name.IndexOf('\0');
        int firstChar2 = blue_team_name.IndexOf('\0');
        if (firstChar1 != -1)
        {
            red_team_name = red_team_name.Substring(0, firstChar1);
        }
        if (firstChar2 != -1)
        {
            blue_team_name = blue_team_name.Substring(0, firstChar2);
        }
        string fileName = string.Format("{0} VS {1} Time-{2}.png", red_team_name, blue_team_name, current_time);
        // The name reads "RedName VS BlueName Time-<timestamp>.png".
        ScreenCapture.CaptureScreenshot(Path.Combine(FilePath, fileName));
    }

    /// <summary>
    /// Adds up CurHP for team 1 (IDs 1–11) or team 2 (IDs 101–111), counting only robots that are
    /// not airplanes and have isConnected equal to 1. Any other team value returns 0.
    /// </summary>
    public int TeamTotalCurHP(int team)
    {
        int result = 0;
        if (team == 1)
        {
            for (int i = 1; i < 12; i++)
            {
                int index = UserIDConvertor.GetRobotIndexByID(i);
                if (m_data.ResultInfo.RobotsInfo[index].RobotType != RobotType.AIRPLANE && m_data.ResultInfo.RobotsInfo[index].isConnected == 1)
                {
                    result += m_data.ResultInfo.RobotsInfo[index].CurHP;
                }
            }            
        }
        else if (team == 2)
        {
            for (int i = 101; i < 112; i++)
            {
                int index = UserIDConvertor.GetRobotIndexByID(i);
                if (m_data.ResultInfo.RobotsInfo[index].RobotType != RobotType.AIRPLANE && m_data.ResultInfo.RobotsInfo[index].isConnected == 1)
                {
                    result += m_data.ResultInfo.RobotsInfo[index].CurHP;
                }
            }
        }
        return result;
    }

    public void WriteMatchRecordFormToExl()
    {
        // The results folder is built under the current user's desktop.
        string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        string importExcellPath = Application.streamingAssetsPath + @"/Config/RMUCBO1.xlsx";
        string exportExcellPath;
        string DirName;
        string gameid;
        // When web_gameid is 0, a random id from 233 to 1000232 goes into the file name only; cell
        // C3 in the sheet still receives web_gameid.
        if (m_data.web_gameid == 0)
        {
            System.Random ram = new System.Random();//实例化随机数对象ram
            gameid = (ram.Next(1000000) + 233).ToString();
        }
        else
        {
            gameid = m_data.web_gameid.ToString();
        }
        // For example: Desktop\RoboMaster成绩结算\RoboMaster成绩结算表2024-01-01 10-00-00_AVSB_233.xlsx,
        // with names stripped of trailing nulls.
        exportExcellPath =
            myDocument + "\\RoboMaster成绩结算\\RoboMaster成绩结算表" +
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + "_" +
            m_data.teamInfos[0].college_name.TrimEnd('\0') + "VS" + m_data.teamInfos[1].college_name.TrimEnd('\0') + "_"
            + gameid + ".xlsx";
        DirName = myDocument + "\\RoboMaster成绩结算";
        if (!Directory.Exists(DirName)) //如果不存在文件夹就创建文件夹
        {
            Directory.CreateDirectory(DirName);
        }

        // The round argument is passed as 1.
        WriteResult(importExcellPath, exportExcellPath, 1);
    }

    public void WriteResult(string importExcelPath, string exportExcelPath, int round) {
        // The template is opened read-only in effect: the package is loaded from it and saved to a
        // separate output stream, so the template file stays unchanged.
        using (FileStream template = new FileStream(importExcelPath, FileMode.Open))
        using (ExcelPackage package = new ExcelPackage(template))
        {
            // All values go into the worksheet at index 1 of the template.
            ExcelWorksheet version1 = package.Workbook.Worksheets[1];
            //一些表头
            version1.Cells[2, 3].Value = m_data.division;
            version1.Cells[3, 3].Value = m_data.web_gameid;
            version1.Cells[5, 4].Value = m_data.teamInfos[0].college_name.TrimEnd('\0');
            version1.Cells[5, 10].Value = m_data.teamInfos[1].college_name.TrimEnd('\0');
            version1.Cells[3, 10].Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            version1.Cells[4, 3].Value = "BO" + m_data.totalRound;
            version1.Cells[6, 3].Value = "第" + m_data.currentRound + "局";
            int redWin = 0;
            int blueWin = 0;
            // The loop runs exactly once with i = 1. So 6*i-3 gives column 3 for red values and
            // 6*i+3 gives column 9 for blue values.
            for (int i = 1; i <= 1; i++)
            {
                int RedBackTimeWin = 0;
                int BlueBackTimeWin = 0;
                if (m_data.ResultInfo.winner == 1)
                {
                    version1.Cells[7, 3].Value = "红方☑";
                    redWin += 1;
                    // Reason IDs 6 and 7 set the winning side's flag, which is written in row 24.
                    if (m_data.ResultInfo.gameOverReasonID == 6 || m_data.ResultInfo.gameOverReasonID == 7)
                    {
                        RedBackTimeWin = 1;
                        BlueBackTimeWin = 0;
                    }
                }
                else if (m_data.ResultInfo.winner == 2)
                {
                    version1.Cells[7, 11].Value = "蓝方☑";
                    blueWin += 1;
                    if (m_data.ResultInfo.gameOverReasonID == 6 || m_data.ResultInfo.gameOverReasonID == 7)
                    {
                        RedBackTimeWin = 0;
                        BlueBackTimeWin = 1;
                    }
                }
                else
                {
                    // In a draw only the middle cell C7/G7 is ticked, and neither win counter
                    // rises.
                    version1.Cells[7, 7].Value = "平局☑";
                }
                // Rows 8–10 take CurHP from fixed RobotsInfo slots (9, 10 and 6 for red, then 20,
                // 21 and 17 for blue), and row 11 takes each side's hits.
                version1.Cells[8, 6 * i - 3].Value = m_data.ResultInfo.RobotsInfo[9].CurHP;
                version1.Cells[9, 6 * i - 3].Value = m_data.ResultInfo.RobotsInfo[10].CurHP;
                version1.Cells[10, 6 * i - 3].Value = m_data.ResultInfo.RobotsInfo[6].CurHP;
                version1.Cells[11, 6 * i - 3].Value = m_data.ResultInfo.redHits;
                version1.Cells[8, 6 * i + 3].Value = m_data.ResultInfo.RobotsInfo[20].CurHP;
                version1.Cells[9, 6 * i + 3].Value = m_data.ResultInfo.RobotsInfo[21].CurHP;
                version1.Cells[10, 6 * i + 3].Value = m_data.ResultInfo.RobotsInfo[17].CurHP;
                version1.Cells[11, 6 * i + 3].Value = m_data.ResultInfo.blueHits;
                // The game-over reason ticks one cell in rows 12 to 18 of the red column. For
                // example, reason 12 or 16 ticks row 14, and any reason not listed ticks nothing.
                switch (m_data.ResultInfo.gameOverReasonID)
                {
                    case 1:
                        version1.Cells[12, 6 * i - 3].Value = "☑";
                        break;
                    case 3:
                    case 5:
                        version1.Cells[13, 6 * i - 3].Value = "☑";
                        break;
                    case 12:
                    case 16:
                        version1.Cells[14, 6 * i - 3].Value = "☑";
                        break;
                    case 13:
                        version1.Cells[15, 6 * i - 3].Value = "☑";
                        break;
                    case 4:
                    case 11:
                    case 15:
                        version1.Cells[17, 6 * i - 3].Value = "☑";
                        break;
                    case 9:
                    case 14:
                    case 17:
                        version1.Cells[16, 6 * i - 3].Value = "☑";
                        break;
                    case 6:
                    case 7:
                    case 8:
                        version1.Cells[18, 6 * i - 3].Value = "☑";
                        break;
                    default:
                        break;
                }
                Debug.Log($"winresonid {m_data.ResultInfo.gameOverReasonID}");
                // Rows 21 to 23 hold the three warning counts per side.
                version1.Cells[21, 6 * i - 3].Value = m_data.ResultInfo.redWarning1;
                version1.Cells[21, 6 * i + 3].Value = m_data.ResultInfo.blueWarning1;
                version1.Cells[22, 6 * i - 3].Value = m_data.ResultInfo.redWarning2;
                version1.Cells[22, 6 * i + 3].Value = m_data.ResultInfo.blueWarning2;
                version1.Cells[23, 6 * i - 3].Value = m_data.ResultInfo.redWarning3;
                version1.Cells[23, 6 * i + 3].Value = m_data.ResultInfo.blueWarning3;
                version1.Cells[24, 6 * i - 3].Value = BlueBackTimeWin;
                version1.Cells[24, 6 * i + 3].Value = RedBackTimeWin;
            }
            // With a single round this reads "1 ： 0", "0 ： 1" or "0 ： 0".
            version1.Cells[25, 3].Value = string.Format("{0} ： {1}", redWin, blueWin);
            version1.Cells[26, 3].Value = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // FileMode.Create overwrites a file already at that path. The path includes seconds
            // and the game id, so a new one is normally made.
            using (Stream stream = new FileStream(exportExcelPath, FileMode.Create))
            {
                package.SaveAs(stream);
            }

            Debug.Log("成绩单已经输出");
        }
    }
}
