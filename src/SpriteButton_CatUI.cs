using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A spirit floating in the cat home. A click collects it through the SpawnSprite_CatUI above it,
/// unless clicking is switched off (the cat tutorial does so while the food shop is open).
/// </summary>
public class SpriteButton_CatUI : MonoBehaviour
{
    private bool bCanClick = true;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClickSprite);
    }

    public void SetCanClickSprite(bool bCanClickSprite)
    {
        bCanClick = bCanClickSprite;
    }

    void OnClickSprite()
    {
        if (bCanClick)
        {
            GetComponentInParent<SpawnSprite_CatUI>().OnClickSprite(gameObject);
        }
    }
}
