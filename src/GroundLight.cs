/*
 * Mirrors ten ground light states from DataManager.groundLightStatus onto sprites, redrawing a
 * light only when its value differs from the cached copy.
 */
using UnityEngine;

/*
 *地面交互灯
 */
public class GroundLight : MonoBehaviour
{
    public SpriteRenderer[] isOnline;//灯
    byte[] lightStatus;//灯状态

    DataManager m_data;
    void Start()
    {
        m_data = DataManager.Instance;
        // The cache starts at 0, so a light that reports 0 from the start keeps its scene sprite;
        // isOnline needs ten entries.
        lightStatus = new byte[10];
        for (int i = 0; i < 10; i++)
        {
            lightStatus[i] = 0;
        }
    }
    void Update()
    {
        for (int i = 0; i < 10; i++)
        {
            if (lightStatus[i] != m_data.groundLightStatus[i])
            {
                lightStatus[i] = m_data.groundLightStatus[i];
                CheckGroundLightOnline(i, m_data.groundLightStatus[i]);
            }
        }
    }

    void CheckGroundLightOnline(int index, byte value)
    {
        if (value == ConstWidget.B_FALSE)
        {
            isOnline[index].sprite = SpritesManager.GetSprite_Static("robot_error");
        }
        else if (value == ConstWidget.B_TRUE)
        {
            isOnline[index].sprite = SpritesManager.GetSprite_Static("robot_suc");
        }
    }
}
