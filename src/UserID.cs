/*
 * Assigns every participant on the competition network a numeric user ID and translates between
 * those IDs and a type/number byte pair. UserID and RobotUserID hold the ID ranges.
 * UserIDConvertor's static constructor fills a 150-slot table, indexed by user ID, with UserDef
 * entries for robots, arena elements and supply screens, and SetRobotType can overwrite slots at
 * run time. GetRobotTypeAndID and GetRobotID read that table. GetRobotUserID, the index helpers
 * and GetRobotIDbyClientID work out IDs by fixed offsets instead. The table is always filled
 * before any of these methods runs, because a static constructor runs on first use of the class.
 */
using System;
using System.Text;

/// <summary>
/// IDs fall into separate blocks: 20–39 arena elements, 40–59 client computers, 60–77 server and
/// support tools, 101–122 simulators, 131–189 recording, screens, logs and UI instances, and
/// 190–200 group addresses.
/// </summary>
public class UserID
{
    /// <summary>
    /// ENV_NONE and ENV_END bound the arena-element block; a check strictly between them covers
    /// 21–37, and 38 holds no element.
    /// </summary>
    public const int ENV_NONE = 20;
	public const int ENV_ISLAND = 21;
	public const int ENV_MAINBUFF1 = 22;
	public const int ENV_MAINBUFF2 = 23;
	public const int ENV_AIRPORT1 = 24;
	public const int ENV_AIRPORT2 = 25;
	public const int ENV_REDLIFT1 = 26;
	public const int ENV_REDLIFT2 = 27;
	public const int ENV_MISSILE1 = 28;
	public const int ENV_MISSILE2 = 29;
	public const int ENV_BLUELIFT1 = 30;
	public const int ENV_BLUELIFT2 = 31;
	public const int ENV_SUPPLY_RED1 = 32;
	public const int ENV_SUPPLY_RED2 = 33;
	public const int ENV_SUPPLY_BLUE1 = 34;
    public const int ENV_SUPPLY_BLUE2 = 35;
	public const int ENV_REDFLYCAT=36;
	public const int ENV_BLUEFLYCAT=37;
	public const int ENV_END = 39;

		//客户端电脑
	public const int CLIENT0 = 40;
	public const int CLIENT1 = 41;
	public const int CLIENT2 = 42;
	public const int CLIENT3 = 43;
	public const int CLIENT4 = 44;
	public const int CLIENT5 = 45;
	public const int CLIENT6 = 46;
	public const int CLIENT7 = 47;
	public const int CLIENT8 = 48;
	public const int CLIENT9 = 49;
	public const int CLIENT10 = 50;
	public const int CLIENT11 = 51;
	public const int CLIENT12 = 52;
	public const int CLIENT13 = 53;
	public const int CLIENT14 = 54;
	public const int CLIENT15 = 55;
	public const int CLIENT16 = 56;
	public const int CLIENT17 = 57;
	public const int CLIENT18 = 58;
	public const int CLIENT19 = 59;



	/// <summary>
	/// The red client IDs reuse CLIENT1–CLIENT6 (41–46) and the blue ones reuse CLIENT11–CLIENT16
	/// (51–56), so one number has two names; GetRobotIDbyClientID depends on this offset of 40 from
	/// the robot ID.
	/// </summary>
	public const int CLIENT_RED1 = 41;
	public const int CLIENT_RED2 = 42;
	public const int CLIENT_RED3 = 43;
	public const int CLIENT_RED4 = 44;
	public const int CLIENT_RED5 = 45;
	public const int CLIENT_RED6 = 46;

	public const int CLIENT_BLUE1 = 51;
	public const int CLIENT_BLUE2 = 52;
	public const int CLIENT_BLUE3 = 53;
	public const int CLIENT_BLUE4 = 54;
	public const int CLIENT_BLUE5 = 55;
	public const int CLIENT_BLUE6 = 56;

