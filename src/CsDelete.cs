/*
 * Destroys whatever enters this trigger, except objects tagged PAUSE.
 */
using UnityEngine;

public class CsDelete : MonoBehaviour {

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "PAUSE")
        {
            return;
        }

        Destroy(coll.gameObject);
    }
}
