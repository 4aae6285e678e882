/*
 * Drives one soldier enemy per object and picks its behaviour from the object's tag. Enemy2,
 * Enemy3 and Enemy5 patrol between fixed coordinates, Enemy4 walks a route of named trigger
 * points, and any other tag, Enemy1 included, acts only once the player attacks. While
 * FPSInputController.attack is set, each soldier runs to its own AttackPoint object, and entering
 * that trigger sets attack, after which it faces the player and fires. Firing spawns a short-lived
 * flame, raycasts at the player and lowers GameManager.Health, with doSpark and a delayed Invoke
 * limiting the rate. Patrol turns are also delayed Invokes, kept from repeating by the shared
 * rotate flag.
 */
using UnityEngine;

public class EnemyAISoldiers : MonoBehaviour
{
    public Transform target;
    public Transform flame;
    public Transform PosGo;
    /// <summary>
    /// Pairs RotateEnemyBack with RotateEnemyForward: Back acts only while this is false and sets
    /// it, and Forward acts only while it is true and clears it. So the many Invokes queued while a
    /// soldier stands past a patrol bound turn it just once.
    /// </summary>
    bool rotate;
    /// <summary>
    /// Set once a death clip is seen playing during an attack; FixedUpdate then skips every
    /// movement method, and nothing in this class clears it.
    /// </summary>
    bool dead;
    /// <summary>
    /// True after the soldier enters the AttackPoint trigger matching its tag; nothing in this
    /// class sets it back to false.
    /// </summary>
    bool attack;
    RaycastHit hit;
    /// <summary>
    /// Gate for Fire: Fire clears it and doSparkActive sets it again after a delay, so each firing
    /// loop below makes at most one Fire call per step.
    /// </summary>
    bool doSpark = true;
    public LayerMask playerLayer;
    public CapsuleCollider colliderStand;
    public BoxCollider colliderSit;
    /// <summary>
    /// Enemy4's choice at TurningPoint2: set true at TurningPoint1 and false at TurningPoint3, so
    /// the soldier turns toward the end it did not come from.
    /// </summary>
    bool left = true;
    /// <summary>
    /// Enemy4 route state: 1, 2 and 3 are set on entering TurningPoint1, 2 and 3, and the Rotate
    /// methods reset it to 0, which leaves the soldier walking its current heading.
    /// </summary>
    int turningPoint = 1;
    void Start()
    {
        // Overrides any target set in the Inspector; if no object named Player exists, Find
        // returns null and reading transform throws here.
        target = GameObject.Find("Player").transform;
    }

    void FixedUpdate()
    {
        // Every branch is skipped once dead is true, and tags other than Enemy2 to Enemy5 fall
        // through to Enemy1Movement.
        if (gameObject.tag == "Enemy2"&&!dead)
        {
            Enemy2Movement();
        }
        else if (gameObject.tag == "Enemy3"&&!dead)
        {
            Enemy3Movement();
        }
        else if (gameObject.tag == "Enemy4" && !dead)
        {
            Enemy4Movement();
        }
        else if (gameObject.tag == "Enemy5" && !dead)
        {
            Enemy5Movement();
        }
        else if (!dead)
        {
            Enemy1Movement();
        }
    }
    void Enemy2Movement()
    {
        // Patrol while the player has not attacked: walk 0.03 units per physics step along local
        // forward, and past either z bound play IDLE, which with the default play mode stops
        // Walking, then queue a turn 3 seconds later.
        if (!FPSInputController.attack)
        {
            if (GetComponent<Animation>().IsPlaying("Walking"))
            {
                transform.Translate (Vector3.forward *0.03f  );
            }
            // Above z 19 the turn is RotateEnemyBack and below z -6 it is RotateEnemyForward;
            // since rotate must alternate, each bound's turn takes effect only after the other
            // bound's.
            if (transform.position.z > 19)
            {
           
                GetComponent<Animation>().Play("IDLE");
                Invoke("RotateEnemyBack", 3);

            }
            if (transform.position.z < -6)
            {
                GetComponent<Animation>().Play("IDLE");
                Invoke("RotateEnemyForward", 3);
            }

        }
        else
        {
            if (attack)
            {
                // Facing and firing are redone every step; if the death clip is already playing,
                // dead is set instead and later steps do nothing.
                transform.LookAt(target);
                if (!GetComponent<Animation>().IsPlaying("Daying_on_back"))
                {                    
                    // StopAll ends Run and every other clip so the firing clip plays alone.
                    GetComponent<Animation>().Play("Fire_standing", PlayMode.StopAll);
                }
                else
                    dead = true;
                // Fire clears doSpark, so this runs at most once per step; the next shot waits for
                // doSparkActive, 1.3 seconds later for state 1.
                while (GetComponent<Animation>().IsPlaying("Fire_standing")&&doSpark)
                {
                    Fire(1);

                }
            }
            else
            {
                // Until it reaches its AttackPoint the soldier heads for it, looked up by name on
                // each step.
                transform.LookAt(GameObject.Find("AttackPoint2").transform);
                if (!GetComponent<Animation>().IsPlaying("Daying_on_back"))
                {
                    GetComponent<Animation>().Play("Run");
                }
                if (GetComponent<Animation>().IsPlaying("Run"))
                {
                    // Speed is TransformDirection(0, 0, 4) times the step length: with a 0.02 s
                    // fixed step that is 0.08 units per step, the same distance the other soldiers
                    // Translate, but moved through the Rigidbody.
                    Vector3 targetDirection = transform.TransformDirection(0, 0, 4);
                 

                    GetComponent<Rigidbody>().MovePosition(new Vector3(GetComponent<Rigidbody>().position.x,GetComponent<Rigidbody>().position.y,GetComponent<Rigidbody>().position.z)+targetDirection*Time.deltaTime);
                }
            }
        }
    }

