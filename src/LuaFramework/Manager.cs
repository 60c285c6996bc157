using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Base of the framework's managers, which AppFacade keeps by name.
    /// </summary>
    public class Manager : MonoBehaviour
    {
    }
}
