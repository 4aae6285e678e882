/*
 * Moves a spawned wildlife creature toward the player and ends the game when it gets close. Start
 * finds the PlayerTarget object and every object tagged point, then SetPositionOfEnemies picks a
 * first heading from the current LevelScene and the clone's name: toward a point, toward the
 * target, or, for flyers, toward the target with fly mode starting a second later through
 * BirdAnimations. Update walks or flies straight ahead while the matching clip plays and no dialog
 * is open, and once in range stops the creature and queues GameOverMethod. Touching a point
 * trigger makes it track the target and speed up.
 */
using UnityEngine;

public class Enemy_AI_Wildlife : MonoBehaviour
{
    private Transform target;
    private GameObject[] TuriningPnt;
    private bool fly;
    /// <summary>
    /// Set by SetPositionOfEnemies for creatures aimed straight at the target; Update then turns
    /// them toward it every frame.
    /// </summary>
    private bool LookAtTarget;
    /// <summary>
    /// Starts true so point-bound creatures keep their first heading; a point trigger clears it,
    /// after which Update tracks the target.
    /// </summary>
    private bool LookAtPoint = true;
    /// <summary>
    /// Units moved per frame along local forward: 0.08 walking, 0.15 after a point trigger, and 0.1
    /// forced every frame while flying.
    /// </summary>
    private float speed = 0.08f;

