/*
 * On start, caches the GameObject named MainUI and attaches an empty click handler to this
 * object's Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestPopSubPannel : MonoBehaviour
{
    GameObject mainCanvas;
    void Start()
    {
        this.mainCanvas = GameObject.Find("MainUI");
        this.transform.GetComponent<Button>().onClick.AddListener(OnClicked);
    }

    void OnClicked()
    {
    }

    void Update()
    {
        
    }
}
