using UnityEngine;

/// <summary>
/// Base of the framework's managers, which AppFacade keeps by name. Global, as
/// LuaFramework_GameManagerWrap names it unqualified.
/// </summary>
public class Manager : MonoBehaviour
{
}
