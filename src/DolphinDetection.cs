/*
 * When something under a root tagged "Shark" enters the trigger, the dolphin's animator gets
 * "IsSwim" set, and its splineMove is enabled if this object's root is tagged "Dolphin". In the
 * "Survival" level a coroutine also raises the health slider and hides the first two children of
 * the dolphin's root.
 */
using UnityEngine;
using System.Collections;

public class DolphinDetection : MonoBehaviour {

    public GameObject Dolphin;

    
    public UnityEngine.UI.Slider healthbar;
    Animator anim;
    SWS.splineMove script;

    // Use this for initialization
    void Start () {

        // Both components are cached once from Dolphin, and OnTriggerEnter and Incresehealth use
        // them without fetching again, so Dolphin must carry an Animator and a splineMove.
        anim = Dolphin.GetComponent<Animator>();
        script = Dolphin.GetComponent<SWS.splineMove>();
        healthbar.GetComponent<UnityEngine.UI.Slider>();
    }
	
	// Update is called once per frame
	void Update () {
    }


    void OnTriggerEnter(Collider other)
    {

        // Root is used, so a collider on any child of a shark-tagged root counts as a hit.
        if (other.transform.root.tag == "Shark")
        {


            if (transform.root.tag == "Dolphin")
            {
                anim.SetBool("IsSwim", true);
                script.enabled = true;


            }
            // respawn it.
            if(Application.loadedLevelName == "Survival")
            {
                StartCoroutine(Incresehealth());
            }

            

        }
    }

   // orginal dolphin respawned
    IEnumerator Incresehealth()
    {

        // Example: 95 becomes 105 and is clamped to 100; a value of 99 or more, or of 0 or less,
        // is left unchanged.
        if (healthbar.value < 99 && healthbar.value > 0)
        {
            healthbar.value = healthbar.value + 10;


            if (healthbar.value >= 100)
            {
                healthbar.value = 100;

            }


        }

        Debug.Log("This transform before spawn... " + Dolphin.transform.root.GetChild(0));
        Debug.Log("This transform before spawn... " + Dolphin.transform.root.GetChild(1));
        Dolphin.SetActive(true);
        // Children 0 and 1 of the dolphin's root are hidden here; FishRespawner shows the same two
        // children again.
        Dolphin.transform.root.GetChild(0).gameObject.SetActive(false);
        Dolphin.transform.root.GetChild(1).gameObject.SetActive(false);
        Dolphin.SetActive(true);

        // The wait comes after every change, so nothing in this coroutine is held back by it.
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);
     


    }



    // hurt dolphin respawned
    IEnumerator FishRespawner(float delay)
    {
        Dolphin.transform.root.GetChild(0).gameObject.SetActive(true);
        Dolphin.transform.root.GetChild(1).gameObject.SetActive(true);
        // The two waits add up to 1 + delay seconds after the children are shown.
        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(delay);
    }
}
