/*
 * Spawns a bullet rigidbody at a muzzle point, pushes it forward with an impulse and plays a
 * sound. Shots come from the F key or mouse in Update, or from an outside button call, and
 * Keyboard_Shoot_On picks which path may fire. Both paths share a 0.3-second cooldown and raise
 * the static Shoot_On flag briefly.
 */
using UnityEngine;
using FpsPlayer;
namespace FpsPlayer
{
public class BulletShoot : MonoBehaviour
{
	public Rigidbody Bullet;
	public GameObject Bullet_Place;
	public float bullet_speed;
	/// <summary>
	/// Earliest time the next shot may fire.
	/// </summary>
	float new_Time;
	AudioSource audio_Source;
	public AudioClip[] Audio_Clip_For_Bullet;
	public static bool Shoot_On;
	public bool Keyboard_Shoot_On;

	// Use this for initialization
	void Start ()
	{
		audio_Source = gameObject.AddComponent<AudioSource> ();
		audio_Source.volume = 0.4f;
		Shoot_On = false;
	}
	// Update is called once per frame
	void Update ()
	{
		// Holding F repeats every 0.3 s, while the mouse fires only on the frame it is pressed.
		if (Input.GetKey (KeyCode.F) || Input.GetMouseButtonDown (0)) {
			if (new_Time < Time.time && Keyboard_Shoot_On == true) {
				new_Time = Time.time + 0.3f;
				Shoot_On = true;
				Rigidbody ret = Instantiate (Bullet, Bullet_Place.transform.position, Quaternion.identity);
				// The bullet spawns with identity rotation, so this relative force points along
				// the shooter's forward.
				ret.AddRelativeForce (transform.forward * bullet_speed, ForceMode.Impulse);
				audio_Source.clip = Audio_Clip_For_Bullet [0];
				audio_Source.Play ();
				// Shoot_On is cleared 0.1 s after each shot.
				Invoke ("invoke_Shoot_Off", 0.1f);
				PlayerControllerMovement.state_Of_Player_Walking = false;
			}
		}
	}

	/// <summary>
	/// Fires only when keyboard shooting is off.
	/// </summary>
	public void Bullet_Shoot_Button_Down(){
		if (new_Time < Time.time && Keyboard_Shoot_On == false) {
			new_Time = Time.time + 0.3f;
			Shoot_On = true;
			Rigidbody ret = Instantiate (Bullet, Bullet_Place.transform.position, Quaternion.identity);
			ret.AddRelativeForce (transform.forward * bullet_speed, ForceMode.Impulse);
			audio_Source.clip = Audio_Clip_For_Bullet [0];
			audio_Source.Play ();
			Invoke ("invoke_Shoot_Off", 0.1f);
			PlayerControllerMovement.state_Of_Player_Walking = false;
		}
	}

	private void invoke_Shoot_Off(){
		Shoot_On = false;
	}

}
}