	/// <summary>
	/// Client indexes follow robot numbering, with red at 1–8 and blue at 11–18, a gap of 10 rather
	/// than the 100 used by robot user IDs.
	/// </summary>
	public const int CLIENT_INDEX_RED1 = 1;
	public const int CLIENT_INDEX_RED2 = 2;
	public const int CLIENT_INDEX_RED3 = 3;
	public const int CLIENT_INDEX_RED4 = 4;
	public const int CLIENT_INDEX_RED5 = 5;
	public const int CLIENT_INDEX_RED6 = 6;
	public const int CLIENT_INDEX_RED7 = 7;
	public const int CLIENT_INDEX_RED8 = 8;
	public const int CLIENT_INDEX_BLUE1 = 11;
	public const int CLIENT_INDEX_BLUE2 = 12;
	public const int CLIENT_INDEX_BLUE3 = 13;
	public const int CLIENT_INDEX_BLUE4 = 14;
	public const int CLIENT_INDEX_BLUE5 = 15;
	public const int CLIENT_INDEX_BLUE6 = 16;
	public const int CLIENT_INDEX_BLUE7 = 17;
	public const int CLIENT_INDEX_BLUE8 = 18;

	public const int ServerUI=60;
	public const int ChallengeClient_Red=61;	//红方挑战者电脑
	public const int ChallengeClient_Blue=62;	//蓝方挑战者电脑
	public const int OB0 = 63;
	public const int OB1 = 64;
	public const int OB2 = 65;
	public const int ServerLog = 66;
	public const int ServerMap = 67;		
	public const int ServerMap1 = 68;		
	public const int ServerMap2 = 69;		
	public const int ServerMap3 = 70;
	public const int MC1 = 71;
	public const int MC2 = 72;
	public const int MC3 = 73;
	public const int MC4 = 74;
	public const int MC5 = 75;
	public const int MC6 = 76;
	public const int AUTOTEST=77;

	/// <summary>
	/// MAX_USER_ID sits above the 60–77 server group but below the simulator and later IDs, so it
	/// does not bound every constant here.
	/// </summary>
	public const int MAX_USER_ID = 80;

    //模拟器
    public const int SIMULATOR_INDEX_RED1 = 101;
    public const int SIMULATOR_INDEX_RED2 = 102;
    public const int SIMULATOR_INDEX_RED3 = 103;
    public const int SIMULATOR_INDEX_RED4 = 104;
    public const int SIMULATOR_INDEX_RED5 = 105;
    public const int SIMULATOR_INDEX_RED6 = 106;
    public const int SIMULATOR_INDEX_RED7 = 107;
    public const int SIMULATOR_INDEX_RED8 = 108;
    public const int SIMULATOR_INDEX_RED9 = 109;
    public const int SIMULATOR_INDEX_RED10 = 110;
    
    public const int SIMULATOR_INDEX_BLUE1 = 111;
    public const int SIMULATOR_INDEX_BLUE2 = 112;
    public const int SIMULATOR_INDEX_BLUE3 = 113;
    public const int SIMULATOR_INDEX_BLUE4 = 114;
    public const int SIMULATOR_INDEX_BLUE5 = 115;
    public const int SIMULATOR_INDEX_BLUE6 = 116;
    public const int SIMULATOR_INDEX_BLUE7 = 117;
    public const int SIMULATOR_INDEX_BLUE8 = 118;
    public const int SIMULATOR_INDEX_BLUE9 = 119;   
    public const int SIMULATOR_INDEX_BLUE10 = 120;
    
    /// <summary>
    /// These two follow the twenty per-robot simulator IDs 101–120; red uses 101–110 and blue
    /// starts at 111.
    /// </summary>
    public const int SIMULATOR_INDEX_OTHER_ALL = 121;
    public const int SIMULATOR_INDEX_ALL = 122;

