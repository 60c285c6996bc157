using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The art-book images the editor tools in EnumList.cs collect (the posters of the groups in use and
/// the images of the art books unlocked by pieces), kept as the Resources asset "ImageHelper".
/// </summary>
public class ImageHelper : ScriptableObject
{
    static ImageHelper instance = null;

    [Serializable]
    public class ImageInfo
    {
        public int id;
        public string image;
    }

    public List<ImageInfo> posterInfos = new List<ImageInfo>();
    public List<ImageInfo> catPieceInfos = new List<ImageInfo>();

    public static ImageHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load<ImageHelper>("ImageHelper");
                if (instance == null)
                {
                    instance = CreateInstance<ImageHelper>();
                }
            }
            return instance;
        }
    }

    public void ResetPosterInfo()
    {
        posterInfos.Clear();
    }

    public void AddPosterInfo(int id, string poster)
    {
        ImageInfo info = new ImageInfo();
        info.id = id;
        info.image = poster;
        posterInfos.Add(info);
    }

    public void ResetCatPiece()
    {
        catPieceInfos.Clear();
    }

    public void AddCatPiece(int id, string image)
    {
        ImageInfo info = new ImageInfo();
        info.id = id;
        info.image = image;
        catPieceInfos.Add(info);
    }

    /// <summary>
    /// Null when the art book has no piece image.
    /// </summary>
    public string GetCatPieceImage(int id)
    {
        foreach (var info in catPieceInfos)
        {
            if (info.id == id)
            {
                return info.image;
            }
        }
        return null;
    }

    public void Save()
    {
        string path = Application.dataPath + "/Resources/ImageHelper.json";
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, JsonUtility.ToJson(this, true));
    }
}
