/*
 * Drags the object with the mouse: while the cursor is over it and the button is held, Update
 * moves it to the cursor's world point.
 */
using UnityEngine;


public class ConponentMove : MonoBehaviour
{
    private bool bEnter;
    private bool bHold;
    // Start is called before the first frame update
    void Start()
    {
        this.bHold = false;
        this.bEnter = false;        
    }

    // Update is called once per frame
    void Update()
    {
        if (bEnter && bHold)
        {
            Vector3 msPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A fixed z keeps the dragged object at one depth.
            msPos.z = -0.1f;
            this.transform.position = msPos;
        }
    }

    private void OnMouseEnter()
    {
        bEnter = true;
    }

    private void OnMouseExit()
    {
        bEnter = false;
    }

    private void OnMouseDown()
    {
        bHold = true;
    }

    private void OnMouseUp()
    {
        bHold = false;
    }
    
}
