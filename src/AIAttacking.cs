/*
 * Each frame that the parent's navigation flags an attack, it casts a line to the player and, if a
 * Player-tagged collider is hit first, lowers the shared player health.
 */
using UnityEngine;

public class AIAttacking : MonoBehaviour
{
	public Transform Target; // Enemy target

	private RaycastHit hit;
	private AINavigation aiNav;
	private float damageAmt;
	private float damage = 0.06f;

	void Start () {
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		aiNav = transform.parent.GetComponent<AINavigation>();
	}
	
	void Update () 
	{
		if(aiNav.isEnemyAttack)
		{
			if(Physics.Linecast(transform.position, Target.position, out hit))
			{
				if(hit.collider.tag == "Player")
				{
					// The damage is drawn from 0.06 to 0.12, so damage per second grows with frame
					// rate.
					damageAmt = Random.Range (damage, damage + damage);
					GameController.playerHealth = GameController.playerHealth - damageAmt;
				}
			}
		}
	}
}
