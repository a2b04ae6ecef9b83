/*
 * Keeps a fixed pool of `PartikleCount` particles and emits one at random intervals within
 * `m_timeBetween`. Awake instantiates every particle from a random prefab in `partikel`, parents
 * it under `Parent` and deactivates it. `Spawn` restarts pool slots in round-robin order at `pos`,
 * with speeds drawn from the `ForcePower` and `ForceAcceleration` ranges.
 */
using System.Collections.Generic;
using UnityEngine;

public class KsimplePartikleHandler : MonoBehaviour
{
    

    public int PartikleCount = 30;

    public KsimplePartikle[] partikels;
    public List<GameObject> partikel;

    public Transform Parent;

    int i;


    public Transform pos;

    public Vector3 m_SpawnRange;
    public Vector2 ForcePower;
    public Vector2 ForceAcceleration;

    public Vector3 RotationDir;

    public float RotationPower;

    public Vector2 m_timeBetween = new Vector2(0.2f,0.5f);

    public float StartA = 1;

    public float ASpeed;

    public Transform FollowRotation;

    Quaternion tempRotation;

    float m_betweenCounter;

    int m_counter;

    public Vector3 addScale;
    void Awake()
    {
        if (!Parent)
        {
            Parent = transform;
        }
        if (!pos)
        {
            pos = transform;
        }
        partikels = new KsimplePartikle[PartikleCount];
        
        for (i = 0; i < PartikleCount; i++)
        {
            // The integer overload of Random.Range excludes its maximum, so the index is always
            // valid; `partikel` needs at least one prefab.
            partikels[i] = (Instantiate(partikel[Random.Range(0, partikel.Count)].gameObject) as GameObject).GetComponent<KsimplePartikle>();
            partikels[i].transform.parent = Parent;
            
            partikels[i].gameObject.SetActive(false);
        }
    }

    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        m_betweenCounter -= Time.deltaTime;

        // The counter starts at 0, so the first particle appears on the first frame.
        if (m_betweenCounter <= 0)
        {
            m_betweenCounter = Random.Range(m_timeBetween.x, m_timeBetween.y);
            Spawn();
        }
	}


    public void Spawn()
    {
        // The emission direction follows `FollowRotation` when it is set; otherwise it faces
        // `RotationDir`.
        if (FollowRotation)
        {
            tempRotation = FollowRotation.rotation;
        }
        else
        {
            tempRotation = Quaternion.LookRotation(RotationDir);
        }
        // Slots are reused in order, so once the pool wraps, a particle still in flight is
        // restarted.
        partikels[m_counter].StartPartikle(pos.position, Random.Range(ForcePower.x, ForcePower.y), Random.Range(ForceAcceleration.x, ForceAcceleration.y), RotationPower, tempRotation,StartA, ASpeed, addScale);
        m_counter++;

        if (m_counter >= PartikleCount)
        {
            m_counter = 0;
        }
    }
}
