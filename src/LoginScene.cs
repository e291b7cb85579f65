/*
 * Registers OnLoginClicked as the login button's listener at scene start.
 */
using UnityEngine;

public class LoginScene : MonoBehaviour
{
    public GameObject btnLogin;

    private void Start()
    {
        btnLogin.GetComponent<SpriteBtn>().AddListener(OnLoginClicked);
    }

    void OnLoginClicked()
    {
    }
}
