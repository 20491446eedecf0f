// Stand-in for the BG Curve spline asset's cursor: here the distance along the spline is a plain
// value that moves nothing.
using UnityEngine;

namespace BansheeGz.BGSpline.Components
{
    public class BGCcCursor : MonoBehaviour
    {
        public float DistanceRatio;
    }
}
