// Stand-in for the engine's standard image-effect scripts (ImageEffectBase and ImageEffects): the
// effect's material is made from its shader, and a distortion sets its values on the material, then
// blits.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material m_Material;

	protected Material material {
		get {
			if (m_Material == null)
				m_Material = new Material(shader);
			return m_Material;
		}
	}
}

public class ImageEffects
{
	public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius) {
		material.SetFloat("_Angle", angle);
		material.SetVector("_Center", center);
		material.SetVector("_Radius", radius);
		Graphics.Blit(source, destination, material);
	}
}
