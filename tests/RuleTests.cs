/*
 * Checks the rules the jobs rest on. These cover how the frame reader copes with noise and split
 * frames, the size of a GM command body, and the config loaders for site number, buffs and
 * display. They also cover the robot id tables and the module error names. Tests that change a
 * shared file or singleton swap it by rewriting or through reflection and put it back in finally,
 * since later tests use the same session.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
[Collection("console")]
public class RuleTests
{
    private readonly Session s;

    public RuleTests(Session session)
    {
        s = session;
    }

    /// <summary>
    /// Builds a frame: 0xF1 at byte 0, bytes 1-2 zero, the id at bytes 3-4 and the body length at
    /// 5-6, both ushort in the machine's byte order, then the body. A 32-byte body gives a 39-byte
    /// frame.
    /// </summary>
    private static byte[] Frame(int id, byte[] body)
    {
        byte[] frame = new byte[7 + body.Length];
        frame[0] = 0xF1;
        BitConverter.TryWriteBytes(new Span<byte>(frame, 3, 2), (ushort)id);
        BitConverter.TryWriteBytes(new Span<byte>(frame, 5, 2), (ushort)body.Length);
        body.CopyTo(frame, 7);
        return frame;
    }

    [Fact]
    public void Frame_reader_resyncs_on_the_prefix_skips_bad_lengths_and_waits_for_the_rest()
    {
        // Read from the 0xF1 at index 2, this noise gives a header whose length field is 0x7FFF,
        // which the reader must skip before it finds the real frame.
        byte[] noise = { 0x00, 0x13, 0xF1, 0, 0, 150, 0, 0xFF, 0x7F };
        byte[] frame = Frame(ProtoDef.ServerVersionAck, Wire.Bytes("9.9.9", 32));
        s.Server.Silent = true;
        try
        {
            // Only 10 bytes of the real frame go first, its 7-byte header and 3 of its 32 body
            // bytes, so the version must not change yet.
            s.Server.SendBytes(noise.Concat(frame.Take(10)).ToArray());
            s.Frames(10);
            Assert.NotEqual("ServerVersion 9.9.9", Session.Text("MainUI/Serverversion"));
            // The remaining bytes complete the frame, followed by a whole second frame with a
            // 10-byte zero body.
            s.Server.SendBytes(frame.Skip(10).Concat(Frame(ProtoDef.ShieldData, new byte[10])).ToArray());
            s.Frames(10);
        }
        finally
        {
            s.Server.Silent = false;
        }
        Assert.Equal("ServerVersion 9.9.9", Session.Text("MainUI/Serverversion"));

        // A later single frame still updates the label, so the reader is back in step.
        s.Server.SendBytes(Frame(ProtoDef.ServerVersionAck, Wire.Bytes("1.0.0", 32)));
        s.Frames(10);
        Assert.Equal("ServerVersion 1.0.0", Session.Text("MainUI/Serverversion"));
    }

    [Fact]
    public void Gm_commands_carry_their_text_in_all_128_bytes()
    {
        GMWidget.SendGMCommentForce("-find {0}", 7);
        s.Arrives("-find 7");
        byte[] body = s.Server.Bodies(ProtoDef.GMCommand).Last();
        // The body is 129 bytes, byte 0 is 7, and all bytes from index 8 to the end are zero.
        Assert.Equal(129, body.Length);
        Assert.Equal(7, body[0]);
        Assert.All(body.Skip(8), b => Assert.Equal(0, b));
    }

    [Fact]
    public void McConfig_maps_the_site_number_to_the_console_id()
    {
        string file = Path.Combine(Session.DataPath, "mc.txt");
        try
        {
            (string flag, int id)[] cases = { ("3", 158), (" 12\n", 163), ("0", 60), ("abc", 60), ("9", 60) };
            foreach (var (flag, id) in cases)
            {
                File.WriteAllText(file, flag);
                MCConfig.LoadMicConfig(file);
                Assert.Equal(id, DataManager.ServeruiID);
            }
            // Assert.Throws requires exactly Exception, not a subclass, for a missing file.
            Assert.Throws<Exception>(() => MCConfig.LoadMicConfig(file + ".missing"));
        }
        finally
        {
            // Site "0" puts the id back at 60 for later tests.
            File.WriteAllText(file, "0");
            MCConfig.LoadMicConfig(file);
        }
    }

    [Fact]
    public void BuffConfig_reads_its_rows_and_refuses_bad_ones()
    {
        string file = Path.Combine(Session.DataPath, "buff.csv");
        // The header and the blank line are skipped. The image name loses its ".png", and three
        // colour parts give alpha 1 while a fourth part of 0.5 sets alpha 0.5. Empty numeric
        // fields read as 0.
        File.WriteAllText(file, "header\n\nshield,20001,Def,shield.png,10;20;30,TRUE,1,15,0.5,,2,护盾\nslow,20002,Debuff,slow,1;2;3;0.5,FALSE,0,5,,,,减速\n");
        BuffConfig.LoadConfig(file);
        BuffConfigItem shield = BuffConfig.GetBuffItem(20001);
        Assert.Equal(("shield", "Def", "护盾", true, 15), (shield.imgSource, shield.buffType, shield.description, shield.bShow, shield.remainTime));
        Assert.Equal((0.5f, 0f, 2f, 1f), (shield.param1, shield.param2, shield.param3, shield.color.a));
        Assert.Equal((false, 0.5f), (BuffConfig.GetBuffItem(20002).bShow, BuffConfig.GetBuffItem(20002).color.a));
        // An id not in the file gives null.
        Assert.Null(BuffConfig.GetBuffItem(29999));

        // 20001 is still in the table from the load above, so loading it again throws.
        File.WriteAllText(file, "header\nshield,20001,Def,shield.png,10;20;30,TRUE,1,15,,,,again\n");
        Assert.ThrowsAny<Exception>(() => BuffConfig.LoadConfig(file));
        // A colour with two parts throws, and that row's id is not kept.
        File.WriteAllText(file, "header\nodd,20003,Def,odd.png,10;20,TRUE,1,15,,,,bad colour\n");
        Assert.ThrowsAny<Exception>(() => BuffConfig.LoadConfig(file));
        Assert.Null(BuffConfig.GetBuffItem(20003));
        Assert.ThrowsAny<Exception>(() => BuffConfig.LoadConfig(file + ".missing"));
    }

    [Fact]
    public void Robot_and_device_ids_map_between_their_tables()
    {
        // Red ids 1 to 11 map to indexes 0 to 10 and blue ids 101 to 111 to indexes 11 to 21; 12
        // and 0 give -1, and index 22 maps back to 0.
        Assert.Equal((0, 10, 11, 21, -1, -1), (UserIDConvertor.GetRobotIndexByID(1), UserIDConvertor.GetRobotIndexByID(11),
            UserIDConvertor.GetRobotIndexByID(101), UserIDConvertor.GetRobotIndexByID(111), UserIDConvertor.GetRobotIndexByID(12), UserIDConvertor.GetRobotIndexByID(0)));
        Assert.Equal((1, 11, 101, 111, 0), (UserIDConvertor.GetRobotIDByIndex(0), UserIDConvertor.GetRobotIDByIndex(10),
            UserIDConvertor.GetRobotIDByIndex(11), UserIDConvertor.GetRobotIDByIndex(21), UserIDConvertor.GetRobotIDByIndex(22)));
        Assert.Equal((7, 0, 21, 23, 25, 33, 27, 37), (UserIDConvertor.GetRobotUserID(Const.ROBOT_SENTRY, 7), UserIDConvertor.GetRobotUserID(Const.ROBOT_HERO, 20),
            UserIDConvertor.GetRobotUserID(Const.ENV_ISLAND, 5), UserIDConvertor.GetRobotUserID(Const.ENV_MAINBUFF, 2), UserIDConvertor.GetRobotUserID(Const.ENV_AIRPORT, 2),
            UserIDConvertor.GetRobotUserID(Const.ENV_SUPPLYBUILD, 2), UserIDConvertor.GetRobotUserID(Const.ENV_TELEPRORTSTATION, 2), UserIDConvertor.GetRobotUserID(Const.ENV_FLIGHT_CATAPULT, 2)));
        // Rows 0, 1, 2, 5, 6 and 7 of the left frame; the outpost name keeps its two leading
        // spaces.
        string[] names = new[] { 0, 1, 2, 5, 6, 7 }.Select(i => Session.Text("MainUI/RobotsLeftFrame/RobotItem(Clone)[" + i + "]/robot_name")).ToArray();
        Assert.Equal(new[] { "英雄", "工程", "步兵", "无人机", "哨兵", "  前哨站" }, names);
        Assert.Equal(RobotType.BASESTATION, Utility.GetRobottypeByRobotID(110));

        Assert.Equal((101, 111), (UserIDConvertor.GetRobotUserID(Const.ROBOT_HERO, 111), UserIDConvertor.GetRobotUserID(Const.ROBOT_SENTRY, 121)));
        // Setting blue 1's type to 2 changes the id it reports to 111.
        UserIDConvertor.SetRobotType(RobotUserID.ROBOT_BLUE1, 2);
        Assert.Equal(111, UserIDConvertor.GetRobotID(RobotUserID.ROBOT_BLUE1));
    }

    [Fact]
    public void Module_error_names_load_past_a_blank_line()
    {
        // The running DataManager is set aside and the static field cleared, so the next Instance
        // call builds a new one that reads the rewritten file; both are restored in finally.
        FieldInfo instance = typeof(DataManager).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic);
        object running = instance.GetValue(null);
        string file = Path.Combine(Application.streamingAssetsPath, "module_state_errno.csv");
        string content = File.ReadAllText(file);
        try
        {
            File.WriteAllText(file, "0,正常\n\n2,通信异常\n");
            instance.SetValue(null, null);
            // The blank line leaves index 1 as an empty name, and index 3, with no row, stays
            // null.
            Assert.Equal(new[] { "正常", "", "通信异常", null }, DataManager.Instance.module_state_error_info.Take(4));
        }
        finally
        {
            instance.SetValue(null, running);
            File.WriteAllText(file, content);
        }
    }

    [Fact]
    public void Display_setting_is_rewritten_when_bad()
    {
        // DisplayConfig is reached by reflection; clearing its static instance makes Instance read
        // Display.txt again on each pass.
        Type type = typeof(MainUI).Assembly.GetType("DisplayConfig");
        FieldInfo instance = type.GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic);
        string file = Path.Combine(Application.streamingAssetsPath, "Config/Display.txt");
        try
        {
            // "0" keeps tab 0 and the file as it is; "7", empty and "00" give tab 1 and rewrite
            // the file to "1"; a deleted file also gives tab 1.
            foreach (var (content, tab, after) in new[] { ("0", 0, "0"), ("7", 1, "1"), ("", 1, "1"), ("00", 1, "1") })
            {
                File.WriteAllText(file, content);
                instance.SetValue(null, null);
                object config = type.GetProperty("Instance").GetValue(null);
                Assert.Equal(tab, type.GetField("tab").GetValue(config));
                Assert.Equal(after, File.ReadAllText(file));
            }
            File.Delete(file);
            instance.SetValue(null, null);
            Assert.Equal(1, type.GetField("tab").GetValue(type.GetProperty("Instance").GetValue(null)));
        }
        finally
        {
            // The file is left at "0" afterwards.
            File.WriteAllText(file, "0");
        }
    }
}
