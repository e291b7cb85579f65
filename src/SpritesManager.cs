/*
 * Builds one name-to-Sprite lookup at startup and serves it to other scripts through a static
 * instance. Awake first adds sprites from the inspector-assigned atlases, then adds sprites from
 * every bundle listed in the StreamingAssets manifest bundle, and keeps the object alive across
 * scene loads. Duplicate names are rejected, so an atlas sprite wins over a bundle sprite with the
 * same name.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.U2D;
/// <summary>
/// 精灵管理器
/// </summary>
public class SpritesManager : MonoBehaviour
{
    //精灵组数组
    public SpriteAtlas[] atlaseArray;

    //精灵管理器实例
    static SpritesManager m_mgr;
    //精灵字典
    Dictionary<string, Sprite> m_spritesDic = new Dictionary<string, Sprite>();

    public static SpritesManager Instance
    {
        get { return m_mgr; }
    }

    /// <summary>
    /// Instance is set only here, so GetSprite_Static and other users of Instance need this Awake
    /// to have run. A second SpritesManager replaces the first as Instance.
    /// </summary>
    void Awake()
    {
        m_mgr = this;
        Init();
        LoadAssetBundle();

        DontDestroyOnLoad(this);
    }

    void Start()
    {
        Debug.Log("精灵管理器初始化完毕");
    }

    public void Init()
    {
        for (int i = 0; i < atlaseArray.Length; ++i)
        {
            if (atlaseArray[i] == null)
            {
                continue;
            }
            AddSprite(atlaseArray[i]);
        }
    }

    /// <summary>
    /// 往SpritesManager中添加图集中精灵
    /// </summary>
    /// <param name="atlas">图集</param>
    private void AddSprite(SpriteAtlas atlas)
    {
        // GetSprites returns copies whose names end in (Clone); AddSpriteInDic strips that suffix.
        Sprite[] sprites = new Sprite[atlas.spriteCount];
        atlas.GetSprites(sprites);

        for (int i = 0; i < sprites.Length; ++i)
        {
            if (sprites[i] == null)
            {
                continue;
            }
            //添加精灵进入字典
            AddSpriteInDic(sprites[i].name, sprites[i]);
        }
    }

    /// <summary>
    /// 加载AssetBundle包里的精灵
    /// </summary>
    private void LoadAssetBundle()
    {
        //查找AssetBundle包
        string path_ab = System.IO.Path.Combine(Application.dataPath, "StreamingAssets/StreamingAssets");//path 指向包
        if (!File.Exists(path_ab))
        {
            Debug.LogError("未找到AssetBundle资源");
            return;
        }

        //加载AssetBundle包
        AssetBundle assetBundle = AssetBundle.LoadFromFile(path_ab);

        //获取包合集
        AssetBundleManifest abmanifest = assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");


        //获取所有子AssetBundle包
        foreach (string abName in abmanifest.GetAllAssetBundles())
        {
            // Each bundle name from the manifest is resolved under
            // Application.dataPath/StreamingAssets, and a missing file is logged and skipped.
            string sub_path = System.IO.Path.Combine(Application.dataPath, System.IO.Path.Combine("StreamingAssets", abName));

            //查找子AssetBundle
            if (!File.Exists(sub_path))
            {
                Debug.LogError(sub_path + "包丢失");
                continue;
            }

            //加载子AssetBundle包
            AssetBundle sub_ab = AssetBundle.LoadFromFile(sub_path);
            Sprite[] sub_list = sub_ab.LoadAllAssets<Sprite>();

            //遍历
            for (int j = 0; j < sub_list.Length; ++j)
            {
                if (sub_list[j] == null)
                {
                    continue;
                }
                //添加精灵进入字典
                AddSpriteInDic(sub_list[j].name, sub_list[j]);
            }
            // Unload(false) releases the bundle but keeps the sprites just loaded, which the
            // dictionary still references.
            sub_ab.Unload(false);
        }
        assetBundle.Unload(true);
    }

    /// <summary>
    /// 添加精灵进入字典
    /// </summary>
    /// <param name="spritName">精灵名</param>
    /// <param name="sp">精灵图</param>
    private void AddSpriteInDic(string spritName, Sprite sp)
    {
        // Cuts the name at "(Clone)", so "icon(Clone)" is stored as "icon". The index > 0 test
        // leaves a name that starts with "(Clone)" unchanged.
        int index = spritName.IndexOf("(Clone)");
        if (index > 0)
        {
            spritName = spritName.Substring(0, index);
        }

        // On a duplicate name the first sprite stays and the later one is dropped with an error
        // log.
        if (m_spritesDic.ContainsKey(spritName))
        {
            Debug.LogError("精灵名有重复");
            return;
        }
        m_spritesDic.Add(spritName, sp);
    }




    /// <summary>
    /// 获取精灵
    /// </summary>
    /// <param name="spriteName">精灵名字</param>
    /// <returns>精灵实例</returns>
    public Sprite GetSprite(string spriteName)
    {
        // An unknown name returns null rather than throwing.
        if (m_spritesDic.ContainsKey(spriteName))
        {
            return m_spritesDic[spriteName];
        }
        return null;
    }
    public static Sprite GetSprite_Static(string spriteName)
    {
       return Instance.GetSprite(spriteName);
    }
}
