// What the ElviLor photo wall's prefabs hold, as far as its classes read them (the Resources
// placeholders are blank): a photo item (Photo/item/LeftNew1_4 and DownNew1_4) has a renderer, a
// collider the shape of its 4:3 or 3:4 face, and the parts its ItemObject holds (set in Unity's
// inspector), the frame two materials, and the textures to pick from; the grid editors
// (Photo/GridEditor/Find_configA and B) have their places. An item holds nothing else.
using UnityEngine;

public static class PhotoWallScene
{
    public static void Prefabs()
    {
        foreach (string path in new[] { "Photo/item/LeftNew1_4", "Photo/item/DownNew1_4" })
        {
            GameObject prefab = (GameObject)Resources.Load(path);
            prefab.AddComponent<MeshRenderer>();
            prefab.AddComponent<BoxCollider>().size = path.Contains("Left") ? new Vector3(4, 3, 0.1f) : new Vector3(3, 4, 0.1f);
            ItemObject parts = prefab.GetComponent<ItemObject>();
            parts.boderGlow = Part(prefab, "BoderGlow");
            parts.Buff = Part(prefab, "Buff");
            parts.LoadFlash = Part(prefab, "LoadFlash");
            parts.DownLoad = Part(prefab, "DownLoad");
            parts.PhotoFrame = Part(prefab, "PhotoFrame");
            parts.PhotoFrame.GetComponent<Renderer>().sharedMaterials = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
            parts.Image1_4 = Part(prefab, "Image1_4");
            Part(parts.Image1_4, "Sticker1");
            Part(parts.Image1_4, "Sticker2");
            parts.FeametextuteArry = new[] { new Texture2D(4, 4), new Texture2D(4, 4) };
            foreach (GameObject part in new[] { parts.boderGlow, parts.Buff, parts.LoadFlash, parts.DownLoad, parts.PhotoFrame, parts.Image1_4 })
                part.SetActive(false);
            prefab.SetPrefabComplete();
        }
        // 20 places of the first ring on a circle round the viewer, 5 beside a GPS point.
        Vector3[] a = new Vector3[20];
        for (int i = 0; i < a.Length; i++)
            a[i] = new Vector3(12 * Mathf.Sin(i * 0.6f), i % 3, 12 * Mathf.Cos(i * 0.6f));
        Slots("Photo/GridEditor/Find_configA", a);
        Slots("Photo/GridEditor/Find_configB", new[] { new Vector3(0, 0, 0), new Vector3(3, 1, -2), new Vector3(6, 2, -4), new Vector3(9, 3, -6), new Vector3(12, 4, -8) });
    }

    static GameObject Part(GameObject parent, string name)
    {
        GameObject part = parent.transform.Find(name).gameObject;
        part.AddComponent<MeshRenderer>();
        return part;
    }

    public static void Slots(string path, Vector3[] slots)
    {
        GameObject prefab = (GameObject)Resources.Load(path);
        for (int i = 0; i < slots.Length; i++)
            prefab.transform.Find("Slot" + i).localPosition = slots[i];
    }
}
