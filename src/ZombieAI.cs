using UnityEngine;

public class ZombieAI : MonoBehaviour {

	public Transform[] path;				// An array of transforms called path.  This array holds the positions that the enemy will patrol between
	public AudioClip[] sounds;
	public float maxPointDist;				// How close the enemy has to get to a path point to reach it
	
	public float attackDistance;			// The distance at which the enemy starts attacking
	public float attackSpeed;				// The time between attacks
	public int dmg;

	//hear settings
	public float minHearingDistance;		// This determines how close the player has to be to hear any noise

	//see settings
	public float seeDistance;				// This determines how far the enemy can see
	public float maxSeeAngle;				// This determines the fow that the enemy can see

	public int HP;							// HP
	public Transform camTexDamage;
	private CamAnimationController camAnimationController;
	
	private float standPathPointTimer = 0f;
	private int randomAnim;

	// local variables
	private float hearing;					// This determines how close the player has to be to hear any noise
	private float currentDistance;			// How far the player is from the enemy
	private float currentSeeAngle;			// How far the player is from the center of the cone of vision
	private GameObject player;				// Reference to the player
	private int currentPathPointID;        // Reference to the next path point
	private NavMeshAgent navMeshAgent;		// Reference to the nav mesh component of the agent
	private float attackTimer;
	private RaycastHit hit;					// Information returned from the raycast to the player
	private int maxHP;
	private HearController hear;
	private string state;
	
	
	// Use this for initialization
	void Start () {
		audio.volume = PlayerPrefs.GetFloat("Volume");
		audio.pitch = Random.Range(0.9f, 1.1f);
		navMeshAgent = GetComponent<NavMeshAgent>();
		EnableRagDoll(false);
		maxHP = HP;
		state = "walk";
		currentPathPointID = 0;
		player = GameObject.FindGameObjectWithTag("Player");
		hear = GameObject.FindGameObjectWithTag("HearController").GetComponent<HearController>();
		camAnimationController = GameObject.FindGameObjectWithTag("CamAnimationController").GetComponent<CamAnimationController>();
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// Setting the hearing information
		currentDistance = Vector3.Distance(transform.position, player.transform.position);
		// Angle is between zero and 180 degrees, so maxSeeAngle is a half-angle measured from
		// straight ahead.
		currentSeeAngle = Vector3.Angle(player.transform.position-transform.position, transform.TransformDirection(Vector3.forward));
		// Louder player noise shrinks the effective distance; a currentValue of 50 takes 3 units
		// off.
		hearing = currentDistance - hear.currentValue*0.06f;
		// Once set, aggression is never cleared by distance, so the enemy keeps chasing after the
		// noise stops.
		if(hearing < minHearingDistance){
			state = "agression";
		}
		
		if(HP > 0){
			//seeing code
			if(Physics.Raycast (transform.position + Vector3.up*1.7f, player.transform.position - transform.position - Vector3.up*1.7f, out hit) && hit.transform.tag == "Player" && currentSeeAngle < maxSeeAngle && currentDistance < seeDistance)
			{
				state = "agression";
			}

			//Doubt
			if(HP < maxHP){
				state = "agression";
			}
		} else {state = "death";}
		
		switch(state)
		{
		case "idle":
			// Anim settings
			audio.clip = sounds[0];
			if(!audio.isPlaying){
				audio.PlayDelayed(Random.Range(0,0.5f));
			}
			animation["idle"].speed = 0.7f;
			animation.CrossFade("idle");			
			break;
			
		case "walk":
			audio.clip = sounds[0];
			if(!audio.isPlaying){
				audio.PlayDelayed(Random.Range(0,0.5f));
			}
			navMeshAgent.speed = 0.7f;
			animation["walk"].speed = 0.7f;

			if(!animation.IsPlaying("hit1") && !animation.IsPlaying("hit2")){
				animation.CrossFade("walk");
			}
			// Throws if path is empty; at least one point is needed for the walk state.
			if(!InPathPoint(transform.position, path[currentPathPointID].position))
			{
				// Set the destination of the nav mesh agent to the path peoint
				navMeshAgent.SetDestination(path[currentPathPointID].position);
			}
			else
			{
				// Wraps back to the first point after the last, so the route loops.
				currentPathPointID = currentPathPointID+1;
				if(currentPathPointID > path.Length-1)
				{ 
					currentPathPointID = 0;
				} 
			}

			break;
			
		case "agression":
			// playing a roaring sound
			audio.clip = sounds[1];
			if(!audio.isPlaying){
				audio.PlayDelayed(Random.Range(0,0.5f));
			}
			// Stops moving while a hit reaction plays, so the enemy does not slide during it.
			if(!animation.IsPlaying("hit1") && !animation.IsPlaying("hit2")){
				navMeshAgent.speed = 1.5f;
			} else {
				navMeshAgent.speed = 0;
			}
			if(currentDistance < attackDistance)
			{
				// Targeting its own position halts the agent inside attack range.
				navMeshAgent.SetDestination(transform.position);
				if(player.GetComponent<CharacterMainCotroll>().playerHP > 0){
					attackTimer += Time.deltaTime;
					if(attackTimer > attackSpeed){
						// The upper bound is excluded, so this picks attack1 or attack2 and plays
						// sounds[2] or sounds[3].
						randomAnim = Random.Range(1, 3);
						animation.CrossFade("attack" + randomAnim);
						audio.PlayOneShot(sounds[1+randomAnim]);
						attackTimer = 0;
					} else if(!animation.IsPlaying("attack1")&&!animation.IsPlaying("attack2")&&!animation.IsPlaying("hit1")&&!animation.IsPlaying("hit2")){
						animation.CrossFade("idle");
					}
				} else {
					audio.Stop();
					// With the player dead the enemy idles; the sight and noise checks at the top
					// can still set aggression again on the next frame.
					state = "idle";
				}
			}
			else
			{
				// Leaving the timer high makes the first attack fire at once on entering range.
				attackTimer = 99;
				if(!animation.IsPlaying("hit1") && !animation.IsPlaying("hit2")){
					animation["shamble"].speed = 1.5f;
					animation.CrossFade("shamble");
				}
				navMeshAgent.SetDestination(player.transform.position);
			}
			break;
			
		case "death":
			// Runs every frame while dead; the gravity check in EnableRagDoll keeps the death
			// sound from repeating.
			EnableRagDoll(true);
			GetComponent<ZombieTimeLive>().enabled = true;
			animation.enabled = false;
			navMeshAgent.enabled = false;
			GetComponent<CapsuleCollider>().enabled = false;
			break;
		}
	}
	
	
	// Bool function to test if the nav mesh agent is within the specified distance of the path position
	bool InPathPoint(Vector3 currentPos, Vector3 pathPos)
	{
		if(Vector3.Distance(currentPos, pathPos) < maxPointDist)
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}
	void CreateCamPlayerDamage(){
		Instantiate(camTexDamage, Vector3.back*4, Quaternion.identity);
		camAnimationController.PlayerDamage(dmg, randomAnim.ToString());
	}
	void EnableRagDoll (bool enable) {
		// Enable or disable the ragdoll components
		if (GetComponentInChildren<Rigidbody>()!=null && GetComponentInChildren<Rigidbody>().useGravity!=enable){
			audio.Stop();
			// Plays sounds[4] or sounds[5], so the array needs at least six clips.
			audio.PlayOneShot(sounds[3+Random.Range(1,3)]);
			Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
			foreach (Rigidbody body in bodies){
				body.useGravity = enable;
			}
		}
	}
}
