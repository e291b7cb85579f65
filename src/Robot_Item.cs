/*
 * Drives one row of a robot list: every frame it reads the robot's entry in DataManager.robots at
 * m_robotID and refreshes labels, bars, icons and button states. SetRobotID should run before the
 * first Update, since every refresh indexes robots by that ID. Several refreshes keep the last
 * shown value in a field and skip work when it is unchanged. Buttons are wired once in Start,
 * start disabled, and are enabled when the robot comes online. Their handlers send text commands
 * through UIWidgetFactory.ConfirmOrder or GMWidget.SendGMComment.
 */
using System;
using UnityEngine;
using TMPro;

public class Robot_Item : MonoBehaviour
{
    public TextMeshPro robot_id;							// 机器人ID
    public TextMeshPro robot_name;                          // 机器人名称
    public TextMeshPro robot_level;                         // 机器人等级
    public TextMeshPro robot_exp;							// 机器人经验
    public SpriteRenderer client_connection;				// 机器人与客户端连接状态
    public SpriteRenderer warning_image;					// 警告图片
    public TextMeshPro warning_credit;						// 警告信用
    public TextMeshPro robot_connection_state;				// 连接状态
    public TextMeshPro robot_survival_state;				// 生存状态
    public TextMeshPro robot_muderer;						// 机器人出杀人者
    public TextMeshPro robot_rssi;							// 机器人的WiFi信号等级
    public TextMeshPro client_speed;						// 机器人的底盘速度数值
    public ComplexBtn btn_reset;							// 当前机器人重置按钮
    public ComplexBtn btn_revive;							// 当前机器人复活按钮
    public ComplexBtn btn_kill;								// 击败当前机器人按钮
    public ComplexBtn btn_kickClient;						// 踢掉当前机器人客户端按钮
    public ComplexBtn btn_header;							// 查看机器人功率按钮
    public ComplexBtn btn_item;								// 机器人条目
    public TextMeshPro robot_hp;						    // 机器人血量
    public SpriteRenderer robot_hp_slider;						// 机器人血量滑动块
    public SpriteRenderer background;
    public BuffManager buffWidget;
    public GameObject prefPowerSubPanel;
    /// <summary>
    /// Red robots use IDs below 12, and blue robots use the red number plus 100, as SetRobotID
    /// decodes it.
    /// </summary>
    [HideInInspector]
    public int m_robotID;									// 机器人ID
    private int m_robotLevel;								// 机器人等级
    public GameObject robotHPCommponent;                    // 机器人血量组件
    public GameObject airplaneCommponent;                   // 飞机订单揭组件
    public TextMeshPro airplaneLabel;						// 飞机订单揭Label
    public ComplexBtn airplaneBtn;							// 飞机订单揭按钮
    public SpriteRenderer smallShooter;						// 小弹丸相关
    private int m_robotType;								// 机器人种类
    public SpriteRenderer robotbg;							// 机器人图片背景
    public TextMeshPro assisntcount;						
    public TextMeshPro is_assitanting;
    public TextMeshPro CheckInStatus;
    private DataManager m_data;								// 数据管理对象
    private MainUI m_mainUI;								// 主界面对象
    private float m_robotFixExp;							// 机器人升级总经验
    private byte m_robotRssi;								// 机器人WIFI信号强度
    private bool m_robotConnectionState = false;			// 机器人连接状态
    private bool m_robotSurvivalState = false;				// 机器人存在状态
    private bool m_join = false;
    private int m_warningCredit;							// 警告信用
    public Color color_red;
    public Color color_blue;
    public Color color_airplane;
    public TextMeshPro P_Chassis;
    public TextMeshPro P_Shooter1;
    public TextMeshPro P_Shooter2;
    private int m_client_connection_state = 0;              // 客户端连接状态
    /// <summary>
    /// Cached values start at -1, so the first frame repaints HP, experience and killer text unless
    /// the data also holds -1.
    /// </summary>
    private int m_robotHP = -1;								// 上一帧机器人血量
    private int m_roboiFixHP = -1;							// 出厂HP
    private float m_robotExp = -1;							// 上一帧机器人经验
    private int m_robotDeathState = -1;
    private int m_murderid = -1;			
    private Color gray;
    private float m_offline_time;
    private bool m_offline_state;

