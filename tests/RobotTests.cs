/*
 * Drives robot 4's actions from its row on the left frame. The row buttons need a confirmation,
 * and the control sub-panel sends commands directly; both are checked by the GM text each sends
 * and a few values it shows. Every test starts with panels closed and robot 4 reported connected,
 * joined and alive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 24-25: per robot.</summary>
[Collection("console")]
public class RobotTests
{
    /// <summary>
    /// Fourth row of the left frame; its commands carry robot id 4.
    /// </summary>
    private const string Row = "MainUI/RobotsLeftFrame/RobotItem(Clone)[3]/";
    private readonly Session s;

    public RobotTests(Session session)
    {
        s = session;
        s.ClosePanels();
        s.Joined(4);
    }

    [Fact]
    public void Row_actions_reset_revive_kill_and_kick_after_confirming()
    {
        s.Progress(5);
        s.ClosePanels();
        foreach (var (button, command) in new[] { ("btn_reset", "-reset 4"), ("btn_revive", "-relive 4"), ("btn_kill", "-kill 4"), ("btn_kickClient", "-kickclient 4") })
        {
            // The first click only opens the confirmation, so the command must not reach the
            // server until confirm is clicked.
            s.Do("click " + Row + button);
            Assert.DoesNotContain(command, s.Server.Commands());
            s.Do("click ConfirmWidget(Clone)/btn_confirm");
            s.Arrives(command);
        }
    }

    [Fact]
    public void Control_sub_panel_sends_its_commands_and_shows_armour_life()
    {
        s.Do("click " + Row + "btn_header");
        Assert.Equal("R4", Session.Text("PowerSubpanel(Clone)/textID"));
        foreach (var (button, command) in new[] { ("btnKill", "-kill 4"), ("btnFind", "-find 4"), ("btnQueryAmor", "-amorlife 4"), ("btnShock", "-shock 4 1"),
            ("btnHolderOff", "-gimbal 4 1"), ("btnShooterOn", "-shooter 4 0"), ("btnKickOff", "-kick 4"), ("btnRuleControl", "-power 4") })
        {
            s.Do("click PowerSubpanel(Clone)/" + button);
            s.Arrives(command);
        }
        s.Do("click PowerSubpanel(Clone)/btnDefaultRobot");
        s.Arrives("-talent_change 4 10009 1");

        s.Send(ProtoDef.AmorLifeNotify, new AmorLifeNotify { amorId = 2, amor_life = 0.5f, golf_count = 1, bullet_count = 7 });
        // An armour life of 0.5 shows as Life50.00, the fraction times 100 with two decimals.
        Assert.Equal("Armor2:Life50.00,Golf1,small projectile7,collision0", Session.Text("PowerSubpanel(Clone)/textAmor2"));

        PowerPlot plot = GameObject.Find("PowerSubpanel(Clone)").GetComponentInChildren<PowerPlot>();
        Assert.Equal(4, plot.robotID);
        s.Do("click PowerSubpanel(Clone)/PowerPlot/inputTx", "type 75");
        // Typing into the plot's field sets the shared power threshold at once, with no command
        // sent.
        Assert.Equal(75f, DataManager.Instance.powerThreashold);
        s.Do("click PowerSubpanel(Clone)/inputExp", "type 50", "click PowerSubpanel(Clone)/btnUpgrade");
        s.Arrives("-upgrade 4 50");
        // Escape closes the sub-panel.
        s.Do("key Escape");
        Assert.Null(GameObject.Find("PowerSubpanel(Clone)"));
    }
}
