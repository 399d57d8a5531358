using System; using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        void Update()
        {
            Renderer tempRend = GetComponent<Renderer>();
            if (!tempRend)
                return;

            Material tempMaterial = tempRend.sharedMaterial;
            if (!tempMaterial)
                return;

            Vector4 tempVector4 = tempMaterial.GetVector("WaveSpeed");
            float tempFloat = tempMaterial.GetFloat("_WaveScale");
            float tempFloat2 = Time.time / 5;

            Vector4 tempVector41 = tempVector4 * (tempFloat2 * tempFloat);
            Vector4 tempVector42 = new Vector4(Mathf.Repeat(tempVector41.x, 1.0f), Mathf.Repeat(tempVector41.y, 1.0f), Mathf.Repeat(tempVector41.z, 1.0f), Mathf.Repeat(tempVector41.w, 1.0f));

            tempMaterial.SetVector("_WaveOffset", tempVector42);
        }
    }
}
