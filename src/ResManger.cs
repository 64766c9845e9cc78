/*
 * Loads sprites from Resources under "Icon/" and caches each successful load by name, so later
 * calls return the cached sprite; a failed load is logged, returns null and is tried again on the
 * next call.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResManger : MonoBehaviour
{
    public static ResManger instance;

    private Dictionary<string, Sprite> spritePool = new Dictionary<string, Sprite>();

    /// <summary>
    /// instance is assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    private void Start()
    {
        instance = this;
    }

    public Sprite LoadSprite(string name)
    {

        string path = "Icon/" + name;
        if (spritePool.ContainsKey(name))
        {
            return spritePool[name];
        }
        var spr = Resources.Load(path, typeof(Sprite)) as Sprite;
        if (spr != null)
        {
            spritePool.Add(name, spr);
            return spr;
        }
        Debug.Log("can't load sprite, sprite name : " + name);
        return null;
    }
}
