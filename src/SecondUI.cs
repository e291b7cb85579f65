using UnityEngine;
using System.IO.Ports;

public class SecondUI : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
		
    }
	
    // Update is called once per frame
    void Update()
    {
    }
}