    public const int VIDEO_RECORD_CLIENT1 = 131;
    public const int VIDEO_RECORD_CLIENT2 = 132;
    public const int VIDEO_RECORD_CLIENT3 = 133;
    public const int VIDEO_RECORD_CLIENT4 = 134;
    public const int VIDEO_RECORD_CLIENT5 = 135;
    
	public const int SITELIGHT_CLIENT = 143;//场地灯控制
	 public const int VIDEOJUDGE_CLIENT = 144;
	 public const int RedSupplyScreen=145;
	 public const int BlueSupplyScreen = 146;
	 public const int ScreenVideoClient1 = 147;
	 public const int ScreenVideoClient12 = 148;
	public const int ServerLog1=150;
	public const int ServerLog2=151;
	public const int ServerLog3=152;
	public const int ServerLog4=153;
	public const int ServerLog5=154;
	public const int ServerLog6=155;
		
	public const int ServerUI1=156;
	public const int ServerUI2=157;
	public const int ServerUI3=158;
	public const int ServerUI4=159;
	public const int ServerUI5=160;
	public const int ServerUI6=161;

	public const int ServerEnvUI1= 162;
	public const int ServerEnvUI2= 163;
	public const int ServerEnvUI3= 164;
	public const int ServerEnvUI4= 165;
	public const int ServerEnvUI5= 166;
	public const int ServerEnvUI6= 167;

	public const int AR_BLOOD_CLIENT1 = 170;
	public const int AR_BLOOD_CLIENT2 = 171;
	public const int AR_BLOOD_CLIENT3 = 172;
	public const int AR_BLOOD_CLIENT4 = 173;
	public const int AR_BLOOD_CLIENT5 = 174;
	public const int AR_BLOOD_CLIENT6 = 175;
	public const int AR_BLOOD_CLIENT7 = 176;
	public const int AR_BLOOD_CLIENT8 = 177;
	public const int AR_BLOOD_CLIENT9 = 178;
	public const int RECORD_CONTROL = 179;
	//录制屏幕视频
	public const int ScreenVideoClient2 = 180;
	public const int ScreenVideoClient3 = 181;
	public const int ScreenVideoClient4 = 182;
	public const int ScreenVideoClient5 = 183;
	public const int ScreenVideoClient6 = 184;
	public const int ScreenVideoClient7 = 185;
	public const int ScreenVideoClient8 = 186;
	public const int ScreenVideoClient9 = 187;
	public const int ScreenVideoClient10 = 188;
	public const int ScreenVideoClient11 = 189;

    /// <summary>
    /// From GROUPID (190) upward the IDs name groups rather than single users, and
    /// GetRobotTypeAndID gives 255 in both outputs for any of them.
    /// </summary>
    public const int GROUPID = 190;
    public const int ROBOTS_ALL = 191;
    public const int ROBOTS_RED_ALL = 192;
    public const int ROBOTS_BLUE_ALL = 193;
    public const int ENVS_ALL = 194;
    public const int CLIENTS_ALL = 195;
    public const int PLAYER_CLIENTS_ALL = 196;
    public const int PLAYER_CLIENTS_RED_ALL = 197;
    public const int PLAYER_CLIENTS_BLUE_ALL = 198;
    public const int SERVERUI_ALL = 199;
    public const int RMAR_ALL = 200;
    
}

//内部用发送ID定义
public class UserDef
{
    /// <summary>
    /// userid repeats the table slot index, so an entry carries its own user ID.
    /// </summary>
    public int userid;
    /// <summary>
    /// type and id are single bytes, so SetRobotType truncates larger ints; for example, 300
    /// becomes 44.
    /// </summary>
    public byte type;
    public byte id;
    public UserDef(int _userid, byte _type, byte _id)
    {
        userid = _userid;
        type = _type;
        id = _id;
    }
}

