using UnityEngine;


public class ScenceControl : MonoBehaviour
{
    public Camera camera1;
    public Camera camera2;
    // Use this for initialization
    void Start()
    {
		
    }
	
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            camera1.targetDisplay = 0;
            camera2.targetDisplay = 1;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            camera1.targetDisplay = 1;
            camera2.targetDisplay = 0;
        }
    }
}
