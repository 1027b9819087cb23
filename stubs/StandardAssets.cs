// Stand-in for Unity's Standard Assets character scripts: only the members the scripts call. The
// player does not walk here; the example moves it.
using UnityEngine;

public class FPSInputController : MonoBehaviour { }

public class CharacterMotor : MonoBehaviour
{
	public float maxForwardSpeed = 10;
	public float maxSidewaysSpeed = 10;
}
