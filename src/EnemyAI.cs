/*
 * Patrols a loop of points. The agent walks to the current point, and once within 3 units it is
 * disabled and plays the attack clip for five seconds. After that the index moves to the next
 * point, wrapping back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyAI : MonoBehaviour {

    public Transform[] patrollingPoints;
    public UnityEngine.AI.NavMeshAgent enemyAIAgent;
    int currentPatrolIndex;
    float timeToStopEnemy = 5f;
    bool enemyPointing;

    public AnimationClip walkAnim;
    public AnimationClip attackAnim;
    // Update is called once per frame
    void Update()
    {
        EnemyPatrolling();
    }

    void EnemyPatrolling()
    {
        // patrollingPoints needs at least one entry, because it is indexed directly.
        float dist = Vector3.Distance(transform.position, patrollingPoints[currentPatrolIndex].position);

        // Once enemyPointing is set, the dwell continues even if the distance rises above 3 units
        // again.
        if (dist > 3.0f && !enemyPointing)
        {
            enemyAIAgent.enabled = true;
            enemyAIAgent.speed = 2f;
            enemyAIAgent.acceleration = 4f;
            GetComponent<Animation>().Play(walkAnim.name);
            enemyAIAgent.destination = patrollingPoints[currentPatrolIndex].position;
        }
        else
        {
            enemyPointing = true;
            enemyAIAgent.enabled = false;
            // The countdown uses frame time, so the dwell lasts about five seconds whatever the
            // frame rate.
            timeToStopEnemy = timeToStopEnemy - Time.deltaTime;
            GetComponent<Animation>().Play(attackAnim.name);
            if(timeToStopEnemy <= 0)
            {
                enemyPointing = false;
                // With three points the index runs 0, 1, 2, then back to 0, and each step resets
                // the timer to five seconds.
                if(currentPatrolIndex < patrollingPoints.GetLength(0)-1)
                {
                    currentPatrolIndex = currentPatrolIndex + 1;
                    timeToStopEnemy = 5f;
                }
                else
                {
                    currentPatrolIndex = 0;
                    timeToStopEnemy = 5f;
                }
            }

        }

    }
}
