/*
 * Drives this object along the children of the object tagged "carmoverpos", in child order,
 * starting at that object's position. Each frame it moves and turns toward the current child, and
 * advances once within distance_check. After the last child it reports a loss to the GameManager
 * on the "ingamegui" object and stops. Movement pauses while
 * golden_effect_controller.is_golden_bullet is set.
 */
using UnityEngine;

public class carmover : MonoBehaviour {

	// Public Fields

	private int total_health = 100;
	public int speed = 15;
	public bool canProceed=true;
	private bool is_destroyed;
	public Renderer glass;
	public  Material brokenglass;
	float distance_check = 1.0f;


	// Private


	private rotate[] wheels;
	private int index;
    private GameObject nextposition;
	private int Max_childcount;
	GameObject Spawn_pos;

	void Awake()
	{
	}

	void Start ()
	{
		is_destroyed = false;
		// This overrides any speed set in the Inspector.
		speed = 4;
		transform.position = GameObject.FindGameObjectWithTag ("carmoverpos").transform.position;
		Spawn_pos = GameObject.FindGameObjectWithTag ("carmoverpos");
		if(Spawn_pos != null)
		{
			// index starts at 0, so the first target is the first child.
			nextposition = Spawn_pos.transform.GetChild (index).gameObject;
			Max_childcount = Spawn_pos.transform.GetChildCount ();
		}
		canProceed = true;
	}																			
								
	// Update is called once per frame
	void Update ()
	{
		if (golden_effect_controller.is_golden_bullet)
			return;
		if (canProceed) {
						float step = Time.deltaTime * speed;
						transform.position = Vector3.MoveTowards (transform.position, nextposition.transform.position, step);
						
						Quaternion rota = Quaternion.LookRotation (nextposition.transform.position - transform.position);
						// The fixed 0.03 factor turns only part of the way each frame.
						transform.rotation = Quaternion.Slerp (transform.rotation, rota, 0.03f);

						float distance = Vector3.Distance (transform.position, nextposition.transform.position);
						if (distance < distance_check)
							AssignPosition ();
				}

	}
	void AssignPosition()
	{
		index++;
		// With 3 children, reaching child 2 makes index 3, which ends the route.
		if (index < Max_childcount)
		{
			canProceed=true;
			nextposition = Spawn_pos.transform.GetChild (index).gameObject;
		}
		else
		{
			canProceed=false;
			GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>().game_lost_called();
			stop ();
		}
	}
	public void explode()
	{
		if(!is_destroyed)
		{
			Destroy(gameObject);
		}
	}
	public void stop()
	{
		speed = 0;
		glass.material = brokenglass;
		wheels=GetComponentsInChildren<rotate>();
		foreach(rotate child in wheels)
		{
			child.speed = 0;
		}
	}
}
