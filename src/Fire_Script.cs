using UnityEngine;

public class Fire_Script : MonoBehaviour {

    public GameObject Bullet;
    // Use this for initialization
    void Start ()
    {
     
    }
	
	// Update is called once per frame
	void Update ()
    {


        // Moves onto the object tagged Fire first, so the bullet spawns there. That object must
        // exist. Each bullet lives one second.
        if (Input.GetKeyDown(KeyCode.F))
        {
            transform.position = GameObject.FindGameObjectWithTag("Fire").transform.position;

            GameObject bullet = Instantiate(Bullet, transform.position, Quaternion.identity);

            Destroy(bullet, 1);
        }

        
    }
}
