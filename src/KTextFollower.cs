/*
 * Keeps this text mesh a copy of a parent text mesh, re-copying text, font, scale, anchor and
 * sorting at random intervals of 0.01–0.03 s and whenever the object is enabled again. With
 * `UseExistentPartent`, the source is taken from the transform's parent; otherwise the assigned
 * `partentText` is used.
 */
using UnityEngine;

public class KTextFollower : MonoBehaviour
{


    public tk2dTextMesh partentText;
    tk2dTextMesh current;
    public bool UseExistentPartent = true;
    KTimer timer;
    // Use this for initialization
    void Start()
    {
        if (UseExistentPartent)
        {
            partentText = transform.parent.gameObject.GetComponent<tk2dTextMesh>();
        }
        current = GetComponent<tk2dTextMesh>();
        timer = new KTimer();
    }

    void LateUpdate()
    {
        // Each time `timer.Check()` succeeds, the timer is restarted with a fresh random length
        // and a copy is made.
        if (timer.Check())
        {
            timer.Start(Random.Range(0.01f, 0.03f));
            Check();
        }
    }

    void OnEnable()
    {
        // The first OnEnable comes before Start has found the texts.
        if (current)
            Check();
    }
    void Check()
    {
        current.text = partentText.text;
        current.font = partentText.font;
        current.scale = partentText.scale;
        current.anchor = partentText.anchor;
        current.renderer.sortingLayerID = partentText.renderer.sortingLayerID;
        current.renderer.sortingOrder = partentText.renderer.sortingOrder;
        // tk2d rebuilds the mesh only on Commit, so the copied values take effect here.
        current.Commit();

    }
}