    // Use this for initialization
    void Start()
    {
        target = GameObject.Find("PlayerTarget").transform;
        TuriningPnt = GameObject.FindGameObjectsWithTag("point");
        Invoke("SetPositionOfEnemies", 0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Re-aimed each frame unless the creature is still heading for a point.
        if (!LookAtPoint || LookAtTarget)
            transform.LookAt(target);

        float distToRobot = Vector3.Distance(transform.position, target.position);

        // Flyers attack from within 15 units and walkers from within 5; bees stop without playing
        // the attack clip.
        if (fly)
        {
            speed = 0.1f;

            if (distToRobot < 15)
            {
                if (!transform.animation.IsPlaying("death"))
                {
                    if (transform.name != "bee(Clone)")
                        transform.animation.CrossFade("attack");
                }
                // While in range the velocity is zeroed and GameOverMethod is queued again every
                // frame; each call only sets GameOverDialog, so repeats change nothing further.
                this.rigidbody.velocity = Vector3.zero;
                Invoke("GameOverMethod", 2f);
            }
            else if (animation.IsPlaying("fly") && !FPSInputController.GamePauseDialog && !FPSInputController.GameOverDialog)
            {
                transform.Translate(Vector3.forward * speed);
            }
        }
        else if (distToRobot < 5)
        {
            if (!transform.animation.IsPlaying("death"))
            {
                transform.animation.CrossFade("attack");
            }
            this.rigidbody.velocity = Vector3.zero;
            Invoke("GameOverMethod", 2f);
        }
        else if (animation.IsPlaying("walk") && !FPSInputController.GamePauseDialog && !FPSInputController.GameOverDialog)
        {
            transform.Translate(Vector3.forward * speed);
        }
    }
    void GameOverMethod()
    {
        FPSInputController.GameOverDialog = true;
    }

    void OnTriggerEnter(Collider trig)//movement point
    {
        // Any point trigger does this, whichever point the creature was aimed at.
        if (trig.gameObject.tag == "point")
        {
            LookAtPoint = false;
            speed = 0.15f;
        }
    }

    void SetPositionOfEnemies()
    {
        // Names compared carry the (Clone) suffix Unity gives instantiated copies. In a listed
        // scene, any other name faces the target with LookAtTarget set; scenes outside 1 to 5 set
        // no heading.
        if (LevelScene.currentScene == 1)
        {
            if (transform.gameObject.name == "frog2(Clone)")
            {
                // Integer Random.Range excludes its upper bound, so this picks index 1 to Length -
                // 2: with 5 points, 1, 2 or 3, never the first or last entry.
                transform.LookAt(TuriningPnt[Random.Range(1, TuriningPnt.Length-1)].transform);
            }
            else if(transform.gameObject.name == "frog3(Clone)")
            {
                transform.LookAt(TuriningPnt[Random.Range(1, TuriningPnt.Length - 1)].transform);
            }
            else
            {
                transform.LookAt(target);
                LookAtTarget = true;
            }
        }
        else if (LevelScene.currentScene == 2)
        {
            if(transform.gameObject.name == "rat1(Clone)")
            {
                // Random.Range(0, 3) picks index 0, 1 or 2 and Random.Range(0, 2) picks 0 or 1, so
                // TuriningPnt needs at least that many points.
                transform.LookAt(TuriningPnt[Random.Range(0, 3)].transform);
            }

            else if (transform.gameObject.name == "frog2(Clone)")
            {
                transform.LookAt(TuriningPnt[Random.Range(1, TuriningPnt.Length - 1)].transform);
            }
            else if(transform.gameObject.name == "spider1(Clone)")
            {
                transform.LookAt(TuriningPnt[Random.Range(0, 2)].transform);
            }
            else
            {
                transform.LookAt(target);
                LookAtTarget = true;
            }
        }
        else if (LevelScene.currentScene == 3)
        {
            if(transform.gameObject.name == "raven(Clone)")
            {
                // Flyers face the target without setting LookAtTarget, so they hold this heading
                // until a point trigger.
                transform.LookAt(target);
                transform.animation.Play("take off");
                Invoke("BirdAnimations", 1f);
            }
            else if (transform.gameObject.name == "frog3(Clone)")
            {
                // Here the upper bound is Length, so any index from 1 to the last can be chosen.
                transform.LookAt(TuriningPnt[Random.Range(1, TuriningPnt.Length)].transform);
            }
            else if (transform.gameObject.name == "rat2(Clone)")
            {
                transform.LookAt(TuriningPnt[1].transform);
            }
            else if (transform.gameObject.name == "spider1(Clone)")
            {
                transform.LookAt(TuriningPnt[0].transform);
            }
            else
            {
                transform.LookAt(target);
                LookAtTarget = true;
            }
        }
        else if (LevelScene.currentScene == 4)
        {
            if (transform.gameObject.name == "spider1(Clone)")
            {
                transform.LookAt(TuriningPnt[Random.Range(0, TuriningPnt.Length - 1)].transform);
            }
            else if (transform.gameObject.name == "rat1(Clone)")
            {
                transform.LookAt(TuriningPnt[0].transform);
            }
            else if (transform.gameObject.name == "raven(Clone)")
            {
                transform.LookAt(target);
                transform.animation.Play("take off");
                Invoke("BirdAnimations", 1f);
            }
            else if(transform.gameObject.name == "bat(Clone)")
            {
                transform.LookAt(target);
                Invoke("BirdAnimations", 1f);
            }
            else if (transform.gameObject.name == "bee(Clone)")
            {
                transform.LookAt(target);
                Invoke("BirdAnimations", 1f);
            }
            else
            {
                transform.LookAt(target);
                LookAtTarget = true;
            }
        }
        else if (LevelScene.currentScene == 5)
        {
            if (transform.gameObject.name == "spider1(Clone)")
            {
                transform.LookAt(TuriningPnt[Random.Range(0, TuriningPnt.Length - 1)].transform);
            }
            else if (transform.gameObject.name == "raven(Clone)")
            {
                transform.LookAt(target);
                transform.animation.Play("take off");
                Invoke("BirdAnimations", 1f);
            }
            else if (transform.gameObject.name == "bat(Clone)")
            {
                transform.animation.Play("take off");
                transform.LookAt(target);
                Invoke("BirdAnimations", 1f);
            }
            else if (transform.gameObject.name == "bee(Clone)")
            {
                transform.LookAt(target);
                Invoke("BirdAnimations", 1f);
            }
            else if (transform.gameObject.name == "raven2(Clone)")
            {
                // raven2 heads for the fourth point found, index 3.
                transform.LookAt(TuriningPnt[3].transform);
                Invoke("BirdAnimations", 1f);
            }
            else
            {
                transform.LookAt(target);
                LookAtTarget = true;
            }
        }
    }

    /// <summary>
    /// Setting fly switches Update to the flying speed and the 15-unit range.
    /// </summary>
    void BirdAnimations()
    {
        transform.animation.Play("fly");
        fly = true;
    }
}
