/*
 * Spins the skybox while toggled on.
 */
using UnityEngine;

public class SkyboxRotator : MonoBehaviour
{
	public float RotationPerSecond = 1.0f;

	private bool _rotate;

    protected void Update()
	{
		// The angle comes from Time.time, so turning rotation back on jumps ahead.
		if (_rotate)
			RenderSettings.skybox.SetFloat("_Rotation", Time.time * RotationPerSecond);
	}

	public void ToggleSkyboxRotation()
	{
		_rotate = !_rotate;
	}
}
