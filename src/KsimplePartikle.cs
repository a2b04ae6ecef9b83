/*
 * Moves a pooled sprite particle along its forward axis with speed growing by `ForceAcceleration`,
 * fades its alpha by `Aspeed` per second, grows its scale by `AddScale` per second, and
 * deactivates it once alpha drops below 0. `StartPartikle` resets it for reuse and activates it.
 */
using UnityEngine;

public class KsimplePartikle : MonoBehaviour
{

    public float ForcePower;
    public float ForceAcceleration;
    public float RotationPower;

    Vector3 pos;
    public Color C;
    SpriteRenderer sprite;

    float Aspeed;
    Vector3 AddScale;


    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () 
    {
       

        ForcePower += ForceAcceleration * Time.deltaTime;
        // Position is integrated in `pos` and written to the transform each frame, overriding any
        // other movement.
        pos += transform.forward * ForcePower * Time.deltaTime;
        transform.position = pos;

        C.a -= Time.deltaTime * Aspeed;

        if (AddScale.magnitude > 0)
        {
            transform.localScale += AddScale * Time.deltaTime;
        }

        sprite.color = C;

        // Starting at alpha 1 with `Aspeed` 2, the particle disappears after about 0.5 s.
        if (C.a < 0)
        {
            gameObject.SetActive(false);
        }

	}

    public void StartPartikle(Vector3 startpos, float forcePower, float forceAcceleration, float rotationPower, Quaternion StartRotation, float StartA, float ASpeed, Vector3 addScale)
    {
        // The scale is reset because `AddScale` growth from a previous use stays on the transform.
        transform.localScale = Vector3.one;
        AddScale = addScale;
        pos = startpos;
        transform.position = startpos;
        transform.rotation = StartRotation;
        ForcePower = forcePower;
        ForceAcceleration = forceAcceleration;
        RotationPower = rotationPower;
        C = Color.white;
        C.a = StartA;
        Aspeed = ASpeed;

        gameObject.SetActive(true);
    }
}