public static class UserIDConvertor
{
    /// <summary>
    /// Indexed directly by user ID, and slots with no entry stay null; a length of 150 covers
    /// robots up to 111, arena elements 21–37 and the supply screens 145 and 146.
    /// </summary>
    private static UserDef[] m_arr;
    static UserIDConvertor()
    {
        m_arr = new UserDef[150];
        // Red robots keep their user ID as the id byte; type codes are stored as given, and
        // several robots share one, e.g. red 3, 4 and 5 all get type 1.
        m_arr[RobotUserID.ROBOT_RED1] = new UserDef(RobotUserID.ROBOT_RED1, 2, 1); ;   //1-英雄机器人
        m_arr[RobotUserID.ROBOT_RED2] = new UserDef(RobotUserID.ROBOT_RED2, 3, 2);
        m_arr[RobotUserID.ROBOT_RED3] = new UserDef(RobotUserID.ROBOT_RED3, 1, 3);
        m_arr[RobotUserID.ROBOT_RED4] = new UserDef(RobotUserID.ROBOT_RED4, 1, 4);
        m_arr[RobotUserID.ROBOT_RED5] = new UserDef(RobotUserID.ROBOT_RED5, 1, 5);
        m_arr[RobotUserID.ROBOT_RED6] = new UserDef(RobotUserID.ROBOT_RED6, 5, 6);
        m_arr[RobotUserID.ROBOT_RED7] = new UserDef(RobotUserID.ROBOT_RED7, 4, 7);
        m_arr[RobotUserID.ROBOT_RED8] = new UserDef(RobotUserID.ROBOT_RED8, 6, 8);
        m_arr[RobotUserID.ROBOT_RED9] = new UserDef(RobotUserID.ROBOT_RED9, 7, 9);
        m_arr[RobotUserID.ROBOT_RED10] = new UserDef(RobotUserID.ROBOT_RED10, 128, 10);
        m_arr[RobotUserID.ROBOT_RED11] = new UserDef(RobotUserID.ROBOT_RED11, 8, 11);

        // Blue robots use user IDs 101–111 but id bytes 111–121, ten higher, so for blue the id
        // byte is not the user ID.
        m_arr[RobotUserID.ROBOT_BLUE1] = new UserDef(RobotUserID.ROBOT_BLUE1, 2, 111); ;   //1-英雄机器人
        m_arr[RobotUserID.ROBOT_BLUE2] = new UserDef(RobotUserID.ROBOT_BLUE2, 3, 112);
        m_arr[RobotUserID.ROBOT_BLUE3] = new UserDef(RobotUserID.ROBOT_BLUE3, 1, 113);
        m_arr[RobotUserID.ROBOT_BLUE4] = new UserDef(RobotUserID.ROBOT_BLUE4, 1, 114);
        m_arr[RobotUserID.ROBOT_BLUE5] = new UserDef(RobotUserID.ROBOT_BLUE5, 1, 115);
        m_arr[RobotUserID.ROBOT_BLUE6] = new UserDef(RobotUserID.ROBOT_BLUE6, 5, 116);
        m_arr[RobotUserID.ROBOT_BLUE7] = new UserDef(RobotUserID.ROBOT_BLUE7, 4, 117);
        m_arr[RobotUserID.ROBOT_BLUE8] = new UserDef(RobotUserID.ROBOT_BLUE8, 6, 118);
        m_arr[RobotUserID.ROBOT_BLUE9] = new UserDef(RobotUserID.ROBOT_BLUE9, 7, 119);
        m_arr[RobotUserID.ROBOT_BLUE10] = new UserDef(RobotUserID.ROBOT_BLUE10, 128, 120);
        m_arr[RobotUserID.ROBOT_BLUE11] = new UserDef(RobotUserID.ROBOT_BLUE11, 8, 121);

        // Arena elements of one kind share a type byte and differ only in the id byte, e.g. both
        // main buffs have type 37 with ids 1 and 2; the island alone uses id 0.
        m_arr[UserID.ENV_ISLAND] = new UserDef(UserID.ENV_ISLAND, 36, 0);
        m_arr[UserID.ENV_MAINBUFF1] = new UserDef(UserID.ENV_MAINBUFF1, 37, 1);
        m_arr[UserID.ENV_MAINBUFF2] = new UserDef(UserID.ENV_MAINBUFF2, 37, 2);
        m_arr[UserID.ENV_AIRPORT1] = new UserDef(UserID.ENV_AIRPORT1, 38, 1);
        m_arr[UserID.ENV_AIRPORT2] = new UserDef(UserID.ENV_AIRPORT2, 38, 2);
        m_arr[UserID.ENV_REDLIFT1] = new UserDef(UserID.ENV_REDLIFT1, 39, 1);
        m_arr[UserID.ENV_REDLIFT2] = new UserDef(UserID.ENV_REDLIFT2, 39, 2);
        // Blue lifts carry on the lift numbering at 5 and 6, not 3 and 4; GetRobotUserID maps
        // these back through 26 + id - 1, which gives 30 and 31.
        m_arr[UserID.ENV_BLUELIFT1] = new UserDef(UserID.ENV_BLUELIFT1, 39, 5);
        m_arr[UserID.ENV_BLUELIFT2] = new UserDef(UserID.ENV_BLUELIFT2, 39, 6);
        m_arr[UserID.ENV_REDFLYCAT] = new UserDef(UserID.ENV_REDFLYCAT, 40, 1);
        m_arr[UserID.ENV_BLUEFLYCAT] = new UserDef(UserID.ENV_BLUEFLYCAT, 40, 2);
        // Supply entries are numbered 1–4, red first and then blue, to match 32 + id - 1 in
        // GetRobotUserID.
        m_arr[UserID.ENV_SUPPLY_RED1] = new UserDef(UserID.ENV_SUPPLY_RED1, 35, 1);
        m_arr[UserID.ENV_SUPPLY_RED2] = new UserDef(UserID.ENV_SUPPLY_RED2, 35, 2);
        m_arr[UserID.ENV_SUPPLY_BLUE1] = new UserDef(UserID.ENV_SUPPLY_BLUE1, 35, 3);
        m_arr[UserID.ENV_SUPPLY_BLUE2] = new UserDef(UserID.ENV_SUPPLY_BLUE2, 35, 4);
        // The supply screens sit at 145 and 146, close to the end of the 150-slot table.
        m_arr[UserID.RedSupplyScreen] = new UserDef(UserID.RedSupplyScreen, 41, 1); 
        m_arr[UserID.BlueSupplyScreen] = new UserDef(UserID.BlueSupplyScreen, 41, 2);
    }

