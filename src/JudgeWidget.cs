using UnityEngine;
using TMPro;


public class JudgeWidget : MonoBehaviour
{
    public TextMeshPro judgeText;
    private Camera m_camera;
    private int m_num;

    // Start is called before the first frame update
    void Start()
    {
        m_camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = m_camera.ScreenToWorldPoint(Input.mousePosition);
        pos.z = -0.1f;
        transform.position = pos;
    }

    public void ChangeText(int num)
    {
        m_num = num;
        judgeText.text = DataManager.Instance.judgeCommentArr[num];
    }

    public int GetNum()
    {
        return m_num;
    }

    public string GetMessage()
    {
        return judgeText.text;
    }
}