    void Enemy3Movement()
    {
        if (!FPSInputController.attack)
        {
            // Enemy3 also keeps moving at 0.08 units per step if Run is playing while the player
            // is not attacking.
            if (GetComponent<Animation>().IsPlaying("Walking"))
            {
                transform.Translate(Vector3.forward * 0.03f);
            }
            else if (GetComponent<Animation>().IsPlaying("Run"))
            {
                transform.Translate(Vector3.forward * 0.08f);

            }
            // The x bounds are 30 and 14, with the turn methods paired the other way round from
            // Enemy2: Forward past x 30, Back below x 14.
            if (transform.position.x > 30)
            {

                GetComponent<Animation>().Play("IDLE");
                Invoke("RotateEnemyForward", 3);

            }
            if (transform.position.x < 14)
            {
                GetComponent<Animation>().Play("IDLE");
                Invoke("RotateEnemyBack", 3);
            }

        }
        else
        {
            if (attack)
            {
                transform.LookAt(target);
                if (!GetComponent<Animation>().IsPlaying("Daying_on_back"))
                {
                    // Unlike Enemy2, this Play uses the default mode rather than StopAll.
                    GetComponent<Animation>().Play("Fire_standing");
                }
                else
                    dead = true;
                while (GetComponent<Animation>().IsPlaying("Fire_standing") && doSpark)
                {
                    Fire(1);

                }
            }
            else
            {
                transform.LookAt(GameObject.Find("AttackPoint3").transform);
                if (!GetComponent<Animation>().IsPlaying("Daying_on_back"))
                {
                    GetComponent<Animation>().Play("Run");
                }
                if (GetComponent<Animation>().IsPlaying("Run"))
                {
                    transform.Translate(Vector3.forward * 0.08f);
                }
            }
        }
    }