    //设置机器人类型
    public static void SetRobotType(int _userid, int _type)
    {
        // Out-of-range IDs are ignored without any error.
        if (_userid < 0 || _userid >= m_arr.Length)
            return;
        // Replaces the whole entry and keeps the id byte the constructor stored, e.g. 111 for
        // blue 1; a slot with no entry takes the user ID as its id byte.
        m_arr[_userid] = new UserDef(_userid, (byte)_type, m_arr[_userid] != null ? m_arr[_userid].id : (byte)_userid);
    }

    //得到类型和ID
    public static void GetRobotTypeAndID(int _userid, ref byte _type, ref byte _id)
    {
        // Group IDs from GROUPID (190) up get 255 in both outputs instead of a table lookup.
        if (_userid >= UserID.GROUPID)
        {
            _type = byte.MaxValue;
            _id = byte.MaxValue;
            return;

        }
        // Otherwise both bytes come from the table entry set by the constructor or by
        // SetRobotType.
        _type = m_arr[_userid].type;
        _id = m_arr[_userid].id;
    }

    //得到用户ID
    public static int GetRobotID(int _userid)
    {
        // Returns the stored id byte, not the user ID; for example, it gives 111 for ROBOT_BLUE1.
        return m_arr[_userid].id;
    }

    //得到起始用户ID
    public static int GetRobotUserID(byte _type, byte _id)
    {
        // Robot types, the literal 254 and RED_CUSTOMER pass the id straight through as the user
        // ID when it lies in 1–19, and give back the blue user ID 101–111 for the blue id bytes
        // 111–121; any other id gives 0.
        if (  _type == Const.ROBOT_INFANTRY || _type == Const.ROBOT_HERO
            || _type == Const.ROBOT_ENGINEER || _type == Const.ROBOT_SENTRY || _type == Const.ROBOT_DRONE || _type == RobotType.ROBOT_BUT_BASE || _type == Const.RED_CUSTOMER)
        {
			if (_id > 0 && _id < 20)
				return _id;
			else if (_id > 110 && _id < 122)
				return _id - 10;
			else
				return 0;
        }
		// Arena types turn the 1-based id into a user ID by adding it to the first slot of that
		// kind; e.g. a main buff with id 2 gives 22 + 2 - 1 = 23, which is ENV_MAINBUFF2. Unknown
		// types fall through to 0.
		switch (_type)
		{
    		case Const.ENV_ISLAND: 		//岛1
    			// The island ignores the id and always maps to 21.
    			return 21;
				
			case Const.ENV_MAINBUFF: 		//公共增益站1-2
				return 22 + _id - 1;
                
            case Const.ENV_AIRPORT:		//空中机场1-2
				return 24 + _id - 1;
                
            case Const.ENV_SUPPLYBUILD:	//补给基地#1-2
                // Supply ids 1–4 give 32–35, red first and then blue.
                return 32 + _id-1;
                
            case Const.ENV_TELEPRORTSTATION:
				// Lift ids 1 and 2 give 26 and 27, and ids 5 and 6 give 30 and 31, which skips the
				// missile slots 28 and 29.
				return 26 + _id - 1;
                
            case Const.ENV_FLIGHT_CATAPULT:
				return 36 + _id - 1;
        }
		return 0;
    }
    //得到机器人编号在数组中的序号
    public static int GetRobotIndexByID(int robot_id)
    {
        // Red 1–11 map to indexes 0–10 and blue 101–111 map to 11–21, so both teams fit in one
        // array of 22; any other ID returns -1.
        if (robot_id >= RobotUserID.ROBOT_RED1 && robot_id < RobotUserID.ROBOT_REDMAX)
            return robot_id-1;
        else if (robot_id >= RobotUserID.ROBOT_BLUE1 && robot_id < RobotUserID.ROBOT_BLUEMAX)
            return robot_id - 90;
        else
            return -1;
    }
    //得到机器人数组序号在机器人ID
    public static int GetRobotIDByIndex(int index)
    {
        // Inverse of GetRobotIndexByID: index 0 gives 1 and index 11 gives 101, while out-of-range
        // indexes give 0 rather than -1.
        if (index >= 0 && index < 11)
            return index + 1;
        else if (index >= 11 && index < 22)
            return index + 90; 
        else
            return 0;
    }
    /// <summary>
    /// Red clients 41–46 give robots 1–6 and blue clients 51–56 give 101–106, e.g. 53 - 40 + 90 =
    /// 103; other client IDs give 0.
    /// </summary>
    public static int GetRobotIDbyClientID(int client_id)
    {
        if (client_id >= UserID.CLIENT_RED1 && client_id <= UserID.CLIENT_RED6)
            return client_id - 40;
        else if (client_id >= UserID.CLIENT_BLUE1 && client_id <= UserID.CLIENT_BLUE6)
            return client_id - 40 + 90;
        else
            return 0;
    }
    /// <summary>
    /// The Base64 text is decoded to bytes, and those bytes are read as GB2312; input that is not
    /// valid Base64 throws FormatException, which is not caught here.
    /// </summary>
    public static string GetGB2312FromBase64(string str)
    {
        byte[] nameBuffer = Convert.FromBase64String(str);
        return Encoding.GetEncoding("gb2312").GetString(nameBuffer);
    }
}