    /// <summary>
    /// Buttons begin disabled and the background gray; UpdateRobotConnectionState changes both once
    /// the robot reports online.
    /// </summary>
    void Start ()
	{
        m_data = DataManager.Instance;
        m_mainUI = MainUI.Instance;
        gray = new Color(0.66F, 0.66F, 0.66F, 1.0F);
        robot_muderer.enabled = true;
        robot_level.enabled = false;
        robot_exp.enabled = false;
        InitButtonsCallBack();
        DisableButtonsCallBack();
        background.color = Color.gray;
    }

	/// <summary>
	/// Order matters: UpdateSmallShooterStatus reads m_robotConnectionState, which
	/// UpdateRobotConnectionState sets earlier in the same frame.
	/// </summary>
	void Update()
	{
		UpdateRobotType ();
		UpdateRobotHP ();
		UpdateRobotExp ();
		UpdateRobotLevel ();
		UpdateRobotConnectionState ();
		UpdateRobotSurvivalState ();
		UpdateBMuderer ();
		UpdateClientConnectionState ();
		UpdateRobotRssi ();
        UpdateOfflineTime();
        UpdateWarningCredit();
        UpdateClientSpeed();
        UpdateSmallShooterStatus();
        UpdatePerformance();
        UpdateAirplane();
        UpdataCheckInStats();
    }

    /// <summary>
    /// Outposts and bases never show a check-in state, and while offline a FAILED mark is cleared.
    /// While online, FAILED appears once more than three hours have passed since CheckInTimeStamp:
    /// with now at 20000 s and the stamp at 9000 s, the gap is 11000 &gt; 10800.
    /// </summary>
    void UpdataCheckInStats()
    {
        if (m_data.robots[m_robotID].type == RobotType.OUTPOST || m_data.robots[m_robotID].type == RobotType.BASESTATION)
        {
            CheckInStatus.text = string.Empty;
            return;
        }
        if (m_data.robots[m_robotID].robotStatus.connState == false)
        {
            if (CheckInStatus.text == "FAILED")
            {
                CheckInStatus.text = string.Empty;
            }
            return;
        }
        // Unix time in whole seconds, compared against CheckInTimeStamp below.
        System.TimeSpan cha = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
        int time = (int)cha.TotalSeconds;
        if (time - m_data.robots[m_robotID].CheckInTimeStamp > 3 * 60 * 60)
        {
            CheckInStatus.text = "FAILED";
        }
        else
        {
            CheckInStatus.text = string.Empty;
        }
    }

    /// <summary>
    /// ID 3 becomes R3 with a red HP bar, and ID 103 becomes B3 with a blue one. IDs 6 and 106
    /// activate the airplane background and component and hide the HP text. IDs 7/107 and 11/111
    /// activate their own backgrounds, and other IDs hide the background. Every ID except 6 and 106
    /// clears the assist labels.
    /// </summary>
    public void SetRobotID(int id)
    {
        m_robotID = id;
        buffWidget.RobotID = m_robotID;
        if (id < 12)
        {
            robot_id.text = "R" + id;
            robot_hp_slider.color = color_red;
        }
        else
		{
            robot_id.text = "B" + (id - 100);
		    robot_hp_slider.color = color_blue;
		}
		if (id == 6 || id == 106) 
		{
            // The sprite is assigned only while the background is being activated, so an already
            // active background keeps whatever sprite it had.
            if(!robotbg.gameObject.activeSelf)
			{
                robotbg.gameObject.SetActive(true);
                robotbg.sprite = SpritesManager.GetSprite_Static("robot_airplane");
            }
			airplaneCommponent.SetActive(true);
			robot_hp.gameObject.SetActive(false);
        }
		else
		{
		    if (id == 7 || id == 107) 
		    {
                if(!robotbg.gameObject.activeSelf)
			    {
                    robotbg.gameObject.SetActive(true);
                    robotbg.sprite = SpritesManager.GetSprite_Static("robot_guard");
                }
            }
		    else if(id == 11 || id == 111)
		    {
                if(!robotbg.gameObject.activeSelf)
			    {
                    robotbg.gameObject.SetActive(true);
                    robotbg.sprite = SpritesManager.GetSprite_Static("robot_outpost");
                }
            }
            else if(robotbg.gameObject.activeSelf)
			{
                robotbg.gameObject.SetActive(false);
            }
			assisntcount.text = string.Empty;
			is_assitanting.text = string.Empty;
        }
	}

