// The scenes the engine would load from its scene files: the player makes the root objects the
// scripts find by name, and the engine fills their inspector fields.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// These names are the keys Register hands to Engine.RegisterScene and that Engine.LoadScene is
    /// called with.
    /// </summary>
    public const string Login = "Login";
    public const string ServerUI = "ServerUI";

    public static void Register()
    {
        Engine.RegisterScene(Login, BuildLogin);
        Engine.RegisterScene(ServerUI, BuildServerUI);
    }

    private static void BuildLogin()
    {
        GameObject login = Make("LoginScene", null, typeof(SceneFadeEffect), typeof(LoginScene));
        Make("btnLogin", login.transform, typeof(SpriteBtn));
        Place(login);
    }

    private static void BuildServerUI()
    {
        GameObject main = Make("MainUI", null, typeof(MainUI));
        Make("RobotsLeftFrame", main.transform, typeof(SpriteGrid));
        Make("RobotsRightFrame", main.transform, typeof(SpriteGrid));
        Place(main);
        // One Managers root carries three scripts, NetManager among them.
        Place(Make("Managers", null, typeof(SpritesManager), typeof(InputManager), typeof(NetManager)));
        Place(Make("AddCoin", null, typeof(AddCoin)));
        Place(Make("ServerConsole", null, typeof(ServerConsole)));
        Place(Make("TestMode", null, typeof(TestMode)));
        Place(Make("StopWatch", null, typeof(StopWatch)));
        Place(Make("ScenceControl", null, typeof(ScenceControl)));
    }

    private static GameObject Make(string name, Transform parent, params Type[] scripts)
    {
        GameObject go = new GameObject(name);
        // Roots stay inactive until Place. Children are switched on at once but sit under that
        // inactive root, so nothing made here is active in the hierarchy before Engine.Fill has
        // run on it.
        go.SetActive(false);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
            go.SetActive(true);
        }
        foreach (Type t in scripts) go.AddComponent(t);
        return go;
    }

    private static void Place(GameObject root)
    {
        // Fill runs before SetActive(true), so the root's scripts have their fields set by the
        // time the root turns on.
        Engine.Fill(root);
        root.SetActive(true);
    }
}
