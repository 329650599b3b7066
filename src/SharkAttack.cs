/*
 * Handles the killer whale's trigger contacts. Based on the tag of what it touches, one matching
 * object (Shark2, Shark3, Shark4, AttackShark or Diver_whale) is placed at Shark's position and
 * rotation; "killer_whale:group" and the touched object are hidden, and boats and hunters also
 * show a wreck. A coroutine per case hides that object again after 1.5 or 3 seconds and shows
 * SharkBackgrd. In most cases it also adds one to NoOfKilled.NoOf_Killed at the index stored in
 * PlayerPrefs under "object_no", guarded by the shared Addonce flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SharkAttack : MonoBehaviour {
    public GameObject Shark;
    public GameObject Joystick;
    public GameObject Shark2;
    public GameObject Shark3;
    public GameObject Shark4;
    public GameObject AttackShark;
    PlayerJoyStickMouse joystick_Script;
    public GameObject boat2;
    public GameObject boat3;
    Vector3 explosionPos;
    public float radius = 15.0f;
    public float power = 10000f;
    public GameObject SharkBackgrd;
	/// <summary>
	/// Found in Awake from an object named "Target_count_script"; that object must be active when
	/// this script awakes.
	/// </summary>
	NoOfKilled killed;

	 Rigidbody rb;
    public GameObject waterfall;
    public GameObject Diver_whale;
    // Use this for initialization
    void Awake ()
    {
		// The whale's "Swim" clip is slowed to 0.35 of normal speed for as long as this component
		// lives.
		Shark.GetComponent<Animation>()["Swim"].speed = 0.35f;
		killed = GameObject.Find("Target_count_script").GetComponent<NoOfKilled>();
      
    }

    void Start () {
		joystick_Script = Joystick.GetComponent<PlayerJoyStickMouse>();
        rb = boat2.GetComponent<Rigidbody>();
        // Create the explosion at this game object's position.
        explosionPos = transform.position;
    }
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Each counting coroutine sets this true after adding a kill and back to false before it ends,
    /// with no wait in between.
    /// </summary>
    bool Addonce = false;
    void OnTriggerEnter(Collider other)
    {
      
        // The tag is read from the collider's own object, not from its root.
        if (other.transform.gameObject.tag == "Boat")
        {
            // Copying Shark's position and angles makes the replacement appear exactly where the
            // whale was.
            Shark2.transform.position = new Vector3(Shark.transform.position.x, Shark.transform.position.y, Shark.transform.position.z);
            Shark2.transform.eulerAngles = new Vector3(Shark.transform.eulerAngles.x, Shark.transform.eulerAngles.y, Shark.transform.eulerAngles.z);
            // GameObject.Find does not return inactive objects, so "killer_whale:group" must be
            // active when any contact arrives.
            GameObject.Find("killer_whale:group").SetActive(false);
            GameObject.Find("Scream").GetComponent<AudioSource>().Play();
            Shark2.SetActive(true);
            // In the boat case Enable_boat2 hides the wreck after 1.8 seconds and Enable_Shark2
            // hides Shark2 after 3, but no kill is counted.
            other.transform.gameObject.SetActive(false);

            GameObject.Find("boatcracking").GetComponent<AudioSource>().Play();
            boat2.SetActive(true);

            StartCoroutine(Enable_Shark2());
            StartCoroutine(Enable_boat2());
        }
        else if(other.transform.gameObject.tag == "TubePerson" || other.transform.gameObject.tag == "TubePerson2"|| other.transform.gameObject.tag == "TubePerson3")
        {
            print("colliding wiht Tube...");
            Shark3.transform.position = new Vector3(Shark.transform.position.x, Shark.transform.position.y, Shark.transform.position.z);
            Shark3.transform.eulerAngles = new Vector3(Shark.transform.eulerAngles.x, Shark.transform.eulerAngles.y, Shark.transform.eulerAngles.z);
            GameObject.Find("killer_whale:group").SetActive(false);
            GameObject.Find("Scream").GetComponent<AudioSource>().Play();
            Shark3.SetActive(true);
            other.transform.gameObject.SetActive(false);
            StartCoroutine(Enable_Shark3());
        }
        else if(other.transform.gameObject.tag == "Jetski" || other.transform.gameObject.tag == "Jetski1")
        {
            print("colliding wiht Jetski...");
            Shark3.transform.position = new Vector3(Shark.transform.position.x, Shark.transform.position.y, Shark.transform.position.z);
            Shark3.transform.eulerAngles = new Vector3(Shark.transform.eulerAngles.x, Shark.transform.eulerAngles.y, Shark.transform.eulerAngles.z);
            GameObject.Find("killer_whale:group").SetActive(false);
            GameObject.Find("Scream").GetComponent<AudioSource>().Play();
            Shark3.SetActive(true);
            other.transform.gameObject.SetActive(false);
            StartCoroutine(Enable_Shark3());
        }
        else if(other.transform.gameObject.tag == "hunter1" || other.transform.gameObject.tag == "hunter2"|| other.transform.gameObject.tag == "hunter3")
        {
            print("colliding wiht hunter...");
            Shark4.transform.position = new Vector3(Shark.transform.position.x, Shark.transform.position.y, Shark.transform.position.z);
            Shark4.transform.eulerAngles = new Vector3(Shark.transform.eulerAngles.x, Shark.transform.eulerAngles.y, Shark.transform.eulerAngles.z);
            waterfall.SetActive(false);
            GameObject.Find("killer_whale:group").SetActive(false);
            GameObject.Find("Scream").GetComponent<AudioSource>().Play();
            Shark4.SetActive(true);

            GameObject.Find("boatcracking").GetComponent<AudioSource>().Play();
            // hunter1 shows boat2, hunter2 shows boat3, and hunter3 shows no wreck; Enable_boat2
            // later hides both.
            if(other.transform.gameObject.tag == "hunter1" )
            { 
             boat2.SetActive(true);
            }

            if (other.transform.gameObject.tag == "hunter2")
            { 
                boat3.SetActive(true);
            }

            other.transform.gameObject.SetActive(false);

            StartCoroutine(Enable_Shark4());
            StartCoroutine(Enable_boat2());
        }
        else if (other.transform.gameObject.tag == "Fishes")
        {
            // Fishes get no scream and no kill count, and AttackShark is hidden after 1.5 seconds.
            print("colliding wiht Fishes...");
            AttackShark.transform.position = new Vector3(Shark.transform.position.x, Shark.transform.position.y, Shark.transform.position.z);
            AttackShark.transform.eulerAngles = new Vector3(Shark.transform.eulerAngles.x, Shark.transform.eulerAngles.y, Shark.transform.eulerAngles.z);
            GameObject.Find("killer_whale:group").SetActive(false);

            AttackShark.SetActive(true);
            other.transform.gameObject.SetActive(false);
            StartCoroutine(Enable_AttackShark());
        }
        else if (other.transform.gameObject.tag == "Diver")
        {
            print("colliding wiht Diver...");
            Diver_whale.transform.position = new Vector3(Shark.transform.position.x, Shark.transform.position.y, Shark.transform.position.z);
            Diver_whale.transform.eulerAngles = new Vector3(Shark.transform.eulerAngles.x, Shark.transform.eulerAngles.y, Shark.transform.eulerAngles.z);
            GameObject.Find("killer_whale:group").SetActive(false);
            GameObject.Find("Scream").GetComponent<AudioSource>().Play();
            Diver_whale.SetActive(true);
            other.transform.gameObject.SetActive(false);
            StartCoroutine(Enable_Diver_whale());
        }
    }
    IEnumerator Enable_boat2()
    {
        yield return new WaitForSeconds(1.8f);
        boat2.SetActive(false);
        boat3.SetActive(false);
    }
    IEnumerator Enable_Shark2()
    {
        yield return new WaitForSeconds(3);
        Shark2.SetActive(false);
        SharkBackgrd.SetActive(true);
 
        Addonce = false;
    }

    IEnumerator Enable_Shark4()
    {
        yield return new WaitForSeconds(3);

        // Kills are counted only in Scene4, 6, 7 and 8; in any other scene Shark4 is just hidden.
        // Example: with "object_no" at 2, NoOf_Killed[2] grows by one, and a missing key reads as
        // 0.
        if (Application.loadedLevelName == "Scene4")
        {

            if (!Addonce)
            {

                    killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] = killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] + 1;

                Addonce = true;
                
            }
           

			
            

        }
        else if (Application.loadedLevelName == "Scene7")
        {

            if (!Addonce)
            {

                
                    killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] = killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] + 1;


                Addonce = true;
               
            }
           

        }
        else if (Application.loadedLevelName == "Scene8")
        {
            if (!Addonce)
            {

               
                    killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] = killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] + 1;
               
                Addonce = true;


            }
           
       
        }
        else if (Application.loadedLevelName == "Scene6")
        {
            if (!Addonce)
            {
              
                    killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] = killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] + 1;

                Addonce = true;
              
            }
            
           
        }

        Shark4.SetActive(false);
        SharkBackgrd.SetActive(true);
        // The waterfall was already hidden in OnTriggerEnter; it is set hidden again here.
        waterfall.SetActive(false);
        Addonce = false;
        
    }

    IEnumerator Enable_Shark3()
    {
        yield return new WaitForSeconds(3);
        if (!Addonce)
            {
            killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] = killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] + 1;
            Addonce = true;

            }

        Shark3.SetActive(false);
        SharkBackgrd.SetActive(true);

        Addonce = false;
    }

    IEnumerator Enable_AttackShark()
    {
        yield return new WaitForSeconds(1.5f);
        AttackShark.SetActive(false);
        SharkBackgrd.SetActive(true);
    }

    IEnumerator Enable_Diver_whale()
    {
        yield return new WaitForSeconds(1.5f);
        // Diver kills are counted only in Scene1, 4 and 7.
        if (Application.loadedLevelName == "Scene1")
        {
	
            if (!Addonce)
            {
                    killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] = killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] + 1;

                Addonce = true;
            }
            
         
        }
        else if (Application.loadedLevelName == "Scene4")
        {
            if (!Addonce)
            {
                    killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] = killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] + 1;

                Addonce = true;
            }
            
          
        }

        else if (Application.loadedLevelName == "Scene7")
        {
            if (!Addonce)
            {
                    killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] = killed.NoOf_Killed[PlayerPrefs.GetInt("object_no")] + 1;

                Addonce = true;
            }
            
         
        }



        Diver_whale.SetActive(false);
        SharkBackgrd.SetActive(true);
        Addonce = false;
    }

    /// <summary>
    /// Once started, this flips Addonce every 3 seconds and restarts itself, so it keeps running
    /// until the object is disabled or destroyed.
    /// </summary>
    IEnumerator Reset_once()
    {
        yield return new WaitForSeconds(3);
        Addonce = !Addonce;
        StartCoroutine(Reset_once());
    }


}
