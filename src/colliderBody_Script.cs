/*
 * Dresses the rider's body parts with sprites for the chosen bike and breaks the rider apart when
 * a part touches an object tagged road. On that contact it marks the bike as blasted and removes
 * the pause button and any pause object. It then detaches hinge joints and makes the part
 * colliders solid so the body falls loose. A crash sound plays when sound is on.
 */
using UnityEngine;

public class colliderBody_Script : MonoBehaviour {

	public Collider2D hand;
	public Collider2D thai;
	public Collider2D foot;
	public Collider2D head;
	public Collider2D chest;
	public Collider2D arm;
	public Collider2D body_down;
	// **** destroy object ***//
	public GameObject pauseButton;
	private bool isColliderDestroy;
	private AudioSource audio;
	/// <summary>
	/// Static, so it stays true after a crash until some code sets it false.
	/// </summary>
	public static bool isPlayerDestroy = false;
	// Use this for initialization
	void Start () {
		drawBody ();
		audio = GetComponent<AudioSource> ();
	}

	int getBike(string key){
		return PlayerPrefs.GetInt (key);
	}

	void drawBody () {
		int index = getBike (StaticVariables.bikeKey);
		// Each sprite name joins the bike index with a part number from 1 to 7; bike index 2 loads
		// 21 for the head and 27 for the foot.
		head.GetComponent<SpriteRenderer>().sprite = Resources.Load(index+"1",typeof(Sprite)) as Sprite;
		chest.GetComponent<SpriteRenderer>().sprite = Resources.Load(index+"2",typeof(Sprite)) as Sprite;
		arm.GetComponent<SpriteRenderer>().sprite =   Resources.Load(index+"3",typeof(Sprite)) as Sprite;
		hand.GetComponent<SpriteRenderer>().sprite =   Resources.Load(index+"4",typeof(Sprite)) as Sprite;
		body_down.GetComponent<SpriteRenderer>().sprite =   Resources.Load(index+"5",typeof(Sprite)) as Sprite;
		thai.GetComponent<SpriteRenderer>().sprite =   Resources.Load(index+"6",typeof(Sprite)) as Sprite;
		foot.GetComponent<SpriteRenderer>().sprite =   Resources.Load(index+"7",typeof(Sprite)) as Sprite;
	}

	void disableCollider(){
		hand.isTrigger = false;
		thai.isTrigger = false;
		foot.isTrigger = false;
		head.isTrigger = false;
		chest.isTrigger = false;
		body_down.isTrigger = false;
		arm.isTrigger = false;
		// Only the second hinge on the arm is removed; the first stays in place.
		HingeJoint2D[] armJoints = arm.GetComponents<HingeJoint2D>();
		if(armJoints.Length>1){
			Destroy(armJoints[1]);
		}
	}


	/// <summary>
	/// Removes every hinge on hand and foot but only the second hinge on thai, then makes all part
	/// colliders solid.
	/// </summary>
	void destroyJoints(){
		Component[] components = hand.GetComponents<HingeJoint2D>();
		foreach(Component component in components){
			Destroy(component);
		}

		Component[] thighJoints = thai.GetComponents<HingeJoint2D>();
		if(thighJoints.Length>1){
			Destroy(thighJoints[1]);
		}

		Component[] footJoints =foot.GetComponents<HingeJoint2D>();
		foreach(Component component in footJoints){
			Destroy(component);
		}

		disableCollider();
	}

	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag =="road"){
			StaticVariables.isBikeBlast = true;
			isColliderDestroy = true;
			Destroy(pauseButton);
			destroyJoints();
			if(StaticVariables.pause != null){
				Destroy(StaticVariables.pause);
			}
			// isPause is true while sound is off, so the crash sound plays only with sound on.
			if(StaticVariables.isPause != true){
				audio.Play();
			}
			isPlayerDestroy = true;
		}
	}

}