    void Enemy4Movement()
    {
        if (!FPSInputController.attack)
        {
            if (GetComponent<Animation>().IsPlaying("Walking"))
            {
                transform.Translate(Vector3.forward * 0.03f);
            }
            // Route, traced: state 1 re-aims at TurningPoint2 and clears rotate; at TurningPoint2
            // with left true it faces TurningPoint3; at TurningPoint3 RotateEnemyForward turns it
            // 180 degrees and clears rotate; back at TurningPoint2 with left false it faces
            // TurningPoint1; TurningPoint1 restarts state 1.
            if (turningPoint == 1)
            {
                transform.LookAt(GameObject.Find("TurningPoint2").transform);
                rotate = false;
            }
            else if (turningPoint == 2)
            {
                if (left)
                {
                    GetComponent<Animation>().Play("IDLE");
                    Invoke("RotateEnemyLeft", 3);
                }
                else
                {
                    GetComponent<Animation>().Play("IDLE");
                    Invoke("RotateEnemyRight", 3);
                }
            }
            else if (turningPoint == 3)
            {
                GetComponent<Animation>().Play("IDLE");
                Invoke("RotateEnemyForward", 3);
            }

        }
        else
        {
            if (attack)
            {
                transform.LookAt(target);
                if (!GetComponent<Animation>().IsPlaying("Daying_on_back"))
                {
                    // Enemy4 fires crouched with Fire(2), which also swaps the standing collider
                    // for the sitting one.
                    GetComponent<Animation>().Play("Fire_squat");
                }
                else
                    dead = true;
                while (GetComponent<Animation>().IsPlaying("Fire_squat") && doSpark)
                {
                    Fire(2);
                    

                }
            }
            else
            {
                // Once past state 1 the soldier runs straight to AttackPoint4; at state 0 or 1 it
                // first runs to TurningPoint2.
                if (turningPoint > 1)
                {
                    transform.LookAt(GameObject.Find("AttackPoint4").transform);
                }
                else
                {
                    transform.LookAt(GameObject.Find("TurningPoint2").transform);
                }
                if (!GetComponent<Animation>().IsPlaying("Daying_on_back"))
                {
                    GetComponent<Animation>().Play("Run");
                }
                if (GetComponent<Animation>().IsPlaying("Run"))
                {
                    transform.Translate(Vector3.forward * 0.08f);
                }
            }
        }
    }

    void Enemy5Movement()
    {
        if (!FPSInputController.attack)
        {
            if (GetComponent<Animation>().IsPlaying("Walking"))
            {
                transform.Translate(Vector3.forward * 0.03f);

            }
            // Bounds are x -26 and -40; every step spent above -26 queues another Forward turn,
            // which only the first acts on.
            if (transform.position.x > -26)
            {
                GetComponent<Animation>().Play("IDLE");
                Invoke("RotateEnemyForward", 3);

            }
            if (transform.position.x < -40)
            {
                GetComponent<Animation>().Play("IDLE");
                Invoke("RotateEnemyBack", 3);
            }

        }
        else
        {
            if (attack)
            {
                transform.LookAt(target);
                // Enemy5 and Enemy1 watch the Daying_squat clip instead of Daying_on_back.
                if (!GetComponent<Animation>().IsPlaying("Daying_squat"))
                {
                    GetComponent<Animation>().Play("Fire_squat");
                }
                else
                    dead = true;
                while (GetComponent<Animation>().IsPlaying("Fire_squat") && doSpark)
                {
                    Fire(2);


                }
            }
            else
            {
                transform.LookAt(GameObject.Find("AttackPoint5").transform);
                if (!GetComponent<Animation>().IsPlaying("Daying_squat"))
                {
                    GetComponent<Animation>().Play("Run");
                }
                if (GetComponent<Animation>().IsPlaying("Run"))
                {
                    transform.Translate(Vector3.forward * 0.08f);
                }
            }
        }
    }
    void Enemy1Movement()
    {
        // Enemy1 has no patrol: until the player attacks, each step does nothing.
        if (FPSInputController.attack)
        {
            if (attack)
            {
                transform.LookAt(target);
                if (!GetComponent<Animation>().IsPlaying("Daying_squat"))
                {
                    GetComponent<Animation>().Play("Fire_squat");
                }
                else
                    dead = true;
                while (GetComponent<Animation>().IsPlaying("Fire_squat") && doSpark)
                {
                    Fire(2);


                }
            }
            else
            {
                transform.LookAt(GameObject.Find("AttackPoint1").transform);
                if (!GetComponent<Animation>().IsPlaying("Daying_squat"))
                {
                    GetComponent<Animation>().Play("Run");
                }
                if (GetComponent<Animation>().IsPlaying("Run"))
                {
                    transform.Translate(Vector3.forward * 0.08f);
                }
            }
        }
    }


    /// <summary>
    /// Turns 180 degrees about y and blends into Walking over 0.3 seconds; unlike the other Rotate
    /// methods it leaves turningPoint untouched.
    /// </summary>
    void RotateEnemyBack()
    {
        if (!rotate)
        {
            transform.Rotate(new Vector3(0, 180, 0));
            rotate = true;

            GetComponent<Animation>().CrossFade("Walking", 0.3f);

        }
    }
    /// <summary>
    /// Both side turns aim at a route end by name and reset turningPoint to 0, so Enemy4Movement
    /// stops queuing turns until the next trigger sets it.
    /// </summary>
    void RotateEnemyLeft()
    {
        if (!rotate)
        {
            transform.LookAt(GameObject.Find("TurningPoint3").transform);
            rotate = true;

            GetComponent<Animation>().Play("Walking");
            turningPoint = 0;


        }
    }

