using UnityEngine;

public class Rotation : MonoBehaviour
{
	public float speed = 5.0f;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Degrees per frame around local Z, so spin speed follows frame rate.
		transform.Rotate(0f, 0f, speed);
	}
}
