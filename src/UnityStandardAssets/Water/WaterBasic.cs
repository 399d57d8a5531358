/*
 * Scrolls water waves by writing a time-based offset into the object's shared material every
 * frame, in the editor as well as in play mode.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        void Update()
        {
            Renderer rend = GetComponent<Renderer>();
            // Leaves quietly if the object has no renderer or the renderer has no material.
            if (!rend)
                return;

            // sharedMaterial is changed, so every object using this material moves with it.
            Material mat = rend.sharedMaterial;
            if (!mat)
                return;

            Vector4 waveSpeed = mat.GetVector("WaveSpeed");
            float waveScale = mat.GetFloat("_WaveScale");
            float t = Time.time / 5;

            // With WaveSpeed.x 0.3 and _WaveScale 0.5, after 20 seconds t is 4 and offset.x is
            // 0.6; after 50 seconds it is 1.5, which Repeat wraps to 0.5.
            Vector4 offset = waveSpeed * (t * waveScale);
            Vector4 offsetClamped = new Vector4(Mathf.Repeat(offset.x, 1.0f), Mathf.Repeat(offset.y, 1.0f), Mathf.Repeat(offset.z, 1.0f), Mathf.Repeat(offset.w, 1.0f));

            mat.SetVector("_WaveOffset", offsetClamped);
        }
    }
}
