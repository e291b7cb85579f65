/*
 * Shows this object when an upload-result notification arrives with a result of 0, and hides it at
 * start and whenever the ClearNotify button is pressed.
 */
using UnityEngine;
using TMPro;

public class ErrorNotify : MonoBehaviour
{
 
    public ComplexBtn ClearNotify;

	void Start () {
        ClearNotify.AddListener(OnCloseBaseDev);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.GameSysUploadResultNotify, this.OnGameSysUploadResultNotifyNotify); HideNotify();
	}

    private void OnGameSysUploadResultNotifyNotify(RecvProtoEvent ev)
    {

        GameResultUploadToGameSys clientRequest = ev.proto as GameResultUploadToGameSys;

        // Only a result of exactly 0 shows the object; any other result leaves its visibility as
        // it was.
        if (clientRequest.result == 0)
        {
            DisplayNotify();
        }
    }

    private void OnCloseBaseDev()
    {
        HideNotify();
    }


    public void HideNotify(){
        gameObject.SetActive(false);
    }
    public void DisplayNotify()
    {
        gameObject.SetActive(true);
    }
   

 

    void Update () {
	
	}

}
