// Stand-in for the Unity engine: the device's network reachability, which the host may set.
namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable = 0, ReachableViaLocalAreaNetwork = 2
    }

    public static partial class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
