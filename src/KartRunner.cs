using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Throw tuning read by ThrowDynamit: the held power grows by PowerAdder per second, clamped to
/// MinPowerAdder..MaxPowerAdder, and scales ThrowPower.
/// </summary>
[System.Serializable]
public class KartSettings {

	public float ThrowPower = 10;
	public float PowerAdder = 1;
	public float MinPowerAdder = 0.5f;
	public float MaxPowerAdder = 1.5f;
}

/// <summary>
/// Drives the player's kart: runs forward along the track, falls under gravity, follows the slope
/// of the ground and jumps when told.
/// </summary>
public class KartRunner : MonoBehaviour {

	public float Speed = 5;
	public float Gravity = 20;
	public float JumpPower = 9;

	// Length of the ground ray below the kart.
	public float GroundDist = 0.6f;
	public LayerMask GroundLayer;

	// Degrees per second the kart turns back to level while in the air.
	public float RotationBackSpeed = 90;

	public List<KartItems> Karts = new List<KartItems>();
	public KartSettings Settings = new KartSettings();

	public KartItems CurrentKart;
	// The camera follows the kart's height only while the kart is on the ground.
	public KFollow kfollow;
	public bool Dead;
	public bool Grounded;

	Vector3 StartPos;
	float StartSpeed;
	float m_velY;

	float m_bonus;
	float m_bonusTimer;

	void Awake () {
		WorldHelper.player = this;
		StartPos = transform.position;
		StartSpeed = Speed;

		// The kart picked in the shop is the only one shown.
		int picked = PlayerPrefs.GetInt("currentKart", 0);
		for(int i = 0; i < Karts.Count; i++){
			Karts[i].gameObject.SetActive(i == picked);
		}
		CurrentKart = Karts[picked];
	}

	// Update is called once per frame
	void Update () {

		if(Dead || WorldHelper.GamePaused){
			WorldHelper.PlayerPos = transform.position;
			return;
		}

		if(m_bonusTimer > 0){
			m_bonusTimer -= Time.deltaTime;
			if(m_bonusTimer <= 0)
				m_bonus = 0;
		}

		Vector3 pos = transform.position;
		pos += transform.right * ((Speed + m_bonus) * Time.deltaTime);

		if(!Grounded){
			m_velY -= Gravity * Time.deltaTime;
			pos.y += m_velY * Time.deltaTime;
		}

		// Ground is only checked while not moving upward, so a jump is not snapped back to the
		// floor. The ray starts a little above the kart so ground rising at a bend is still found;
		// it reaches GroundDist below the kart.
		if(m_velY <= 0){
			Vector2 origin = pos + Vector3.up * (GroundDist * 0.5f);
			RaycastHit2D hit = Physics2D.Raycast(origin, -Vector2.up, GroundDist * 1.5f, GroundLayer);
			if(hit){
				pos.y = hit.point.y;
				m_velY = 0;
				Grounded = true;
				transform.rotation = Quaternion.LookRotation(Vector3.forward, hit.normal);
			}else{
				Grounded = false;
			}
		}

		if(kfollow != null)
			kfollow.FollowY = Grounded;

		if(!Grounded){
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.identity, RotationBackSpeed * Time.deltaTime);
		}

		transform.position = pos;
		WorldHelper.PlayerPos = pos;
	}

	public void Jump () {
		m_velY = JumpPower;
		Grounded = false;
	}

	public void Kill () {
		Dead = true;
		m_velY = 0;
	}

	public void Restart () {
		Restart(StartPos);
	}

	public void Restart (Vector3 position) {
		transform.position = position;
		transform.rotation = Quaternion.identity;
		Dead = false;
		Grounded = false;
		m_velY = 0;
		Speed = StartSpeed;
		m_bonus = 0;
		m_bonusTimer = 0;
		WorldHelper.PlayerPos = position;
	}

	/// <summary>
	/// Runs value faster for time seconds; a new bonus replaces a running one. Type 0, extra
	/// speed, is the only kind the levels place.
	/// </summary>
	public void AddBonus (int type, float value, float time) {
		if(type != 0)
			return;
		m_bonus = value;
		m_bonusTimer = time;
	}
}