    /// <summary>
    /// Runs the switch only when the type changes. A type not in the switch updates the cache but
    /// leaves the previous name and visibility in place.
    /// </summary>
    void UpdateRobotType()
    {
        if (m_robotType == m_data.robots[m_robotID].type)
        {
            return;
        }
        m_robotType = m_data.robots[m_robotID].type;
        switch (m_robotType)
        {
            case RobotType.HERO:
                robot_name.text = "英雄";
                robot_exp.enabled = true;
                robot_level.enabled = true;
                client_connection.gameObject.SetActive(true);
                break;
            case RobotType.SAPPER:
                robot_name.text = "工程";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(true);
                break;
            case RobotType.GUARD:
                robot_name.text = "哨兵";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(false);
                break;
            case RobotType.AIRPLANE:
                robot_name.text = "无人机";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(true);
                break;
            case RobotType.BASESTATION:
                robot_name.text = "基地";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(false);
                break;
            case RobotType.INFANTRY:
                robot_name.text = "步兵";
                robot_exp.enabled = true;
                robot_level.enabled = true;
                client_connection.gameObject.SetActive(true);
                break;
            case RobotType.MISSILE_LAUNCHER:
                robot_name.text = "发射井";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(false);
                break;
            case RobotType.RADAR:
                robot_name.text = "雷达";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(false);
                break;
            case RobotType.OUTPOST:
                robot_name.text = "  前哨站";
                robot_exp.enabled = false;
                robot_level.enabled = false;
                client_connection.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Repaints when current or full HP changes. With 150 of 200 HP the ratio is 0.75 and the bar's
    /// x scale becomes 2.25. Zero current or full HP gives an empty bar and avoids dividing by
    /// zero.
    /// </summary>
    void UpdateRobotHP()
    {
        if (m_robotHP == m_data.robots[m_robotID].curhp && m_roboiFixHP == m_data.robots[m_robotID].fixHp)
        {
            return;
        }
		m_robotHP = m_data.robots[m_robotID].curhp;
		m_roboiFixHP = m_data.robots[m_robotID].fixHp;
        Vector3 scale = robot_hp_slider.transform.localScale;
        if (m_robotHP == 0 || m_data.robots[m_robotID].fixHp == 0)
        {
            scale.x = 0;
        }
        else
        {
            scale.x = m_robotHP / (float)m_data.robots[m_robotID].fixHp;
        }
		// A full bar therefore has x scale 3.
		scale.x = scale.x * 3;
        robot_hp_slider.transform.localScale = scale;
        robot_hp.text = m_robotHP + "/" + m_data.robots[m_robotID].fixHp;
    }

    void UpdateRobotLevel()
    {
        if (m_robotLevel == m_data.robots[m_robotID].level)
            return;
        m_robotLevel = m_data.robots[m_robotID].level;
        robot_level.text = "Lv:" + m_robotLevel;
    }

    /// <summary>
    /// Shows current over needed experience, with the current value rounded to one decimal and
    /// midpoints rounded away from zero; for example, 7.26 shows as 7.3.
    /// </summary>
    void UpdateRobotExp()
    {
        if (m_robotExp == m_data.robots[m_robotID].curExp && m_robotFixExp == m_data.robots[m_robotID].fixExpUpgradeNeed)
            return;
        m_robotExp = m_data.robots[m_robotID].curExp;
        m_robotFixExp = m_data.robots[m_robotID].fixExpUpgradeNeed;
        m_robotExp = (float)Math.Round(m_robotExp, 1, MidpointRounding.AwayFromZero);
        robot_exp.text = m_robotExp + "/" + m_robotFixExp;
    }

    /// <summary>
    /// A killer ID of 0 or less shows unknown, 1 to 9 shows R plus the ID, and anything else shows
    /// B plus the ID minus 100; for example, 104 gives B4.
    /// </summary>
    void UpdateBMuderer()
    {
        if (m_murderid == m_data.robots[m_robotID].murderId)
            return;
        m_murderid = m_data.robots[m_robotID].murderId;
        if (m_murderid <= 0)
        {
            robot_muderer.text = "K: UNK";
        }
        else if (m_murderid < 10)
        {
            robot_muderer.text = "Killer:R" + m_murderid;
        }
        else
        {
            robot_muderer.text = "Killer:B" + (m_murderid - 100);
        }

    }

    /// <summary>
    /// The first part runs every frame. Offline robots get disabled buttons and a gray background
    /// unless they have joined and progress is 5, and online robots get a black background. The
    /// label part runs only when connState changes.
    /// </summary>
    void UpdateRobotConnectionState()
    {
        if (m_data.robots[m_robotID].robotStatus.connState == false)
        {
            if(m_data.robots[m_robotID].robotStatus.joinState==true&&m_data.progress==5)
            {
                
            }
            else
            {
                DisableButtonsCallBack();
                background.color = Color.gray;
            }
           
        }
        else
        {
            if (m_data.robots[m_robotID].type == RobotType.AIRPLANE)
            {
                background.color = Color.black;
            }
            else
            {
                background.color = Color.black;
            }
        }

        // Because the cache starts false, a robot that is offline from the start never reaches the
        // code below, and the label keeps its initial text.
        if (m_robotConnectionState == m_data.robots[m_robotID].robotStatus.connState)
            return;
        m_robotConnectionState = m_data.robots[m_robotID].robotStatus.connState;
        if (m_robotConnectionState == true)
        {
            robot_connection_state.text = "Online";
            robot_connection_state.color = Color.white;
            // Buttons are enabled only here, on the switch to online.
            EnableButtonsCallBack();
        }
        else
        {
            // At progress 5 the background is not grayed here, and the moment of going offline is
            // stored from passTime.
            if (m_data.progress == 5)
            {
                robot_connection_state.text = "Offline";
                m_offline_time = m_data.passTime;
            } else
            {
                robot_connection_state.text = "Offline";
                background.color = Color.gray;
            }
            robot_connection_state.color = color_red;
            // 清除设备的Buff状态
            m_data.robots[m_robotID].buffSlots.Clear();
        }
    }

    /// <summary>
    /// Status 1 shows the success sprite and any other value shows the error sprite. Since the
    /// cache starts at 0, an initial 0 leaves the sprite as it was.
    /// </summary>
    void UpdateClientConnectionState()
    {
        if (m_client_connection_state == m_data.robots[m_robotID].clientStatusData)
        {
            return;
        }
		m_client_connection_state = m_data.robots[m_robotID].clientStatusData;
		if (m_client_connection_state == 1)
        {
            client_connection.sprite = SpritesManager.GetSprite_Static("robot_suc");
        }
        else
        {
            client_connection.sprite = SpritesManager.GetSprite_Static("robot_error");
        }
    }

    /// <summary>
    /// Not cached, so it repaints every frame. A living robot hides the killer label. A dead one
    /// shows it, and when buff 10006 is present for this robot, shows the buff's elapsed share in
    /// green: 0 left of 10 gives 100%, and 10 left of 10 gives 0%.
    /// </summary>
    void UpdateRobotSurvivalState()
    {
        m_robotSurvivalState = m_data.robots[m_robotID].robotStatus.survivalState;
        m_robotDeathState = m_data.robots[m_robotID].robotStatus.deathSubState;
        m_join = m_data.robots[m_robotID].robotStatus.joinState;
        if (m_robotSurvivalState == true)
        {
            robot_muderer.enabled = false;
            robot_survival_state.color = Color.white;
            robot_survival_state.text = "Alive";
        }
        else
        {
            robot_muderer.enabled = true;
            BuffData _temp = Utility.GetBuffByRobotID(m_robotID, 10006);
            if (_temp != null)
            {
                robot_survival_state.color = Color.green;
                // A zero maximum time would divide by zero, so plain Death is shown instead.
                if (_temp.buff_max_time != 0)
                {
                    robot_survival_state.text = (int)((1 - (_temp.buff_left_time / _temp.buff_max_time)) * 100) + "%";
                }
                else
                {
                    robot_survival_state.text = "Death";
                }


            }
            else
            {
                robot_survival_state.color = Color.white;
                robot_survival_state.text = "Death";
            }
        }
    }

    /// <summary>
    /// Shows the rssi byte as a bare number; the cache starts at 0, so an initial 0 is not written.
    /// </summary>
    void UpdateRobotRssi()
    {
        if (m_robotRssi == m_data.robots[m_robotID].rssi)
            return;
        m_robotRssi = m_data.robots[m_robotID].rssi;
        robot_rssi.text = string.Empty + m_robotRssi;
    }

    void UpdateOfflineTime()
    {
    }

    /// <summary>
    /// Above 5 hides the icon, 3 to 5 shows the yellow icon at scale 0.2, and 2 or less shows the
    /// red icon at 0.07. The number itself is written whenever the value changes.
    /// </summary>
    private void UpdateWarningCredit()
    {
        if (m_warningCredit == m_data.robots[m_robotID].warningCredit)
            return;
        m_warningCredit = m_data.robots[m_robotID].warningCredit;
        if (m_warningCredit > 5)
        {
            warning_image.enabled = false;
        }
        else if (m_warningCredit > 2)
        {
            Sprite sp = SpritesManager.GetSprite_Static("robot_warning_yellow");
            warning_image.sprite = sp;
            warning_image.enabled = true;
            warning_image.transform.localScale = new Vector3(0.2f, 0.2f);
        }
        else
        {
            Sprite sp = SpritesManager.GetSprite_Static("robot_warning_red");
            warning_image.sprite = sp;
            warning_image.enabled = true;
            warning_image.transform.localScale = new Vector3(0.07f, 0.07f);
        }
        warning_credit.text = m_warningCredit + string.Empty;
    }

    /// <summary>
    /// A nonzero speed below 15000 turns red, and zero stays white. The text is built first and
    /// then blanked for guards and bases.
    /// </summary>
    void UpdateClientSpeed()
    {
        int temp = m_data.robots[m_robotID].vtmData.current_speed_rate;

        if (temp < 15000 && temp != 0)
        {
            client_speed.color = Color.red;
        }
        else
        {
            client_speed.color = Color.white;
        }

        client_speed.text = "v:" + temp;

        if (m_data.robots[m_robotID].type == RobotType.GUARD || m_data.robots[m_robotID].type == RobotType.BASESTATION)
        {
            client_speed.text = string.Empty;
        }
    }

    /// <summary>
    /// Uses this frame's cached connection flag. With ishasExShooter 1 the icon is green. With 0,
    /// infantry need both detect flags for red, while heroes, sappers and airplanes need only
    /// smallshooterDetect1. Every other case shows none, including other types and offline robots.
    /// </summary>
    void UpdateSmallShooterStatus()
    {
        RobotData robot = m_data.robots[m_robotID];

        if (m_robotConnectionState)
        {
            if (m_data.robots[m_robotID].type == RobotType.INFANTRY)
            {
                if (robot.ishasExShooter == 1)
                {
                    smallShooter.sprite = SpritesManager.GetSprite_Static("greenshooter");
                }
                else
                {
                    if (m_data.robots[m_robotID].smallshooterDetect0 && m_data.robots[m_robotID].smallshooterDetect1 && robot.ishasExShooter == 0)

                    {
                        smallShooter.sprite = SpritesManager.GetSprite_Static("redshooter");
                    }
                    else
                    {
                        smallShooter.sprite = SpritesManager.GetSprite_Static("none");
                    }
                }

            }
            else if (m_data.robots[m_robotID].type == RobotType.HERO || m_data.robots[m_robotID].type == RobotType.SAPPER)
            {
                if (robot.ishasExShooter == 1)
                {
                    smallShooter.sprite = SpritesManager.GetSprite_Static("greenshooter");
                }
                else
                {
                    if (m_data.robots[m_robotID].smallshooterDetect1 && robot.ishasExShooter == 0)
                    {
                        smallShooter.sprite = SpritesManager.GetSprite_Static("redshooter");
                    }
                    else
                    {
                        smallShooter.sprite = SpritesManager.GetSprite_Static("none");
                    }
                }

            }
            else if (m_data.robots[m_robotID].type == RobotType.AIRPLANE)
            {
                if (robot.ishasExShooter == 1)
                {
                    smallShooter.sprite = SpritesManager.GetSprite_Static("greenshooter");
                }
                else
                {
                    if (m_data.robots[m_robotID].smallshooterDetect1 && robot.ishasExShooter == 0)
                    {
                        smallShooter.sprite = SpritesManager.GetSprite_Static("redshooter");
                    }
                    else
                    {
                        smallShooter.sprite = SpritesManager.GetSprite_Static("none");
                    }
                }
            } else
            {
                smallShooter.sprite = SpritesManager.GetSprite_Static("none");
            }
        }
        else
        {
            smallShooter.sprite = SpritesManager.GetSprite_Static("none");
        }
    }

    /// <summary>
    /// Only infantry and heroes show performance text; others get blank fields. The first three
    /// entries of performance.data are decoded with UserIDConvertor.GetGB2312FromBase64, so data
    /// must hold at least three entries when it is not null. Null data keeps the previous text.
    /// </summary>
    void UpdatePerformance()
    {
        if (m_data.robots[m_robotID].type != RobotType.INFANTRY && m_data.robots[m_robotID].type != RobotType.HERO)
        {
            P_Chassis.text = string.Empty;
            P_Shooter1.text = string.Empty;
            P_Shooter2.text = string.Empty;
            return;
        }
        if (m_data.robots[m_robotID].performance.data != null)
        {

            P_Chassis.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[m_robotID].performance.data[0].性能类型);

            P_Shooter1.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[m_robotID].performance.data[1].性能类型);

            P_Shooter2.text = UserIDConvertor.GetGB2312FromBase64(m_data.robots[m_robotID].performance.data[2].性能类型);

            // Either of these two chassis names is highlighted yellow; any other chassis text is
            // white.
            if (P_Chassis.text == "自动底盘" || P_Chassis.text == "平衡底盘")
            {
                P_Chassis.color = Color.yellow;
            }
            else
            {
                P_Chassis.color = Color.white;
            }
        }
        else
        {
        }
    }

