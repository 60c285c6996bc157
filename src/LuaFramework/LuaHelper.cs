/*
 * Reaches the framework's managers through AppFacade by manager name and starts Lua on demand.
 * ConditionalStarupLuaManager relies on GameManager's queue: callbacks registered before the check
 * fire when it completes, and later ones run at once.
 */
using System;

namespace LuaFramework
{
    public static class LuaHelper
    {
        public enum ExtractABResourceLevel
        {
            Minimum,
            Full,
        }

        public static ResourceManager GetResManager()
        {
            return AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
        }

        public static SoundManager GetSoundManager()
        {
            return AppFacade.Instance.AddManager<SoundManager>("SoundManager");
        }

        public static GameManager GetGameManager()
        {
            return AppFacade.Instance.AddManager<GameManager>("GameManager");
        }

        /// <summary>
        /// Starts Lua through the resource check unless it already ran; onDone runs once Lua is up.
        /// </summary>
        public static void ConditionalStarupLuaManager(Action onDone, ExtractABResourceLevel level)
        {
            GameManager gameManager = GetGameManager();
            // started is read before registering, because registering alone never runs the check.
            bool started = gameManager.HasInitialized();
            gameManager.RegisterLuaframeworkResourceCheckCompleteDelegate(onDone);
            if (!started)
            {
                // Runs only on the first call. It completes synchronously, firing the onDone
                // queued just above.
                gameManager.CheckResources(level);
            }
        }
    }
}
