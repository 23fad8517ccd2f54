// Stand-in for the ProCamera2D camera plug-in: keeps the targets it is given to follow (nothing is rendered).
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        public List<Transform> CameraTargets = new List<Transform>();

        public void AddCameraTarget(Transform targetTransform, float targetInfluenceH = 1f, float targetInfluenceV = 1f)
        {
            CameraTargets.Add(targetTransform);
        }
    }
}
