/*
 * On start, assigns the sprite named env_firepoint_red from SpritesManager to spTest1; spTest2 is
 * not used.
 */
using UnityEngine;

//精灵资源测试文件，别用中文写，因为资源包不支持中文......
public class TestManager : MonoBehaviour
{
    public SpriteRenderer spTest1;
    public SpriteRenderer spTest2;
    void Start()
    {
        this.spTest1.sprite = SpritesManager.Instance.GetSprite("env_firepoint_red");
    }

    void Update()
    {
        
    }
}
