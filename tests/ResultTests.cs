/*
 * Checks the two result paths. A game result message fills the result panel, writes a score sheet
 * under HOME's Desktop and saves a screenshot into StreamingAssets/Picture, and progress 1 then
 * removes the panel. An upload notice opens its panel for result 0 and not for result 2, and an
 * ICRA result fills its own panel.
 */
using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using UnityEngine;
using Xunit;

/// <summary>Jobs 27-28: results.</summary>
[Collection("console")]
public class ResultTests
{
    private readonly Session s;

    public ResultTests(Session session)
    {
        s = session;
        s.ClosePanels();
    }

    [Fact]
    public void Game_result_opens_its_panel_takes_a_screenshot_and_writes_the_score_sheet()
    {
        // For this test HOME points into the session's data copy, with Desktop created first, so
        // the sheet is written there; finally puts the old value back.
        string home = Environment.GetEnvironmentVariable("HOME");
        string desk = Path.Combine(Session.DataPath, "home");
        Directory.CreateDirectory(Path.Combine(desk, "Desktop"));
        Environment.SetEnvironmentVariable("HOME", desk);
        try
        {
            s.Progress(6);
            s.TeamJson("Alpha\\u0000\\u0000", "Beta", 1, 0);
            ResultDataInfo result = Wire.Blank<ResultDataInfo>();
            result.winner = 1;
            result.gameOverReasonID = 2;
            result.ScoreRed = 1;
            result.redHits = 800;
            s.Send(ProtoDef.ResultDataAck, result);
            const string panel = "ResultPanelWidget(Clone)/";
            Assert.Equal("红方胜", Session.Text(panel + "WinnerSchoolNameLabel"));
            Assert.Equal("败方机器人已被全部歼灭", Session.Text(panel + "WinneReasonLabel"));
            Assert.Equal("1  :  0", Session.Text(panel + "scoreDisPlay"));
            Assert.Equal("伤害量:800", Session.Text(panel + "redHitsLabel"));

            string sheet = Directory.GetFiles(desk, "*.xlsx", SearchOption.AllDirectories).Single();
            // The name ends with both college names and the game id 7 from TeamJson.
            Assert.EndsWith("_AlphaVSBeta_7.xlsx", sheet);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(sheet)))
            {
                // Cell (2,3) holds the division and cell (5,4) the red college name.
                Assert.Equal("Local", package.Workbook.Worksheets[1].Cells[2, 3].Value);
                Assert.Equal("Alpha", package.Workbook.Worksheets[1].Cells[5, 4].Value);
            }
            // The screenshot folder may appear after the panel does, so this waits up to 5 seconds
            // for it.
            s.Until(() => Directory.Exists(Path.Combine(Session.DataPath, "StreamingAssets/Picture")), 5);
            Assert.StartsWith("Alpha VS Beta Time-", Path.GetFileName(Directory.GetFiles(Path.Combine(Session.DataPath, "StreamingAssets/Picture")).Single()));

            s.Progress(1);
            Assert.Null(GameObject.Find("ResultPanelWidget(Clone)"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOME", home);
        }
    }

    [Fact]
    public void Upload_notice_and_the_other_result_panel()
    {
        Assert.Null(GameObject.Find("MainUI/SubPannelGSResult(Clone)"));
        // Result 0 opens the upload panel, ClearNotify closes it, and result 2 opens none.
        s.Send(ProtoDef.GameSysUploadResultNotify, new GameResultUploadToGameSys { result = 0 });
        Assert.NotNull(GameObject.Find("MainUI/SubPannelGSResult(Clone)"));
        s.Do("click MainUI/SubPannelGSResult(Clone)/ClearNotify");
        Assert.Null(GameObject.Find("MainUI/SubPannelGSResult(Clone)"));
        s.Send(ProtoDef.GameSysUploadResultNotify, new GameResultUploadToGameSys { result = 2 });
        Assert.Null(GameObject.Find("MainUI/SubPannelGSResult(Clone)"));

        ICRAResultSync icra = Wire.Blank<ICRAResultSync>();
        icra.teamName = "RT";
        // Blue damage goes to the RMDectHpVar label and red to TeamDectHpVar; the score 12.5
        // prints as "12.5".
        icra.blueTeamDamage = 300;
        icra.redTeamDamage = 200;
        icra.gameLeftTime = 42;
        icra.score = 12.5f;
        s.Send(ProtoDef.ICRAResultAck, icra);
        const string panel = "ICRAResultWidget(Clone)/";
        Assert.Equal("300", Session.Text(panel + "RMDectHpVar"));
        Assert.Equal("200", Session.Text(panel + "TeamDectHpVar"));
        Assert.Equal("42", Session.Text(panel + "GameLeftTimeVar"));
        Assert.Equal("12.5", Session.Text(panel + "ScoreVar"));
    }
}
