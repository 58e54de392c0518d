/*
 * Tracks an enemy's hit points. The first time they fall to zero or below, the enemy becomes a
 * dying corpse, and GameController gains score and a kill count.
 */
using UnityEngine;


public class DamageManager : MonoBehaviour
{
	public int DamageMult = 1;
	public float hp = 100;
	public AudioClip[] hitsound;
	public GameObject aiAttacking;
	public AnimationClip deadAnim;
	private bool die;

	public void ApplyDamage(float damage)
	{
		// Damage is ignored once hp is spent, so Dead runs only once.
		if(hp <= 0)
			return;
		hp -= damage;
		if(hp <= 0 && !die)
		{
			Dead();
		}
	}

	void Dead()
	{
		if(hitsound.Length > 0)
		{
			AudioSource.PlayClipAtPoint (hitsound[Random.Range(0, hitsound.Length)],transform.position);
		}
		gameObject.GetComponent<AINavigation>().enabled = false;
		gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
		aiAttacking.SetActive(false);
		// The capsule collider is swapped for a mesh collider, and the tag is changed to Nothing.
		gameObject.AddComponent<MeshCollider>();
		Destroy(gameObject.GetComponent<CapsuleCollider>());
		gameObject.tag = "Nothing";

		// The death clip plays at 30% speed, and the object is destroyed six seconds later.
		gameObject.GetComponent<Animation>()[deadAnim.name].speed = 0.3f;
		gameObject.GetComponent<Animation>().Play(deadAnim.name, PlayMode.StopAll);
		Destroy(gameObject, 6);
		
		GameController.score = GameController.score + 50;
		GameController.numberOFEnemy = GameController.numberOFEnemy + 1;
		die = true;
	}
}
