using UnityEngine;

/// <summary>
/// The marble; EffectCallback only reactivates it and sends it a message.
/// </summary>
public class BallControl : MonoBehaviour {
}
