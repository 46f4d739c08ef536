using UnityEngine;

/// <summary>
/// Cuts a camera's viewport at the sides on screens wider than the layouts are made for, so the
/// picture keeps that aspect with bars left and right.
/// </summary>
public class Scissor : MonoBehaviour
{
	// Widest aspect the screens are laid out for.
	const float MaxAspect = 16.0f / 9.0f;

	void Start()
	{
		Apply(GetComponent<Camera>());
	}

	/// <summary>
	/// Applies the side cut once to every camera that carries a Scissor, for the current screen size.
	/// </summary>
	public static void OnecScissorSide()
	{
		foreach (Scissor scissor in FindObjectsOfType<Scissor>())
		{
			Apply(scissor.GetComponent<Camera>());
		}
	}

	static void Apply(Camera cam)
	{
		if (cam == null)
			return;

		float aspect = (float)Screen.width / (float)Screen.height;
		float width = aspect > MaxAspect ? MaxAspect / aspect : 1.0f;
		cam.rect = new Rect((1.0f - width) * 0.5f, 0.0f, width, 1.0f);
	}
}
