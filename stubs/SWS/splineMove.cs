// Stand-in for the third-party waypoint component: enabling it starts an object along its path in the
// real game; here it only holds that it is enabled.
namespace SWS
{
    public class splineMove : UnityEngine.MonoBehaviour { }
}
