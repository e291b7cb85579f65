/*
 * Panel of buttons that send energy-target commands for the target numbered runeID. Each button
 * formats a fixed "-rune" command and passes it to GMWidget.SendGMComment. The return button
 * closes the panel through PannelManager. Listeners are attached once in Start, and runeID is read
 * only when a command is formatted, so a value set after Start is still used on the next click.
 */
using UnityEngine;
public class SubPannelRuneWidget : MonoBehaviour
{
    private DataManager m_data;
    //小能量机关闪烁
    public SpriteBtn BtnAvailable;
    //小能量机关按钮切换状态
    public SpriteBtn BtnDisable;
    public SpriteBtn BtnReturn;
    //大能量机关的四种状态
    public SpriteBtn BtnRedActivated;
    public SpriteBtn BtnBlueActivated;
    public SpriteBtn BtnRedActivating;
    public SpriteBtn BtnBlueActivating;
    /// <summary>
    /// Target number placed as the first argument of every -rune command. A value of 3 sends, for
    /// example, "-rune 3 0 0 BigAttackRuneDisableState".
    /// </summary>
    public int runeID;
    // Start is called before the first frame update
    void Start()
    {
        m_data = DataManager.Instance;
        BtnAvailable.AddListener(OnBtnAvailable);
        BtnDisable.AddListener(OnBtnDisable);
        BtnReturn.AddListener(OnBtnReturn);
        BtnRedActivated.AddListener(OnBtnRedActivated);
        BtnBlueActivated.AddListener(OnBtnBlueActivated);
        BtnRedActivating.AddListener(OnBtnRedActivating);
        BtnBlueActivating.AddListener(OnBtnBlueActivating);
    }
    //正在激活中的蓝色大型能量机关
    private void OnBtnBlueActivating()
    {
        // The blue variants send the argument pair 2 11 before the state name, and the red
        // variants send 1 1. The available and disable buttons send 0 0.
        GMWidget.SendGMComment(string.Format("-rune {0} 2 11 BigAttackRuneActivating", runeID));
    }
    //正在激活中的红色大型能量机关
    private void OnBtnRedActivating()
    {
        GMWidget.SendGMComment(string.Format("-rune {0} 1 1 BigAttackRuneActivating", runeID));
    }
    //已经激活的蓝色大型能量机关
    private void OnBtnBlueActivated()
    {
        GMWidget.SendGMComment(string.Format("-rune {0} 2 11 BigAttackRuneAchieved", runeID));
    }
    //已经激活的红色大型能量机关
    private void OnBtnRedActivated()
    {
        GMWidget.SendGMComment(string.Format("-rune {0} 1 1 BigAttackRuneAchieved", runeID));
    }
    private void OnBtnReturn()
    {
        // Only closes the panel and sends nothing to the server.
        PannelManager.DestroyPannel();
    }
    private void OnBtnDisable()
    {
        GMWidget.SendGMComment(string.Format("-rune {0} 0 0 BigAttackRuneDisableState", runeID));
    }
    //小能量机关闪烁
    private void OnBtnAvailable()
    {
        GMWidget.SendGMComment(string.Format("-rune {0} 0 0 BigAttackRuneAvailableState", runeID));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
