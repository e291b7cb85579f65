/*
 * Runs the match-control menu panel. Start takes the shared DataManager, binds each SpriteBtn to a
 * handler and labels the combobox button from the pause flag and the progress value. The win, tie
 * and reset handlers check progress first. When the check passes, they hand a prompt and a command
 * string to UIWidgetFactory.ConfirmOrder; when it fails, they show a message box. The combobox
 * button hides the other eight buttons while its list is open. Closing goes through
 * PannelManager.DestroyPannel, the counterpart of the CreatePannel call in GameProgressWidget that
 * opens this panel.
 */
using UnityEngine;

public class GameMenuWidget : MonoBehaviour
{
    public GameObject btn_combobox;
    public GameObject btn_failtoRed;
    public GameObject btn_failtoBlue;
    public GameObject btn_tie;
    public GameObject btn_resetGame;
    public GameObject btn_skipStart;
    public GameObject btn_resetRobots;
    public GameObject btn_resetEnv;
    public GameObject btn_close;

    public DataManager m_dataMgr;

    public ComboBoxWidget combobox;
    // Use this for initialization
    void Start()
    {
        // This must come before InitStateText, which reads isPaused and progress from the
        // singleton.
        m_dataMgr = DataManager.Instance;
        InitButtonCallback();
        InitStateText();
    }
    void InitButtonCallback()
    {
        btn_combobox.GetComponent<SpriteBtn>().AddListener(OnCombobox);   
        btn_failtoRed.GetComponent<SpriteBtn>().AddListener(OnFailtoRed);
        btn_failtoBlue.GetComponent<SpriteBtn>().AddListener(OnFailtoBlue);
        btn_tie.GetComponent<SpriteBtn>().AddListener(OnTie);
        btn_resetGame.GetComponent<SpriteBtn>().AddListener(OnResetGame);
        btn_skipStart.GetComponent<SpriteBtn>().AddListener(OnSkipStart);
        btn_resetRobots.GetComponent<SpriteBtn>().AddListener(OnResetAllRobots);
        btn_resetEnv.GetComponent<SpriteBtn>().AddListener(OnResetEnv);
        btn_close.GetComponent<SpriteBtn>().AddListener(OnCloseGamaMenuWidget);
    }

    /// <summary>
    /// The label is set only once, at Start, and does not follow later progress changes. Pause
    /// takes priority over progress, and a progress value outside 0 to 6 leaves the prefab's text
    /// unchanged.
    /// </summary>
    void InitStateText()
    {
        SpriteBtn sprite = btn_combobox.GetComponent<SpriteBtn>();
        if (m_dataMgr.isPaused)
        {
            sprite.text.text = "Pause";
        }
        else
        {
            if (m_dataMgr.progress == 0)
            {
                sprite.text.text = "Offine";
            }
            else if(m_dataMgr.progress == 1)
            {
                sprite.text.text = "Ready";
            }
            else if (m_dataMgr.progress == 2)
            {
                sprite.text.text = "Prepare";
            }
            else if (m_dataMgr.progress == 3)
            {
                sprite.text.text = "Initializing";
            }
            else if (m_dataMgr.progress == 4)
            {
                sprite.text.text = "5s Left";
            }
            else if (m_dataMgr.progress == 5)
            {
                sprite.text.text = "In play";
            }
            else if (m_dataMgr.progress == 6)
            {
                sprite.text.text = "Match End";
            }
        }
    }
    /// <summary>
    /// A null comboboxItemArr is taken to mean the list is closed, so the first click hides the
    /// other buttons and opens the list, and the next click closes it. HidAllBtn leaves
    /// btn_combobox visible so it can still be clicked.
    /// </summary>
    void OnCombobox()
    {
        if (combobox.comboboxItemArr == null)
        {
            HidAllBtn();
            combobox.OpenCombobox();
        }
        else
        {
            combobox.CloseCombobox();
        }
    }

    void HidAllBtn()
    {
        btn_failtoRed.SetActive(false);
        btn_failtoBlue.SetActive(false);
        btn_tie.SetActive(false);
        btn_resetGame.SetActive(false);
        btn_skipStart.SetActive(false);
        btn_resetRobots.SetActive(false);
        btn_resetEnv.SetActive(false);
        btn_close.SetActive(false);
    }

    /// <summary>
    /// Reverses HidAllBtn for the same eight buttons, and it is public so code outside this class
    /// can restore them.
    /// </summary>
    public void ShowAllBtn()
    {
        btn_failtoRed.SetActive(true);
        btn_failtoBlue.SetActive(true);
        btn_tie.SetActive(true);
        btn_resetGame.SetActive(true);
        btn_skipStart.SetActive(true);
        btn_resetRobots.SetActive(true);
        btn_resetEnv.SetActive(true);
        btn_close.SetActive(true);
    }

    void OnFailtoRed()
    {
        // Only progress 5, the value labelled "In play", allows a result to be declared. The check
        // reads progress alone, so a paused match at progress 5 still passes.
        if (m_dataMgr.progress != 5)
        {
            UIWidgetFactory.ShowMessageBox("Not started");
            return;
        }
        // The red, blue and draw handlers differ only in the prompt and the number after -win: the
        // red handler sends 1, the blue handler sends 0 and the draw handler sends 2.
        UIWidgetFactory.ConfirmOrder("Confirm Red Team Fail", "-win 1");
    }

    void OnFailtoBlue()
    {
        if (m_dataMgr.progress != 5)
        {
            UIWidgetFactory.ShowMessageBox("Not started");
            return;
        }
        UIWidgetFactory.ConfirmOrder("Confirm Blue Team Fail", "-win 0");
    }

    void OnTie()
    {
        if (m_dataMgr.progress != 5)
        {
            UIWidgetFactory.ShowMessageBox("Not started");
            return;
        }
        UIWidgetFactory.ConfirmOrder("Confirm Draw", "-win 2");
    }
    void OnResetGame()
    {
        // Reset, skip-start and reset-robots refuse only progress 0, which is labelled offline, so
        // they proceed in every other state, paused or not.
        if (m_dataMgr.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
            return;
        }
        UIWidgetFactory.ConfirmOrder("Confirm Match Reset", "-free");
    }

    void OnSkipStart()
    {
        if (m_dataMgr.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
            return;
        }
        UIWidgetFactory.ConfirmOrder("Confirm Skip Quick Start", "-start");
    }
    void OnResetAllRobots()
    {
        if (m_dataMgr.progress == 0)
        {
            UIWidgetFactory.ShowMessageBox("Server not connected");
            return;
        }
        UIWidgetFactory.ConfirmOrder("Confirm All Robots Reset", "-resetall");
    }

    void OnResetEnv()
    {
        // This handler has no progress check and sends no command; it only shows a message.
        UIWidgetFactory.ShowMessageBox("Function Not Implemented");
    }

    void OnCloseGamaMenuWidget()
    {
        PannelManager.DestroyPannel();
    }
}
