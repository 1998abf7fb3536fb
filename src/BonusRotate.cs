/*
 * Spins the object about its local Y axis at 100 degrees per second while its renderer is visible.
 */
using UnityEngine;

public class BonusRotate : MonoBehaviour {

	Transform _transform;

	void Start () {
		_transform = transform;
	}

	void LateUpdate () {
		if (_transform != null && _transform.renderer.isVisible) {
			_transform.Rotate(0, 100 * Time.deltaTime, 0);
		}
	}

}
