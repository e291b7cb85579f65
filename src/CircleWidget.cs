/*
 * Drives a circular gauge made of a background image, a radial foreground whose fill is current
 * over maximum, and a one-decimal text readout. Setting RobotID picks a red or cyan sprite pair,
 * and SetValue switches the foreground to yellow for status 1. SetValueDynamic shows a value and
 * then lets Update animate the fill and the text down to zero over one second.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CircleWidget : MonoBehaviour
{
    int m_robotId;
    byte m_CurStatus;
    SpritesManager m_spriteMgr = SpritesManager.Instance;
    /// <summary>
    /// The foreground sprite chosen by RobotID, kept so that a return to status 0 can restore it.
    /// </summary>
    Sprite m_initialCircForeSprite;

    public Image ImgCircBkgrond;
    public Image ImgCircFore;
    public TextMeshPro TMProVal;

    // 动态控制参数
    bool bDynamicCtl;
    float time;
    float m_CurValue;
    float m_MaxValue;
    float m_rateValue;
    public int RobotID
    {
        get
        {
            return m_robotId;
        }
        set
        {
            m_robotId = value;
            UpdateRobotId();
        }
    }

    /// <summary>
    /// Ids outside 1–10 and 101–110 leave every sprite as it was.
    /// </summary>
    void UpdateRobotId()
    {
        if (m_robotId >= 1 && m_robotId <= 10)
        {
            ImgCircBkgrond.sprite = m_spriteMgr.GetSprite("robot_energybar_red_none");
            m_initialCircForeSprite = m_spriteMgr.GetSprite("robot_energybar_red_full");
            ImgCircFore.sprite = m_initialCircForeSprite;
        }
        else if (m_robotId >= 101 && m_robotId <= 110)
        {
            ImgCircBkgrond.sprite = m_spriteMgr.GetSprite("robot_energybar_cyan_none");
            m_initialCircForeSprite = m_spriteMgr.GetSprite("robot_energybar_cyan_full");
            ImgCircFore.sprite = m_initialCircForeSprite;
        }
    }

    public void SetValue(float curval, float maxval, byte status)
    {
        // Sprites change only when the status changes. m_CurStatus starts at 0, so a first call
        // with status 0 keeps the sprite set by RobotID. Status values other than 0 and 1 are
        // recorded but change no sprite.
        if (m_CurStatus != status)
        {
            m_CurStatus = status;
            if (status == 0)
            {
                ImgCircFore.sprite = m_initialCircForeSprite;
            }
            else if (status == 1)
            {
                ImgCircFore.sprite = m_spriteMgr.GetSprite("robot_energybar_yellow_full");
            }
        }
        TMProVal.text = string.Format("{0:N1}", curval);
        float rate = 0;
        // A zero maximum gives an empty gauge instead of a division by zero.
        if(maxval != 0)
        {
            rate = curval / maxval;
        }
        ImgCircFore.fillAmount = rate;
    }
    public void SetValueDynamic(float curval,float maxval,byte status)
    {
        SetValue(curval, maxval, status);
        ResetDynamic(curval, maxval);
    }

    private void ResetDynamic(float _curVal,float _maxVal)
    {
        bDynamicCtl = true;
        time = 0;
        m_CurValue = _curVal;
        m_MaxValue = _maxVal;
        if (_maxVal == 0)
        {
            m_rateValue = 0;
        }
        else
        {
            m_rateValue = _curVal / _maxVal;
        }
    }
    /// <summary>
    /// Mathf.Lerp clamps t at 1, so the fill falls from m_rateValue to 0 over one second of frame
    /// time. For example, 40 of 80 starts at 0.5; after 0.5 s the fill is 0.25 and the text reads
    /// 20.0. While the animation runs, each frame overwrites any plain SetValue.
    /// </summary>
    private void UpdateDynamic()
    {
        time += Time.deltaTime;
        float rateVal = Mathf.Lerp(m_rateValue, 0, time);
        ImgCircFore.fillAmount = rateVal;
        TMProVal.text = string.Format("{0:N1}", rateVal * m_MaxValue);
        if (time >= 1.0f)
        {
            time = 0;
            bDynamicCtl = false;
        }
    }
    private void Update()
    {
        if (!bDynamicCtl)
            return;

        UpdateDynamic();
    }
}
