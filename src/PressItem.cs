/*
 * When its own KButton is pressed, throws dynamite at this object through ThrowTarget and locks
 * the kart jump through KartJump.
 */
using UnityEngine;

public class PressItem : MonoBehaviour
{
	private KButton button;

	private void Start()
	{
		button = GetComponent<KButton>();
	}

	private void Update()
	{
		if (button.State == StateButton.Pressed)
		{
			ThrowTarget.instance.Throw(gameObject);
			KartJump.instace.Lock();
		}
	}
}
