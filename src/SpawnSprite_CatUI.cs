using UnityEngine;

/// <summary>
/// The cat home's spirit spawner (PlayerDataComponent only looks it up).
/// </summary>
public class SpawnSprite_CatUI : MonoBehaviour
{
}