    void RotateEnemyRight()
    {
        if (!rotate)
        {
            transform.LookAt(GameObject.Find("TurningPoint1").transform);
            rotate = true;

            GetComponent<Animation>().Play("Walking");
            turningPoint = 0;
        }
    }


    /// <summary>
    /// Resetting turningPoint ends Enemy4's state 3 queue; only Enemy4 reads turningPoint.
    /// </summary>
    void RotateEnemyForward()
    {
        if (rotate)
        {
            transform.Rotate(new Vector3(0, 180, 0));
            rotate = false;
            GetComponent<Animation>().CrossFade("Walking", 0.3f);
            turningPoint = 0;
        }
    }
    /// <summary>
    /// Invoked by Fire to allow the next shot.
    /// </summary>
    void doSparkActive()
    {
        doSpark = true;
    }
    void OnTriggerEnter(Collider trig)//movement 
    {
        // Only the first matching branch runs: a soldier reacts to its own AttackPoint and, for
        // Enemy4, to the three TurningPoint triggers; any other collider is ignored.
        if (trig.name == "AttackPoint1"&&transform.tag=="Enemy1")
        {
            attack = true;
        }
        else if (trig.name == "AttackPoint2" && transform.tag == "Enemy2")
        {
            attack = true;
        }
        else if (trig.name == "AttackPoint3" && transform.tag == "Enemy3")
        {
            attack = true;
        }
        else if (trig.name == "AttackPoint4" && transform.tag == "Enemy4")
        {
            attack = true;
        }
        else if (trig.name == "AttackPoint5" && transform.tag == "Enemy5")
        {
            attack = true;
        }
        else if (trig.name == "TurningPoint1" && transform.tag == "Enemy4")
        {
            turningPoint = 1;
            left = true;
        }
        else if (trig.name == "TurningPoint2" && transform.tag == "Enemy4")
        {
            turningPoint = 2;
            // If the player is already attacking when Enemy4 reaches TurningPoint2, it faces them
            // at once.
            if (FPSInputController.attack)
            {
                transform.LookAt(target);
            }
        }
        else if (trig.name == "TurningPoint3" && transform.tag == "Enemy4")
        {
            turningPoint = 3;
            left = false;
        }
    }

    /// <summary>
    /// State 1 is the standing shot: flame kept 0.1 s, 0.5 damage, next shot after 1.3 s. State 2
    /// is the crouched shot: colliders swapped, flame kept 0.02 s, 0.05 damage, next shot after
    /// 0.03 s, so it fires far more often for less per hit. Any other state only plays the sound.
    /// </summary>
    void Fire(int state)
    {
        if (state == 1)
        {
            Transform instantiate = (Transform)Instantiate(flame, PosGo.transform.position, PosGo.transform.rotation);
            Destroy(instantiate.gameObject, 0.1f);
            ApplyDamage(0.5f);
            doSpark = false;
            Invoke("doSparkActive", 1.3f);
        }
        else if (state == 2)
        {
            colliderStand.enabled = false;
            colliderSit.enabled = true;
            Transform instantiate = (Transform)Instantiate(flame, PosGo.transform.position, PosGo.transform.rotation);
            Destroy(instantiate.gameObject, 0.02f);
            ApplyDamage(0.05f);
            doSpark = false;
            Invoke("doSparkActive", 0.03f);
        }
        // The sound is started only when not already playing, so rapid crouched shots do not
        // restart it.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();

        }
    }
    void ApplyDamage(float damage)
    {
        // The ray runs from the soldier's pivot toward the player's, up to 100 units, meeting only
        // playerLayer colliders, and damage lands only if the first is tagged Player. Only Health
        // above zero is checked, so one hit can go below: 0.3 minus 0.5 leaves -0.2.
        Vector3 dirToTarget = target.transform.position - transform.position;
        if (Physics.Raycast(transform.position, dirToTarget, out hit, 100, playerLayer))
        {
            if (hit.collider.tag == "Player"&&GameManager.Health>0)
            {
                GameManager.Health -= damage;
            }
        }
    }
}
