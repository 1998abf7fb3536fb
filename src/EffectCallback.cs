/*
 * Destroys this particle effect once it and its child systems have died, then reactivates the ball
 * set through SetCallback and sends it the stored message.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class EffectCallback : MonoBehaviour {

	BallControl _callbackObject;
	string _callbackSendMessageName;

	void Update () {
		if (!particleSystem.IsAlive(true)) {
			// Destroy takes effect at the end of the frame, so the callback below still runs.
			Destroy(gameObject);

			if (_callbackObject != null) {
				_callbackObject.gameObject.SetActive(true);
				_callbackObject.SendMessage(_callbackSendMessageName);
			}
		}
	}

	public void SetCallback(BallControl callbackObject, string sendMessageName) {
		_callbackObject = callbackObject;
		_callbackSendMessageName = sendMessageName;
	}

}