    /// <summary>
    /// Only IDs 6 and 106 are handled, reading the red and blue airplane status respectively. The
    /// background is reactivated if something hid it, and the support label shows when isFire is 1.
    /// The count is 3 minus countleft, so countleft 1 shows 2.
    /// </summary>
    private void UpdateAirplane()
    {
        if (m_robotID == 6)
        {
            if(!robotbg.gameObject.activeSelf)
			{
                robotbg.gameObject.SetActive(true);
            }
            airplaneLabel.text = string.Empty;
            if (m_data.redAirplaneStatus.isFire == 1)
            {
                is_assitanting.text = ("支援中");
            } else
            {
                is_assitanting.text = string.Empty;
            }
			int cout = 3 - m_data.redAirplaneStatus.countleft;
			assisntcount.text = "支援次数:"+cout;
		}
		if (m_robotID == 106) 
		{
            if(!robotbg.gameObject.activeSelf)
			{
                robotbg.gameObject.SetActive(true);
            }
            airplaneLabel.text = string.Empty;
            if (m_data.blueAirplaneStatus.isFire == 1)
            {
                is_assitanting.text = ("支援中");
            } else
            {
                is_assitanting.text = string.Empty;
            }
			int cout = 3 - m_data.blueAirplaneStatus.countleft;
			assisntcount.text = "支援次数:" + cout;
		}
    }

