using System.Collections.Generic;
using RenteVik;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns the spirits of the cat home under this object. Each one clicked adds a spirit to the
/// player, whose count "Elf" shows. Until the feed tutorial is finished it starts the cat tutorial
/// at the first spirit. The game server is told of each spawn and each click.
/// </summary>
public class SpawnSprite_CatUI : MonoBehaviour
{
    public GameObject SpritePrefab;
    public int SpriteCount = 3;
    public CatTutorial catTutorial;

    private List<GameObject> spriteList = new List<GameObject>();
    private uint spawnTime;

    void Start()
    {
        for (int i = 0; i < SpriteCount; i++)
        {
            spriteList.Add(Instantiate(SpritePrefab, transform));
        }
        spawnTime = (uint)GameUtil.GetUtcTime();
        ClientApp.Instance.SpawnSpirit(spriteList.Count);
        if (catTutorial != null && spriteList.Count > 0 && !PlayerData.GetInstance().HasFinishFeedCatTutorial())
        {
            catTutorial.gameObject.SetActive(true);
            catTutorial.SetSpriteList(spriteList);
            catTutorial.OnSpawnSprite(spriteList[0]);
        }
    }

    public void OnClickSprite(GameObject sprite)
    {
        sprite.SetActive(false);
        PlayerData.GetInstance().AddSpiritCount(1);
        UpdateSpriteUICount(GameObject.Find("Elf"), PlayerData.GetInstance().GetSpiritCount());
        uint shown = 0;
        foreach (GameObject item in spriteList)
        {
            if (item.activeSelf)
            {
                shown++;
            }
        }
        ClientApp.Instance.ClickSpirit(1, shown, spawnTime);
        if (catTutorial != null)
        {
            catTutorial.OnClickSprite();
        }
    }

    public static void UpdateSpriteUICount(GameObject elf, int count)
    {
        elf.GetComponentInChildren<Text>().text = count.ToString();
    }
}
