/*
 * Builds the main screen's widgets by loading prefabs from Resources by path and instantiating
 * them under the MainUI transform, with robot items placed in the left and right frames. A lazily
 * created singleton caches MainUI and the two frames, so the scene must contain those objects
 * before Instance is first read. CreateMainUI calls the individual creators in a fixed order and
 * then unloads unused assets, and the other creators can be called alone later. Static helpers
 * open message boxes and confirmation panels through PannelManager, formatting the text first
 * where format arguments are given.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIWidgetFactory {
    /// <summary>
    /// Paths are relative to a Resources folder and have no file extension, as Resources.Load
    /// expects; the public ones are open to other code.
    /// </summary>
    private const string prefabPath_GameProgressWidget = "Prefabs/GameProgress/GameProgressWidget";
    private const string prefabPath_RedTeamInfoWidget = "Prefabs/TeamInfoWidget/RedTeamInfoWidget";
    private const string prefabPath_BlueTeamInfoWidget = "Prefabs/TeamInfoWidget/BlueTeamInfoWidget";
    private const string prefabPath_ExceptionInfoWidget = "Prefabs/RobotExceptionWidget/ExceptionWidget";
    private const string prefabPath_GainPointWidget = "Prefabs/GainPoint/GainPoint";
    private const string prefabPath_PerformanceWidget = "Prefabs/Performance/PerformanceWidget";
    private const string prefabPath_RedRobotsWidget = "Prefabs/RobotInfo/RedRobotInfoWidget";
    private const string prefabPath_RobotItem = "Prefabs/RobotItem";
    private const string prefabPath_BlueRobotsWidget = "Prefabs/RobotInfo/BlueRobotInfoWidget";
    private const string prefabPath_GameControlWidget = "Prefabs/GameControlWidget/GameControlWidget";
    private const string prefabPath_GMWidget = "Prefabs/GMWidget/GMWidget";
    private const string prefabPath_JudgeWidget = "Prefabs/JudgeWidget";
    private const string prefabPath_GameModeBtn = "Prefabs/GameMode/GameModeBtn";
    private const string prefabPath_GameSetBtn = "Prefabs/GameSet/GameSetBtn";
    public const string prefabPath_UploadGameResult = "Prefabs/SubPannelGSResult";
    public const string prefabPath_BaseAmorError = "Prefabs/AmorError";
    public const string prefabPath_WarningPanelWidget = "Prefabs/WarningPanelWidget";
    public const string prefabPath_ExceptionPauseWidget = "Prefabs/SelfcheckExWidget/SelfcheckExceptionWidget";
    public const string prefabPath_RedSapperRecover = "Prefabs/RecoverCard/RedSapperRecover";
    public const string prefabPath_BlueSapperRecover = "Prefabs/RecoverCard/BlueSapperRecover";
    public const string prefabPath_RedCapException = "Prefabs/RobotCapStatus/RedCapException";
    public const string prefabPath_BlueCapException = "Prefabs/RobotCapStatus/BlueCapException";
    public const string prefabPath_SentOfWidget = "Prefabs/SentOf";
    private const string prefabPath_TimingWidget = "Prefabs/TimingWidget";
    private const string prefabPath_EnvWidget = "Prefabs/EnvWidget/EnvDevWidget";

    /// <summary>
    /// Parent for every widget except robot items, looked up once in the constructor.
    /// </summary>
    private Transform m_mainUI;

    /// <summary>
    /// Parents for the robot items with IDs 1–11 and 101–111 respectively; each must carry a
    /// SpriteGrid component.
    /// </summary>
    private Transform m_LeftFrame;
    private Transform m_RightFrame;

    private static UIWidgetFactory m_instance;
    /// <summary>
    /// GameObject.Find only sees active objects, so MainUI must exist and be active, or the
    /// .transform access throws; the two frames are looked up beneath it.
    /// </summary>
    private UIWidgetFactory () {
        this.m_mainUI = GameObject.Find ("MainUI").transform;
        this.m_LeftFrame = m_mainUI.Find ("RobotsLeftFrame").transform;
        this.m_RightFrame = m_mainUI.Find ("RobotsRightFrame").transform;
    }

    /// <summary>
    /// Created on first access rather than at load, so the first read must happen after the scene's
    /// MainUI exists.
    /// </summary>
    public static UIWidgetFactory Instance {
        get {
            if (m_instance == null) {
                m_instance = new UIWidgetFactory ();
            }

            return m_instance;
        }
    }

    /// <summary>
    /// Each widget becomes a later sibling of the one before, so widgets created further down this
    /// list render above earlier ones. CreateMapWidget and CreateLogWidget have empty bodies and
    /// add nothing. Unloading at the end releases loaded prefab assets that no instance still
    /// references.
    /// </summary>
    public void CreateMainUI () {
        CreateGameProgressWidget ();
        CreateTeamInfoWidget ();
        CreateExceptionInfoWidget ();
        CreateRobotItems ();
        CreateMapWidget ();
        CreateGameControlWidget ();
        CreateEnvWidget ();
        CreateRecoverCardWidget ();
        CreateSentOfWidget ();
        CreateLogWidget ();
        CreateGameModeBtn ();
        CreateGameSetBtn ();
        CreateUploadGSResultWidget ();
        CreateSelfcheckExWidget ();
        CreateRobotCapExceptionWidget ();

        Resources.UnloadUnusedAssets ();
    }

    public void CreateGameProgressWidget () {
        // Passing false keeps the prefab's local position, rotation and scale relative to MainUI
        // instead of its world values; the other creators follow the same pattern.
        GameObject prefab = Resources.Load (prefabPath_GameProgressWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateTeamInfoWidget () {
        GameObject prefab = Resources.Load (prefabPath_RedTeamInfoWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);

        GameObject prefab2 = Resources.Load (prefabPath_BlueTeamInfoWidget) as GameObject;
        GameObject.Instantiate (prefab2, m_mainUI, false);
    }

    public void CreateExceptionInfoWidget () {
        GameObject prefab = Resources.Load (prefabPath_ExceptionInfoWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateGainPointoWidget () {
        GameObject prefab = Resources.Load (prefabPath_GainPointWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreatePerformanceWidget () {
        GameObject prefab = Resources.Load (prefabPath_PerformanceWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateMapWidget () {
    }

    public void CreateUploadGSResultWidget () {
        GameObject prefab = Resources.Load (prefabPath_UploadGameResult) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateSelfcheckExWidget () {
        GameObject prefab = Resources.Load (prefabPath_ExceptionPauseWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateAmorErrorWidget () {
        GameObject prefab = Resources.Load (prefabPath_BaseAmorError) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateRecoverCardWidget () {
        GameObject prefab1 = Resources.Load (prefabPath_RedSapperRecover) as GameObject;
        GameObject.Instantiate (prefab1, m_mainUI, false);
        GameObject prefab2 = Resources.Load (prefabPath_BlueSapperRecover) as GameObject;
        GameObject.Instantiate (prefab2, m_mainUI, false);
    }

    public void CreateSentOfWidget () {
        GameObject prefab = Resources.Load (prefabPath_SentOfWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateRobotCapExceptionWidget () {
        GameObject prefab1 = Resources.Load (prefabPath_RedCapException) as GameObject;
        GameObject.Instantiate (prefab1, m_mainUI, false);
        GameObject prefab2 = Resources.Load (prefabPath_BlueCapException) as GameObject;
        GameObject.Instantiate (prefab2, m_mainUI, false);
    }

    /// <summary>
    /// Builds one item per robot ID on each side and registers it in RobotManager.robot_Items keyed
    /// by that ID, so the manager's collection must accept indices up to 111.
    /// </summary>
    public void CreateRobotItems () {
        GameObject item = null;
        Robot_Item robot_item = null;
        RobotManager robotmgr = RobotManager.Instance;

        SpriteGrid left_grid = m_LeftFrame.GetComponent<SpriteGrid> ();
        SpriteGrid right_grid = m_RightFrame.GetComponent<SpriteGrid> ();

        // Loaded once and reused for all sixteen instances.
        GameObject prefab = (GameObject) Resources.Load (prefabPath_RobotItem);
        //left
        for (int i = 1; i < 12; i++) {
            // IDs 8, 9 and 10 are skipped, leaving 1–7 and 11: eight items, added to the grid in
            // ascending ID order.
            if (i == 8 || i == 9 || i == 10) { continue; }
            item = GameObject.Instantiate (prefab, this.m_LeftFrame, false);
            left_grid.AddItem (item);
            robot_item = item.GetComponent<Robot_Item> ();
            robot_item.SetRobotID (i);

            // Overwrites any item already registered under this ID, so calling this method twice
            // leaves the first set of items in the frame but unregistered.
            robotmgr.robot_Items[i] = robot_item;
        }

        //right
        for (int i = 101; i < 112; i++) {
            // Mirrors the left side with 100 added, giving 101–107 and 111.
            if (i == 108 || i == 109 || i == 110) { continue; }
            item = GameObject.Instantiate (prefab, this.m_RightFrame, false);
            right_grid.AddItem (item);
            robot_item = item.GetComponent<Robot_Item> ();
            robot_item.SetRobotID (i);

            robotmgr.robot_Items[i] = robot_item;
        }
    }

    public void CreateGameControlWidget () {
        GameObject prefab = Resources.Load (prefabPath_GameControlWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateEnvWidget () {
        GameObject prefab = Resources.Load (prefabPath_EnvWidget) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateLogWidget () {
    }

    /// <summary>
    /// Returns the instance so the caller can keep or destroy it; unlike CreateMainUI, it unloads
    /// assets before instantiating rather than after.
    /// </summary>
    public GameObject CreateGMWidget () {
        GameObject prefab = Resources.Load (prefabPath_GMWidget) as GameObject;
        Resources.UnloadUnusedAssets ();
        return GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateGameModeBtn () {
        GameObject prefab = Resources.Load (prefabPath_GameModeBtn) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    public void CreateGameSetBtn () {
        GameObject prefab = Resources.Load (prefabPath_GameSetBtn) as GameObject;
        GameObject.Instantiate (prefab, m_mainUI, false);
    }

    /// <summary>
    /// Returns null without creating anything when the judge comment array is missing, the index
    /// falls outside it, or that entry is null; the index is only checked and is not passed to the
    /// widget.
    /// </summary>
    public GameObject CreateJudgeWidget (int stringIndex) {
        if (DataManager.Instance.judgeCommentArr == null) { return null; }
        if (stringIndex < 0 || stringIndex >= DataManager.Instance.judgeCommentArr.Length) { return null; }
        if (DataManager.Instance.judgeCommentArr[stringIndex] == null) { return null; }

        GameObject prefab = Resources.Load (prefabPath_JudgeWidget) as GameObject;
        return GameObject.Instantiate (prefab, m_mainUI, false);
    }

    /// <summary>
    /// Opens the shared MessageBox panel with true as PannelManager's second argument;
    /// ShowMessageBoxStaticMask differs only by passing false.
    /// </summary>
    public static GameObject ShowMessageBox (string _msg) {
        GameObject go = PannelManager.CreatePannel ("Prefabs/PannelWidget/MessageBox", true);
        MessageBox box = go.GetComponent<MessageBox> ();
        box.SetMessage (_msg);

        return go;
    }

    public static GameObject ShowMessageBoxStaticMask (string _msg) {
        GameObject go = PannelManager.CreatePannel ("Prefabs/PannelWidget/MessageBox", false);
        MessageBox box = go.GetComponent<MessageBox> ();
        box.SetMessage (_msg);

        return go;
    }

    /// <summary>
    /// Formats first, so ShowMessageBox("{0} left", "Red") shows "Red left". A single int or float
    /// argument binds to the showTime overload instead, since an implicit numeric conversion beats
    /// params expansion.
    /// </summary>
    public static GameObject ShowMessageBox (string _msg, params object[] _args) {
        string msg_content = string.Format (_msg, _args);

        return ShowMessageBox (msg_content);
    }

    public static GameObject ShowMessageBox (string _msg, float showTime) {
        GameObject go = PannelManager.CreatePannel ("Prefabs/PannelWidget/MessageBox", true);
        MessageBox box = go.GetComponent<MessageBox> ();
        box.SetMessage (_msg, showTime);

        return go;
    }

    /// <summary>
    /// Formats with the arguments that follow showTime, then shows the result for that duration.
    /// </summary>
    public static GameObject ShowMessageBox (string _msg, float showTime, params object[] _args) {
        string msg_content = string.Format (_msg, _args);

        return ShowMessageBox (msg_content, showTime);
    }

    /// <summary>
    /// ConfirmWidget.SetWidget receives the order first and the display text second, the reverse of
    /// this method's parameters.
    /// </summary>
    public static GameObject ConfirmOrder (string text, string order) {
        GameObject go = PannelManager.CreatePannel ("Prefabs/PannelWidget/ConfirmWidget", true);
        ConfirmWidget confirmWidget = go.GetComponent<ConfirmWidget> ();
        confirmWidget.SetWidget (order, text);

        return go;
    }

    public static GameObject ConfirmOrderWithFontSize (string text, string order, float fontSize) {
        GameObject go = PannelManager.CreatePannel ("Prefabs/PannelWidget/ConfirmWidget", true);
        ConfirmWidget confirmWidget = go.GetComponent<ConfirmWidget> ();
        confirmWidget.SetWidget (order, text, fontSize);

        return go;
    }

    /// <summary>
    /// Both strings are formatted against the same argument list, so {0} in the order and {0} in
    /// the text refer to the same value.
    /// </summary>
    public static GameObject ConfirmOrder (string textFormat, string orderFormat, params object[] formatList) {
        string order = string.Format (orderFormat, formatList);
        string text = string.Format (textFormat, formatList);

        return ConfirmOrder (text, order);
    }

    /// <summary>
    /// Passes a label, a numeric id and one object straight to the widget; the array overload below
    /// differs only in taking several objects.
    /// </summary>
    public static GameObject ConfirmOrder (string label, int protoid, System.Object proto) {
        GameObject go = PannelManager.CreatePannel ("Prefabs/PannelWidget/ConfirmWidget", true);
        ConfirmWidget confirmWidget = go.GetComponent<ConfirmWidget> ();
        confirmWidget.SetWidget (label, protoid, proto);

        return go;
    }

    public static GameObject ConfirmOrder (string label, int protoid, System.Object[] protoArr) {
        GameObject go = PannelManager.CreatePannel ("Prefabs/PannelWidget/ConfirmWidget", true);
        ConfirmWidget confirmWidget = go.GetComponent<ConfirmWidget> ();
        confirmWidget.SetWidget (label, protoid, protoArr);

        return go;
    }

    /// <summary>
    /// Reading Instance here constructs the factory if needed, so this static helper also depends
    /// on MainUI being present.
    /// </summary>
    public static GameObject CreateTimingWidget () {
        GameObject prefab = Resources.Load (prefabPath_TimingWidget) as GameObject;
        Resources.UnloadUnusedAssets ();
        return GameObject.Instantiate (prefab, Instance.m_mainUI, false);
    }

    public static GameObject CreateWarningPanel () {
        GameObject prefab = Resources.Load (prefabPath_WarningPanelWidget) as GameObject;
        Resources.UnloadUnusedAssets ();
        return GameObject.Instantiate (prefab, Instance.m_mainUI, false);
    }
}