    #region 按钮
    /// <summary>
    /// The header and item buttons share one handler; this is called once from Start.
    /// </summary>
    private void InitButtonsCallBack()
    {
        btn_reset.AddListener(OnResetRobot);
        btn_revive.AddListener(OnReviveRobot);
        btn_kill.AddListener(OnKillRobot);
        btn_kickClient.AddListener(OnKickClient);
        btn_header.AddListener(OnRobotItemClickEvent);
        btn_item.AddListener(OnRobotItemClickEvent);
        airplaneBtn.AddListener(OnNotCanAdd);
    }

    private void DisableButtonsCallBack()
    {
        btn_reset.SetIsAble(false);
        btn_revive.SetIsAble(false);
        btn_kill.SetIsAble(false);
        btn_kickClient.SetIsAble(false);
        btn_header.SetIsAble(false);
        btn_item.SetIsAble(false);
        airplaneBtn.SetIsAble(false);
    }

    void EnableButtonsCallBack()
    {
        btn_reset.SetIsAble(true);
        btn_revive.SetIsAble(true);
        btn_kill.SetIsAble(true);
        btn_kickClient.SetIsAble(true);
        btn_header.SetIsAble(true);
        btn_item.SetIsAble(true);
        airplaneBtn.SetIsAble(true);
    }
    /// <summary>
    /// Needs a server connection. ID 6 sends the command with 24 and ID 106 with 25, and the
    /// confirmation box follows.
    /// </summary>
    void OnNotCanAdd()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        if (m_robotID == 6)
        {
            GMWidget.SendGMComment("-airportnotcan {0}", 24);
        }
        if (m_robotID == 106)
        {
            GMWidget.SendGMComment("-airportnotcan {0}", 25);
        }
        UIWidgetFactory.ShowMessageBox("已发送不可加弹请求", 1F);
    }

    /// <summary>
    /// Reset and revive need CheckException to pass and the match to be outside PREPAREING and END;
    /// inside those phases the click does nothing.
    /// </summary>
    void OnResetRobot()
    {
        if (CheckException())
            return;
        if (m_data.progress != (int)GameProgress.PREPAREING && m_data.progress != (int)GameProgress.END)
        {
            UIWidgetFactory.ConfirmOrder("Confirm {0} Robot Reset", "-reset {0}", m_robotID);
        }
    }

    void OnReviveRobot()
    {
        if (CheckException())
            return;
        if (m_data.progress != (int)GameProgress.PREPAREING && m_data.progress != (int)GameProgress.END)
        {
            UIWidgetFactory.ConfirmOrder("Revive {0}", "-relive {0}", m_robotID);
        }
    }

    /// <summary>
    /// Kill checks only CheckException, so it is offered in any phase once the server and robot are
    /// connected.
    /// </summary>
    void OnKillRobot()
    {
        if (CheckException())
            return;
        UIWidgetFactory.ConfirmOrder("Confirm {0} Robot Defeat", "-kill {0}", m_robotID);
    }

    /// <summary>
    /// No server or connection check happens here; ConfirmOrder is reached whenever the button is
    /// clickable.
    /// </summary>
    void OnKickClient()
    {
        UIWidgetFactory.ConfirmOrder("Confirm {0} Robot Ejection", "-kickclient {0}", m_robotID);

    }

    /// <summary>
    /// Returns true after showing a message when the click must stop: first when progress is NONE,
    /// then when this robot is not connected.
    /// </summary>
    bool CheckException()
    {
        if (m_data.progress == (int)GameProgress.NONE)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
            return true;
        }
        if (m_data.robots[m_robotID].robotStatus.connState == false)
        {
            UIWidgetFactory.ShowMessageBox("该机器人未连接服务器");
            return true;
        }
        return false;
    }

    /// <summary>
    /// A pending judge widget on MainUI turns an item click into sending its message to this robot;
    /// without one, the click opens the power panel.
    /// </summary>
    void OnRobotItemClickEvent()
    {
        if (m_mainUI.m_judgeWidget == null)
            OnHeaderShowPower();
        else
            OnSendJudgeMessage();
    }

    void OnHeaderShowPower()
    {
        // Both the panel and its child PowerPlot receive this robot's ID.
        GameObject panel = PannelManager.CreatePannel("Prefabs/PowerSubPanel/PowerSubpanel", true);
        panel.GetComponent<PowerSubPanel>().robotID = m_robotID;
		panel.GetComponentInChildren<PowerPlot>().robotID = m_robotID;
    } 

    /// <summary>
    /// The widget is destroyed and the MainUI reference cleared, so the next click opens the power
    /// panel again.
    /// </summary>
    void OnSendJudgeMessage()
    {
        string _msg = m_mainUI.m_judgeWidget.GetMessage();
        GMWidget.SendGMComment("-sendmsgtoclient {0} {1}", m_robotID, _msg);
        Destroy(m_mainUI.m_judgeWidget.gameObject);
        m_mainUI.m_judgeWidget = null;
    }
    #endregion
}
