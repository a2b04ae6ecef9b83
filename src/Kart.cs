/*
 * Moves a kart over surfaces each frame. A ray cast up to H along -forward finds ground. While the
 * ray hits, the kart is eased along the hit normal and turned to face it. With no hit, it falls
 * with a Grav that grows each frame and turns back upright. Every frame it drives along -right,
 * moves PlayerImg to match, and toggles kfollow.FollowY by whether it is grounded. R resets it to
 * its start position.
 */
using UnityEngine;

public class Kart : MonoBehaviour {

	Ray ray;

	public float Speed;

	public float dist = 1;
	public float H;

	public float Grav;
	public float GravSpeed;
	Vector3 prev;

	public float RotationSpeed = 180;

	public float RotateJump = 45;
	public float JumpGrav = 1;
	public float RotationBackSpeed = 25;

	bool Free;
	Vector3 StartPos;
	// Use this for initialization
	void Start () {
		StartPos = transform.position;
	}
	
	bool m_grounded;

	Vector3 m_pos;
	// Update is called once per frame
	void Update () {

		m_pos = transform.position;
		if(Input.GetKeyDown(KeyCode.R)){
			m_pos = StartPos;
			Grav = 0;
		}

		ray.direction = -transform.forward;
		ray.origin = m_pos;


		if(Grav >= 0){
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, H)){

				if(Free){
					Grav = 0;
					Free = false;
					transform.rotation = Quaternion.LookRotation(hit.normal, Vector3.forward);
				}

				m_grounded = true;
				// Closes 30% of the height gap per frame. For example, H 1 and a hit at 0.4 move
				// the kart 0.18 along the normal.
				m_pos += ((H - hit.distance) * hit.normal) * 0.3f;
				transform.rotation = Quaternion.LookRotation(hit.normal, Vector3.forward);
				kfollow.FollowY = true;


			}else{
				Free = true;
				kfollow.FollowY = false;
			}
		}

		if(Free){

			// Grav grows over time, so the cart descends faster each frame.
			m_pos -=  Vector3.up * Grav;
			Grav += Time.deltaTime * (GravSpeed * Speed);

			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Vector3.up , Vector3.forward) , Time.deltaTime * RotationSpeed * RotationBackSpeed);
			kfollow.FollowY = false;
			
		}

		m_pos += -transform.right * Speed * Time.deltaTime;
		
		PlayerImg.transform.rotation = Quaternion.RotateTowards(PlayerImg.transform.rotation , transform.rotation , Time.deltaTime * ImgSpeed * Speed);
		PlayerImg.transform.position = m_pos;

		transform.position = m_pos;

	}

	public GameObject PlayerImg;
	public float ImgSpeed;

	public KFollow kfollow;
}
