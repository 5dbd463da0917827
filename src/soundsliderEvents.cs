//
// This script is just an example of how one might respond to the
// events provided by dfSlider.  Feel free to customize it as
// required by your game.
//
using UnityEngine;

public class soundsliderEvents : MonoBehaviour
{
	public soundsliderEvents()
	{
	}

	public void OnValueChanged( dfControl control, float value )
	{
		// Sets the first AudioSource found, from the slider's Value rather than the argument.
		FindObjectOfType<AudioSource>().volume=control.GetComponent<dfSlider>().Value;
	}
}
