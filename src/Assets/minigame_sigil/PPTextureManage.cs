/*
 * Lazily created singleton that loads every Sprite under a Resources path once and caches the
 * array by path. It then returns the sprite whose name matches, or null when none does.
 */
using System.Collections.Generic;
using UnityEngine;

public class PPTextureManage
{
    private static PPTextureManage instance = null;

    private Dictionary<string, Sprite[]> atlasMap = new Dictionary<string, Sprite[]>();

    public static PPTextureManage getInstance()
    {
        if (instance == null)
            instance = new PPTextureManage();
        return instance;
    }

    public Sprite LoadAtlasSprite(string atlasPath, string spriteName)
    {
        Sprite[] atlas;
        if (!atlasMap.TryGetValue(atlasPath, out atlas))
        {
            atlas = Resources.LoadAll<Sprite>(atlasPath);
            // Empty results are not cached, so a later call tries the load again.
            if (atlas == null || atlas.Length == 0)
                return null;
            atlasMap[atlasPath] = atlas;
        }
        foreach (Sprite s in atlas)
        {
            if (s != null && s.name == spriteName)
                return s;
        }
        return null;
    }
}
