/*
 * Drives a computer-controlled ball. At Start it picks a random skin, flag and name, and on each
 * physics step it steers a NavMeshAgent toward targetPos. Trigger events keep chooseTargets and
 * chooseFoods in step with what is nearby. When the agent arrives, canSwitchTargetCheck is raised
 * and chooseTarget either heads for a random food or builds an Ai_Interface strategy; the strategy
 * is chosen by rolling against the f_strategy bands and writes target and targetPos back into this
 * ball. A ball collision stops the agent until FixedUpdate re-enables it, and tutorial mode, the
 * ready phase, death and being the last ball all bypass this steering.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIBall : Ball
{
    /// <summary>
    /// AI玩家的基础动画是后被撞击，此区间检测其是否删除该目标
    /// </summary>
    public float aiFollowMin = 2.0f;
    public float aiFollowMax = 5.0f;
    /// <summary>
    /// AI玩家基础动画，随机目标或是追逐某玩家的概率
    /// </summary>
    public float aiFollowProbability = 0.2f;

    /// <summary>
    /// Balls currently inside this ball's trigger. OnTriggerEnter fills this list, OnTriggerExit
    /// empties it, and the strategy classes read it when picking a target.
    /// </summary>
    public List<GameObject> chooseTargets = new List<GameObject>();
    public List<GameObject> chooseFoods = new List<GameObject>();

    Color BleedingColor;
    protected override Color GetColor() {
        return BleedingColor;
    }

    public bool swinged = true;

    public GameObject infoGo;
    public GameObject nameGo;
    public GameObject conutryGo;

    public float attackChangeFollowRate;
    public float followFoodRate;
    public float followRate;
    public float ignore_rate;

	protected override void Start() {
        base.Start();

		SkinChange skin = ball.GetComponent<SkinChange>();
		skin.randomSkin();
		BleedingColor = skin.GetTextureColor();

        nextTm = Random.Range(aiFollowMin, aiFollowMax);
        transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
        nextType = E_AIBall.FollowDelay;

        SpriteRenderer conutry = conutryGo.GetComponent<SpriteRenderer>();
        CountrySpriteHolder holder = GameObject.Find("Config").transform.Find("Country").GetComponent<CountrySpriteHolder>();
        Sprite s = null;
        // Random.Range(1, 8) yields 1 to 7, so the values 5, 6 and 7 give a 3-in-7 chance of
        // showing the player's own country flag, provided a sprite exists for it.
        if (Random.Range(1, 8) >= 5) {
            if (holder.dicSprite.ContainsKey(MainLoop.Instance.PlayerCountryCode.ToString())) {
                s = holder.dicSprite[MainLoop.Instance.PlayerCountryCode.ToString()];
            }
        }
        // If the player's flag was not rolled or not found, this falls back to the ball's own
        // country. s stays null, leaving the flag blank, when neither key exists.
        if (s == null) {
            if (holder.dicSprite.ContainsKey(this.ballInfoItem.Country.ToString())) {
                s = holder.dicSprite[ballInfoItem.Country.ToString()];
            }
        }
        else {
            this.ballInfoItem.Country = MainLoop.Instance.PlayerCountryCode;
        }
        conutry.sprite = s;
        
        TextMesh name = nameGo.GetComponent<TextMesh>();
        name.text = this.ballInfoItem.Name;

        navMeshAgent = base.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
	}

    //基础行为
    private UnityEngine.AI.NavMeshAgent navMeshAgent;
	/// <summary>
	/// negativeInfinity means there is no destination yet. FixedUpdate skips steering until
	/// BeginGame or a strategy writes a real point.
	/// </summary>
	public Vector3 targetPos = Vector3.negativeInfinity;
	public GameObject target;
	private float aiFTM;
	private float nextTm;
	private E_AIBall nextType;

	public override void BeginGame() {
		base.BeginGame();
		targetPos = RandomFromMap(transform.position, 1);
	}


    public bool canSwitchTargetCheck = false;
    /// <summary>
    /// 是否可以主动忽略一次
    /// </summary>
    /// <returns></returns>
    public override bool Ignore() {
        // Random.Range(0f, 1f) is inclusive at both ends, so an ignore_rate of 0.3 skips roughly
        // three tries in ten, and an ignore_rate of 0 never ignores.
        float tmp = Random.Range(0f, 1f);
        return tmp < ignore_rate;
    }

    // 每次挥动获取质魂数量
    public override int getQiHuoCount() {
        return 3;
    }

    /// return  if attack was successful
    public override bool canSwing() {
        if (DataRuntime.Instance.isNewGuid())
            return false;
        
        if (attackRate_add > 8.0f) {
            attackRate_add = 8.0f;
        }
        // attackRate_add is capped at 8, so the rate can rise at most 64% over fTimePerAttack. For
        // example, with fTimePerAttack 1 and attackRate_add 8, realAttackRate is 1.64 swings per
        // second, which is one swing every ~0.61 s.
        realAttackRate = fTimePerAttack + attackRate_add * 0.08f * fTimePerAttack;
        // A large-impulse swing overrides the rate with 1.5, which is one swing every ~0.67 s.
        if (canSwingLargeImpluse()) {
            realAttackRate = 1.5f;
        }

        float a_r = 1 / realAttackRate;
        if (_fPassTimeAttack > a_r) {
            _fPassTimeAttack = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Collects nearby balls (layer 14) and foods (layer 19 under a parent tagged food) as
    /// candidates. Nothing is added once this ball is about to die.
    /// </summary>
    public override void OnTriggerEnter(Collider other) {
        base.OnTriggerEnter(other);
        if (GetWillDie())
            return;

        if (other.gameObject.layer == 14) {
            GameObject ballGo = null;
            if (other.CompareTag("Body")) {
                ballGo = Ball.getBallGameObjWithBodyCollider(other);
            } else {
                ballGo = other.transform.parent.parent.gameObject;
            }
            // Dying balls are not offered as targets. Entries are not de-duplicated, so a ball
            // whose several colliders enter appears once per collider; foods below are added only
            // once.
            if (ballGo != null && !ballGo.GetComponent<Ball>().GetWillDie()) {
                chooseTargets.Add(ballGo);
            }
        }
        if (other.gameObject.layer == 19 && other.transform.parent.CompareTag("food") && !chooseFoods.Contains(other.gameObject)) {
            chooseFoods.Add(other.gameObject);
        }
    }

    /// <summary>
    /// Mirrors OnTriggerEnter, except that a ball is removed even if it is dying. List.Remove drops
    /// one entry per exiting collider.
    /// </summary>
    public override void OnTriggerExit(Collider other) {
        base.OnTriggerExit(other);
        if (GetWillDie())
            return;

        if (other.gameObject.layer == 14) {
            GameObject ballGo = null;
            if (other.CompareTag("Body")) {
                ballGo = Ball.getBallGameObjWithBodyCollider(other);
            } else {
                ballGo = other.transform.parent.parent.gameObject;
            }
            if (ballGo != null) {
                chooseTargets.Remove(ballGo);
            }
        }
        if (other.gameObject.layer == 19 && other.transform.parent.CompareTag("food") && chooseFoods.Contains(other.gameObject)) {
            chooseFoods.Remove(other.gameObject);
        }
    }


    Ai_Interface _aiInstance;
    /// <summary>
    /// Each pair is a [low, high) band on a 0–100 scale, and chooseStrategy takes the first band
    /// that contains its roll.
    /// </summary>
    public float[] f_strategy_NoTarget = new float[2];
    public float[] f_strategy_FollowDelay = new float[2];
    public float[] f_strategy_AttackNearest = new float[2];
    public float[] f_strategy_SmartAttackNearest = new float[2];
    /// <summary>
    /// A strategy is rolled only when candidate balls are in range; otherwise Ai_NoTarget wanders
    /// to a random point.
    /// </summary>
    void chooseStrategy() {
        if (chooseTargets.Count > 0)
        {
            // The integer overload of Random.Range returns 0 to 99, so a band [0, 25) catches 25
            // of the 100 possible rolls.
            float tR = Random.Range(0, 100);
            if (tR >= f_strategy_NoTarget[0] && tR < f_strategy_NoTarget[1]) {
                _aiInstance = new Ai_NoTarget(this);
            }
            else if (tR >= f_strategy_FollowDelay[0] && tR < f_strategy_FollowDelay[1]) {
                _aiInstance = new Ai_Fllow_delay(this);
            }
            else if (tR >= f_strategy_AttackNearest[0] && tR < f_strategy_AttackNearest[1]) {
                _aiInstance = new AI_Attack_Nearest(this);
            }
            else if (tR >= f_strategy_SmartAttackNearest[0] && tR < f_strategy_SmartAttackNearest[1]) {
                _aiInstance = new AI_SmartAttackNearest(this);
            }
            else {
                Debug.Log("test");
            }
        }
        else {
            _aiInstance = new Ai_NoTarget(this);
        }
    }

    /// <summary>
    /// Runs on every steering step but acts only after arrival. When foods are nearby,
    /// followFoodRate is the chance of heading for a random food instead of rolling a strategy.
    /// </summary>
    void chooseTarget() {
        if (canSwitchTarget()) {
            _aiInstance = null;
            int tIdx;
            if (chooseFoods.Count > 0) {
                int tRnd = Random.Range(0f, 1f) < followFoodRate? 1:0;
                if (tRnd == 1) {
                    tIdx = Random.Range(0, chooseFoods.Count);
                    target = chooseFoods[tIdx];
                    if (target != null) {
                        targetPos = target.transform.position;
                        // Dropping the chosen food from the list keeps it from being picked again.
                        chooseFoods.RemoveAt(tIdx);
                        canSwitchTargetCheck = false;
                        return;
                    }
                    // A food destroyed since it entered the trigger reads as null in Unity, so the
                    // strategy roll is used instead.
                    chooseStrategy();
                }
                else
                    chooseStrategy();
            }
            else
                chooseStrategy();
            // The strategy writes target and targetPos on this ball, and FixedUpdate then sends
            // targetPos to the agent.
            _aiInstance.getTarget();
            canSwitchTargetCheck = false;
        }
    }

    void defaultStrategy() {
        if (target == null && nextType == E_AIBall.FollowDelay && (Random.Range(0, 100) <= aiFollowProbability * 100)) {
            target = ballController.getOtherTarget(this.gameObject, this);
            nextTm = Random.Range(aiFollowMin, aiFollowMax);
        }

        currentSpeedTemp = getBallSpeed();
        navMeshAgent.speed = currentSpeedTemp;

        bool attackChangeFollow = Random.Range(0f, 1f) < attackChangeFollowRate;

        if (pathComplete() ||
                (
                    (nextType == E_AIBall.FollowDelay && target != null && aiFTM >= nextTm) ||
                    (nextType == E_AIBall.FollowDelay && swinged && attackChangeFollow))
            ) {
            if (attackChangeFollow && swinged) {
                swinged = false;
            }
            aiFTM = 0;
            nextType = (Random.Range(0, 100) <= aiFollowProbability * 100) ? E_AIBall.FollowDelay : E_AIBall.NoTarget;
            if (nextType == E_AIBall.FollowDelay) {
                target = ballController.getOtherTarget(this.gameObject, this);
                nextTm = Random.Range(aiFollowMin, aiFollowMax);
            } else {
                targetPos = RandomFromMap(transform.position, 1);
            }
        }

        if (nextType == E_AIBall.FollowDelay && target != null) {
            Ball ball = target.GetComponent<Ball>();
            if (ball!=null && !ball.GetWillDie()) {
                targetPos = target.transform.position;
            } else if (ball == null) {
                food food = target.GetComponent<food>();
                if (food.canAiChoose) {
                    targetPos = target.transform.position;
                }
            }
            aiFTM += Time.deltaTime;
        }
    }

    /// <summary>
    /// Tutorial-mode step. It handles death, the ready phase and the last ball the same way
    /// FixedUpdate does, but never navigates; only manual control (disableAuto) runs the base
    /// physics.
    /// </summary>
    void NewGuildFixedUpdate() {
        if (Die) {
            base.FixedUpdate();
            return;
        }
        if (MainLoop.Instance.gameState == GameState.Readying || MainLoop.Instance.gameState == GameState.WillEnterReady) {
            base.FixedUpdate();
            if (navMeshAgent.enabled) {
                navMeshAgent.enabled = false;
            }
            return;
        }
        if (ballController.balls.Count == 1) {
            if (navMeshAgent.enabled) {
                navMeshAgent.enabled = false;
            }
            WinUpdate();
            return;
        }
        if (disableAuto) {
            base.FixedUpdate();
        }
    }

	/// <summary>
	/// Order matters here: the tutorial, death, ready-phase and last-ball checks each return before
	/// the guidMass override and navigation run.
	/// </summary>
	protected override void FixedUpdate() {
        if (DataRuntime.Instance.isNewGuid()) {
            NewGuildFixedUpdate();
            return;
        }
        if (Die) {
            base.FixedUpdate();
            return;
        }
        if (MainLoop.Instance.gameState == GameState.Readying || MainLoop.Instance.gameState == GameState.WillEnterReady)
        {
            base.FixedUpdate();
            if (navMeshAgent.enabled)
            {
                navMeshAgent.enabled = false;
            }
            return;
        }
        if (ballController.balls.Count == 1)
        {
            if (navMeshAgent.enabled)
            {
                navMeshAgent.enabled = false;
            }
            WinUpdate();
            return;
        }

        if (guidMass != 0 &&rb.mass != guidMass) {
            rb.mass = guidMass;
        }

        if (disableAuto) {
            base.FixedUpdate();
        } else {
            // Steering starts only once targetPos holds a real point. Re-enabling the agent after
            // a collision has disabled it also restores acceleration and angular speed to 800,
            // since OnBallCollision set both to 0.
            if (!targetPos.Equals(Vector3.negativeInfinity)) {
                if(!navMeshAgent.enabled) {
                    navMeshAgent.enabled = true;
                    navMeshAgent.acceleration = 800;
                    navMeshAgent.angularSpeed = 800;
                }

                if (pathComplete()) {
                    canSwitchTargetCheck = true;
                }

                currentSpeedTemp = getBallSpeed();
                navMeshAgent.speed = currentSpeedTemp;
                chooseTarget();
                navMeshAgent.SetDestination(targetPos);
            }
        }
	}

    public bool canSwitchTarget() {
        return canSwitchTargetCheck;
    }

    protected override void LateUpdate() {
        base.LateUpdate();
        // Pitch follows the camera while the ball's own yaw is cancelled, keeping the name and
        // flag panel facing the same way as the ball turns.
        infoGo.transform.localRotation = Quaternion.Euler(Camera.main.transform.rotation.eulerAngles.x, -transform.rotation.eulerAngles.y, 0);
    }

    /// <summary>
    /// Halts and disables the agent before the base collision response runs. FixedUpdate re-enables
    /// it on its next steering step.
    /// </summary>
    protected override void OnBallCollision(Vector3 collisionPoint, float tgMess) {
        navMeshAgent.speed = 0;
        navMeshAgent.acceleration = 0;
        navMeshAgent.angularSpeed = 0;
        navMeshAgent.enabled = false;
        base.OnBallCollision(collisionPoint, tgMess);
        target = null;

        float a_mass = rb.mass;
        // A heavier ball keeps its destination, as does any ball when only two remain and the
        // player is alive. Equal masses fall through.
        if (a_mass > tgMess) 
            return;

        if (ballController.balls.Count == 2 && ballController.PlayerIsLive())
            return;

        // Random.Range(0, 10) gives 0 to 9, so the values 6 to 9 give a 4-in-10 chance of heading
        // to a new random point near the current position.
        int tRnd = Random.Range(0, 10);
        if (tRnd > 5)
            targetPos = RandomFromMap(transform.position, 1);
    }

    public override void BallWillExit() {
        base.BallWillExit();
        navMeshAgent.enabled = false;
        infoGo.SetActive(false);
    }

    private bool pathComplete() {
        float disReamin = navMeshAgent.remainingDistance;
        // Arrival means a finished, finite path with a remaining distance above 0 and below 0.5.
        // An exact 0 or a partial path does not count.
        return !disReamin.Equals(Mathf.Infinity) && navMeshAgent.pathStatus == UnityEngine.AI.NavMeshPathStatus.PathComplete && disReamin > 0 && disReamin < 0.5f;
    }
}
