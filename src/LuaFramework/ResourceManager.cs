/*
 * Resolves every load through LoadAsset. It makes the path start with Assets/, returns an object
 * registered under that path if there is one, and otherwise builds one from the file under
 * dataPath. The instance methods only assemble paths for it; for example,
 * GetParticleSystem("Cat/CatPoint") asks for Assets/Content/Prefabs/AB_Prefab/Cat/CatPoint.prefab.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace LuaFramework
{
    /// <summary>
    /// Loads assets by their path under Assets/: objects the host made and registered under that
    /// path (prefabs, particles, clips), else the file itself (text as TextAsset, pictures as Texture2D).
    /// </summary>
    public class ResourceManager : Manager
    {
        const string PrefabRoot = "Assets/Content/Prefabs/AB_Prefab";

        public static UnityEngine.Object LoadAsset(string assetPath)
        {
            if (!assetPath.StartsWith("Assets/"))
            {
                // "Sound/SoundEffect/cat1" becomes "Assets/Sound/SoundEffect/cat1", which matches
                // how clips are registered.
                assetPath = "Assets/" + assetPath;
            }
            UnityEngine.Object o = Resources.Load(assetPath);
            // Substring(7) drops the seven characters of "Assets/", since dataPath already ends in
            // the Assets folder.
            string file = Path.Combine(Application.dataPath, assetPath.Substring(7));
            // A registered object always wins. With none registered and no file, null is returned.
            if (o != null || !File.Exists(file))
            {
                return o;
            }
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".png" || ext == ".jpg")
            {
                // a PNG holds its size in the IHDR chunk, big-endian, at bytes 16..23
                byte[] b = File.ReadAllBytes(file);
                bool png = ext == ".png" && b.Length >= 24;
                // Each dimension is four big-endian bytes, so 00 00 01 00 reads as 256.
                o = new Texture2D(png ? b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19] : 0, png ? b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23] : 0);
            }
            else
            {
                // Every extension other than .png and .jpg is read as text.
                o = new TextAsset(File.ReadAllText(file));
            }
            // The asset is named after the file, without its extension.
            o.name = Path.GetFileNameWithoutExtension(file);
            return o;
        }

        public static UnityEngine.Object StaticLoadObject(string folder, string name, string ext)
        {
            return LoadAsset(folder + "/" + name + "." + ext);
        }

        public UnityEngine.Object LoadRawAsset(string path, string ext)
        {
            // ext is appended as it is, so it must carry its dot, as in ".txt".
            return LoadAsset(path + ext);
        }

        public UnityEngine.Object LoadAssetByAssetName(string name, string ext, string rootDir, string variant = "")
        {
            // ("a", ".prefab", "X") gives the path "X/a.prefab".
            return LoadAsset(rootDir + "/" + name + ext);
        }

        public Texture2D GetTexture2D(string path)
        {
            return LoadAsset(path) as Texture2D;
        }

        public GameObject GetParticleSystem(string path)
        {
            return LoadAssetByAssetName(path, ".prefab", PrefabRoot) as GameObject;
        }

        public void SetImageSprite(Image image, string path)
        {
            Texture2D tex = GetTexture2D(path);
            if (tex != null)
            {
                // Uses the whole texture with a centred pivot. With no texture, the image keeps
                // its current sprite.
                image.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }
    }
}
