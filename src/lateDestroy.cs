/*
 * Short-lived effect. Start scales it to 60–100% of startScale times its scale, and LateUpdate
 * destroys it on its second call.
 */
using UnityEngine;

public class lateDestroy : MonoBehaviour
{
    float startScale = 1f;
    bool skip = true;

    /// <summary>
    /// Must be called before Start runs to take effect.
    /// </summary>
    public void setStartScale(float scale)
    {
        startScale = scale;
    }

    void Start()
    {
        transform.localScale = startScale * transform.localScale * Random.Range(0.6f, 1f);
    }

    void LateUpdate()
    {
        if (skip)
        {
            skip = false;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
