/*
 * Each frame, steers an enemy's NavMeshAgent toward the Player-tagged object, choosing speed,
 * animation and attack state from the distance. The isEnemyAttack flag set here is what
 * AIAttacking reads before it damages the player.
 */
using UnityEngine;

public class AINavigation : MonoBehaviour
{
	public Transform Target; // Enemy target
	public Transform CharacterToAnimate;
	public UnityEngine.AI.NavMeshAgent naveAgent; 
	public float walkingSpeed;
	public float runningSpeed;
	public float DistanceStop = 4f;


	public AnimationClip Run;
	public AnimationClip Idle;
	public AnimationClip attack;
	public AnimationClip hitAnim;

	private RaycastHit hit;

	public AudioClip attackClip;
	private float newDelayTime;
	public bool isEnemyAttack;


	void Start ()
	{
		Target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update () 
	{
		// When the game is paused or the player is dead, the enemy freezes, the attack flag clears
		// and the chase logic below is skipped.
		if(GameController.playerHealth <= 0 || GameController.gamePaused == true ){
			CharacterToAnimate.GetComponent<Animation>().Stop();
			naveAgent.Stop();
			isEnemyAttack = false;
			return;
		}


		float distance = Vector3.Distance(Target.position, transform.position);
		if(distance < DistanceStop)
		{
			// The attack sound plays at most once every two seconds while the enemy stays in
			// range.
			if(Time.time > newDelayTime){
				newDelayTime = Time.time + 2f;
				GetComponent<AudioSource>().PlayOneShot(attackClip);
			}
			// An object named Zombie always restarts the attack clip, while any other object first
			// lets a playing hit clip finish.
			if(gameObject.name == "Zombie") {
			    GetComponent<Animation>().Play(attack.name);
			}else if(!GetComponent<Animation>().IsPlaying(hitAnim.name)){
				 GetComponent<Animation>().Play(attack.name);
			}

			isEnemyAttack = true;
			naveAgent.Stop();
		} 
		else if(distance > DistanceStop && distance < 500f )
		{
			// Beyond 80 units the enemy walks and inside 80 it runs. At exactly 80 the previous
			// speed is kept, and at 500 or more nothing here changes.
			if(distance > 80.0f){
				naveAgent.speed = walkingSpeed;
				naveAgent.acceleration = walkingSpeed * 2f;
			} else if(distance < 80.0f){
				naveAgent.speed = runningSpeed;
				naveAgent.acceleration = runningSpeed * 2f;
			}

			//play zombie run animation.
			if(gameObject.name == "Zombie") {
				GetComponent<Animation>().Play(Run.name);
			}else if(!GetComponent<Animation>().IsPlaying(hitAnim.name)){
				GetComponent<Animation>().Play(Run.name);
			}

			naveAgent.destination = Target.position;
			naveAgent.Resume();
			 isEnemyAttack = false;
		}	
	}

}
