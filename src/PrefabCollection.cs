/*
 * Loads every prefab the game spawns from the Resources folder when constructed and exposes each
 * as a public field. Scene objects are held as a Transform and the UI system root as a
 * RectTransform. Both loaders cast the asset to GameObject and log the path when nothing is found.
 */
using UnityEngine;

public class PrefabCollection
{

    /// <summary>
    /// Wall prefabs
    /// </summary>
    public Transform Wall00Prefab;
    public Transform Wall01Prefab;
    public Transform Wall02Prefab;
    public Transform Wall03Prefab;
    public Transform Wall04Prefab;
    public Transform Wall05Prefab;

    public Transform GeometricPointPrefab;
    public Transform ObjectSpawnerPrefab;
    public Transform FollowGeometricSystemPrefab;
    public Transform PointPrefab;
    public Transform DiamondPrefab;

    public Transform PlayerPrefab;
    public Transform BuildPointerPrefab;
    public Transform KickPointerPrefab;

    public Transform PlaygroundPrefab;
    public Transform HeightMarkPrefab;
    public RectTransform UISystemPrefab;


    /// <summary>
    /// Loading is eager, so every path is read as soon as the collection is created.
    /// </summary>
    public PrefabCollection()
    {
        LoadAllPrefabs();
    }

    public void LoadAllPrefabs()
    {
        PlaygroundPrefab = LoadPrefab("PlaygroundInstance");
        // Paths are relative to a Resources folder, so "Objects/Wall0-3" loads the asset Wall0-3
        // inside its Objects subfolder.
        Wall00Prefab = LoadPrefab("Objects/Wall0-0");
        Wall01Prefab = LoadPrefab("Objects/Wall0-1");
        Wall02Prefab = LoadPrefab("Objects/Wall0-2");
        Wall03Prefab = LoadPrefab("Objects/Wall0-3");
        Wall04Prefab = LoadPrefab("Objects/Wall0-4");
        Wall05Prefab = LoadPrefab("Objects/Wall0-5");
        HeightMarkPrefab = LoadPrefab("Objects/HeightMark");
        GeometricPointPrefab = LoadPrefab("Objects/GeometricPoint");
        FollowGeometricSystemPrefab = LoadPrefab("Objects/FollowGeometricSystem");
        ObjectSpawnerPrefab = LoadPrefab("Objects/ObjectSpawner");
        PointPrefab = LoadPrefab("Objects/Point");
        PlayerPrefab = LoadPrefab("Objects/Player2");
        BuildPointerPrefab = LoadPrefab("Objects/BuildPoint");
        KickPointerPrefab = LoadPrefab("Objects/KickPointer");
        DiamondPrefab = LoadPrefab("Objects/Diamond");
        UISystemPrefab = LoadUIPrefab("UISystem");
    }

    Transform LoadPrefab(string _prefabNameInResourcesFolder)
    {
        GameObject _prefab;
        // The as cast yields null both for a missing path and for an asset that is not a
        // GameObject.
        _prefab = Resources.Load(_prefabNameInResourcesFolder) as GameObject;

        if (_prefab == null)
        {
            Debug.Log(_prefabNameInResourcesFolder + " not Loaded");
        }

        return _prefab.transform;

    }
    RectTransform LoadUIPrefab(string _prefabNameInResourcesFolder)
    {
        GameObject _prefab;
        _prefab = Resources.Load(_prefabNameInResourcesFolder) as GameObject;
        // The RectTransform is read from the prefab root; GetComponent returns null if the root
        // has none.
        RectTransform _RectPrefab = _prefab.GetComponent<RectTransform>();
        if (_prefab == null)
        {
            Debug.Log(_prefabNameInResourcesFolder + " not Loaded");
        }
        return _RectPrefab;
    }
}
