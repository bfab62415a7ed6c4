/*
 * Drives one physics ball in a Unity arena game: Start spawns the visual prefab under this object,
 * wires its named child parts, the rigidbody and the entity handle, and per-frame updates restore
 * speed and pin a dying ball downward. Hits arrive by two routes, the beSwing coroutine and
 * OnCollisionEnter; both record the hitter, set the attacked state through updateBallSe, apply an
 * impulse, set disableAuto and restart the "resume" coroutine that later returns the ball to
 * waiting. speedRate_add is the shared buff counter: addBuff raises it, autoClearSpeedRateBuff
 * counts it down, and it scales speed, the chance of a large swing, the fire effect chosen and the
 * extra impulse mass. Eating food, kills credited in BallWillExit and AddScore grow score, scale
 * and mass. Virtual hooks such as isPlayer, getQiHuoCount, OnBallCollision and GetColor return
 * neutral defaults here, and the code casts to PlayerBall or AIBall by isPlayer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;

public class Ball : MonoBehaviour
{
	/// <summary>
	/// Order matters here: handle must be fetched before _beAttack1 is touched, and the prefab must
	/// contain "Exit", "Ball_Model" and the Ball_body paths, or the chained Find calls get null and
	/// the next member access throws.
	/// </summary>
	protected virtual void Start()
	{
		// Full speed at spawn; Update refills currentSpeed at 2 units per second whenever
		// something lowers it below speed.
		this.currentSpeed = this.speed;
		// 1 means base size; AddScore later sets this to targetScale / 0.5, and Bleeding
		// multiplies decal size by it.
		this._scaledSize = 1f;
		this.ball = UnityEngine.Object.Instantiate<GameObject>(this.ballPrefab, base.transform);
		this.ball.transform.localPosition = Vector3.zero;
		this.handle = this.ball.GetComponent<BaseBallEntityHandle>();
		this.ballExit = this.ball.transform.Find("Exit");
		BallExit component = this.ballExit.GetComponent<BallExit>();
		// BallExit gets the root ball object carrying this script, not the spawned visual child.
		component.ballObject = base.gameObject;
		this.ballModel = this.ball.transform.Find("Ball_Model").gameObject;
		this.ballBody = this.ballModel.transform.Find("Ball_body").gameObject;
		this.BodyCollider = this.ballModel.transform.Find("Ball_body/ColliderExt/body").gameObject;
		
		GameObject huibang_area = this.ballModel.transform.Find("Ball_body/ColliderExt/HuiBangArea").gameObject;
		// Gives the HuiBang component on the spawned model a back-reference to this ball.
		huibang_area.GetComponent<HuiBang>()._ball = this;

		this.rb = base.GetComponent<Rigidbody>();		
		this._fPassTimeAttack = 0;
		
		// Created here, so updateChelunTexiao, removeCheLunList and beSwing must not run before
		// Start.
		_FoodList = new List<GameObject>();
		this.transingTarget=null;

		ParticleSystem component2 = this.handle._beAttack1.GetComponent<ParticleSystem>();
		// Keeps the hit particle idle until beSwing plays it.
		component2.Stop();
		this._foodScoreLimit=0f;
		this._foodScore=0f;
		_attackerCash = null;
		attackCount = 0;
		resumeTime = 0;
		killCount = 0;
		if(isPlayer()){
			updateBufferUI();
		}
	}
	public virtual void BeginGame()
	{
	}
	public virtual void beAttack()
    {

    }
	public virtual void Attack()
    {

    }
	/// <summary>
	/// HuiChen is switched on while the game is Playing or in Settlement and the ball is alive;
	/// nothing here switches it off, BallWillExit only stops its particles.
	/// </summary>
	public virtual void Update()
	{
		if(MainLoop.Instance.gameState == GameState.Playing || MainLoop.Instance.gameState == GameState.Settlement){
			if (!this.Die)
		    {
				if(!handle._HuiChen.activeSelf){
					handle._HuiChen.SetActive(true);
				}
		    }
		}
		// Example: speed 5 and currentSpeed 4 recovers in about 0.5 seconds of frames.
		if (!this.Die && this.currentSpeed < this.speed)
		{
			this.currentSpeed += Time.deltaTime * 2f;
		}	
		// Counts scaled time since Start; this class never resets it afterwards.
		this._fPassTimeAttack+=Time.deltaTime;
	}
	public virtual bool isPlayer(){
		return false;
	}
	/// <summary>
	/// Sets eWait directly, bypassing the transition rules in updateBallSe; resume uses this to end
	/// a hit.
	/// </summary>
	protected void updateStateToWait(){
		this._State = BallState.eWait;
		handle.Wait();
    }

    /// <summary>
    /// Clears and stops the object and its direct children only; each of them must carry a
    /// ParticleSystem or GetComponent yields null and the call throws. Deeper descendants are left
    /// alone.
    /// </summary>
    protected void stopPs(GameObject obj){
		ParticleSystem particleS = obj.GetComponent<ParticleSystem>();
		particleS.Clear();
		particleS.Stop();
		int childCount = obj.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
			ParticleSystem particleS2 = obj.transform.GetChild (i).GetComponent<ParticleSystem>();
			particleS2.Clear();
			particleS2.Stop();
        }
    }

	protected void startPs(GameObject obj){
		ParticleSystem particleS = obj.GetComponent<ParticleSystem>();
		particleS.Play();

		int childCount = obj.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
			ParticleSystem particleS2 = obj.transform.GetChild (i).GetComponent<ParticleSystem>();	
			particleS2.Play();
        }
    }

	/// <summary>
	/// Destroy is deferred to the end of the frame, so the children stay in place and the index
	/// loop over the original childCount stays valid.
	/// </summary>
	protected void ClearHuoShentiTeXiao(){
		int childCount = handle._huoqiuShenTiParent.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
			GameObject textObj = handle._huoqiuShenTiParent.transform.GetChild (i).gameObject;
			this.stopPs(textObj);
			Destroy(textObj);
        }
	}
	/// <summary>
	/// Stops every effect under _huobaParent without destroying any, so updateHuobaTexiao can
	/// replay one of them.
	/// </summary>
	protected void ClearHuobaTeXiao(){
		int childCount = handle._huobaParent.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
			GameObject textObj = handle._huobaParent.transform.GetChild (i).gameObject;
			this.stopPs(textObj);
        }
	}
	protected void StartHuobaTeXiao(GameObject obj){
		this.startPs(obj);
	}
	public virtual bool canSwing(){
		return false;
	}
	/// <summary>
	/// Transition rules: eWin is always accepted; from eWait any input is accepted; from eBeAttack
	/// or eSwing only eSwing is accepted; from any other state everything is refused. Example: a
	/// ball already in eBeAttack given eBeAttack returns false and does not replay the hit
	/// animation.
	/// </summary>
	public bool updateBallSe(BallState inputState){
		if (inputState == BallState.eWin) {
			this._State = inputState;
		} else {
			switch (this._State) {
			case BallState.eWait :
				this._State = inputState;
				break;
			case BallState.eBeAttack :
				if (inputState != BallState.eSwing) {
					return false;
				}
				this._State = inputState;
				break;
			case BallState.eSwing :
				if (inputState != BallState.eSwing) {
					return false;
				}
				this._State = inputState;
				break;
			default :
				return false;
			}
		}
		// Plays the animation for the resulting state; an accepted eWait plays nothing.
		switch (this._State) {
		case BallState.eBeAttack:
			handle.BeAttack();
			break;
		case BallState.eSwing:
			handle.Swing();
			break;
		case BallState.eWin:
			handle.Win();
			break;
		}
		return true;
	}
	/// <summary>
	/// With force set and a non-empty list, each surviving food holder is unparented keeping its
	/// world pose, and its "food" child is shown only if that food has an owning ball assigned. The
	/// list is cleared afterwards; with force false nothing happens.
	/// </summary>
	public void updateChelunTexiao(bool force){
		if (force && _FoodList.Count != 0) {
			for(int i=0;i<_FoodList.Count;i++){
				if(_FoodList[i]){
					_FoodList[i].transform.SetParent(null, true);
					_FoodList[i].transform.Find("food").gameObject.SetActive(_FoodList[i].transform.Find("food").GetComponent<food>()._ball);
				}
				
			}
			_FoodList.Clear();	
		}
	}
	protected virtual void FixedUpdate()
	{
		// A dying ball has its velocity overwritten every physics step to fall straight down,
		// cancelling any impulse.
		if (Die) {
			rb.velocity = new Vector3(0, -10, 0);
			return;
		}
	}
	/// <summary>
	/// Kinematic freezes the body against further forces; the state check makes the Win animation
	/// play once.
	/// </summary>
	public void WinUpdate()
	{
		rb.velocity = Vector3.zero;
		rb.isKinematic = true;
		if (this._State != BallState.eWin) {
			this.updateBallSe (BallState.eWin);
		}
	}
	/// <summary>
	/// Only the first two drops (or any type 1 drop) get an owner and a world scale of about 1.
	/// Example: lossyScale.y 2 with localScale 1 gives localScale 0.5. _dropCount is never reset
	/// here, so later type 0 drops keep no owner.
	/// </summary>
	private void foodGenarateCheck(GameObject food , int type){
		bool result = false;
		this._beAttackCountCache ++;
		if (this._dropCount < 2 || type == 1) {
			result = true;
			food.transform.localScale=Vector3.one / food.transform.lossyScale.y;
			global::food _food = food.GetComponent<global::food>();
			_food._ball = this;
			if (type == 1) {
				food.GetComponent<Rigidbody>().isKinematic = false;
			}
			this._dropCount++;
			this._beAttackCountCache = 0;
		}
		// Every dropped food starts hidden; updateChelunTexiao re-enables it only when an owner
		// was set.
		food.SetActive (false);
	}
	protected virtual void LateUpdate()
	{
		
	}
	/// <summary>
	/// Lowers attackRate_add by 1 every 0.2 seconds until it reaches zero; restarting by name lets
	/// addBuff cancel it with StopCoroutine(string). Example: 3 reaches 0 after 0.6 seconds.
	/// </summary>
	public IEnumerator autoClearAttackSpeedBuff()
	{
		if(DataRuntime.Instance.isNewGuid()){
			yield return new WaitForSeconds(guidClearDertaTime);
		} else {
			yield return new WaitForSeconds(0.2f);
		}
		this.attackRate_add--;
		if(this.attackRate_add>0){
			StartCoroutine ("autoClearAttackSpeedBuff");
		}
	}
	/// <summary>
	/// In the guide an extra 0.2 seconds is waited first. A player spends 1 second per step and
	/// feeds the remaining count to ctd; others spend 0.8. Example: an AI at 3 reaches 0 after 2.4
	/// seconds.
	/// </summary>
	public IEnumerator autoClearSpeedRateBuff()
    {
		if(DataRuntime.Instance.isNewGuid()){
			yield return new WaitForSeconds(guidClearDertaTime);
		}
		if(this.isPlayer()){
			var _this = (PlayerBall)this;
			_this.ctd.setDurTime(1f,(int)this.speedRate_add-1);
			yield return new WaitForSeconds(1f);
		} else {
			yield return new WaitForSeconds(0.8f);
		}
		this.speedRate_add--;
		updateBufferUI();
		updateHuobaTexiao();
		if(this.speedRate_add>0){
			StartCoroutine ("autoClearSpeedRateBuff");
		}
    }
	/// <summary>
	/// Clamps the buff to 10 in place, then adds 10% of currentSpeed per point. Example:
	/// currentSpeed 5 and buff 4 give 7; the cap doubles speed.
	/// </summary>
	protected float getBallSpeed(){
		if(this.speedRate_add>SPEEDRATE_VIEW_ADD_MAX){
			this.speedRate_add = SPEEDRATE_VIEW_ADD_MAX;
		}
		return this.currentSpeed+this.speedRate_add*0.1f*this.currentSpeed;
	}	
	public bool canHuoBaShow(){
		return speedRate_add>=4f;
	}
	/// <summary>
	/// Chance in percent is buff * 10, capped at 100. Example: buff 3 gives a 30% chance; buff 0
	/// never succeeds because the roll is never below 0.
	/// </summary>
	public bool canSwingLargeImpluse(){

		float rate_percent=0f;
		if(this.speedRate_add>SPEEDRATE_VIEW_ADD_MAX){
			rate_percent = 100;
		} else {
			rate_percent = this.speedRate_add*100/SPEEDRATE_VIEW_ADD_MAX;
		}
		float roll = UnityEngine.Random.Range(0f,100f);
		return roll<rate_percent;
	}
	/// <summary>
	/// Looks the HUD up by name on every call, so the PlayerEvent/HUD/buffCount/bg/Text path must
	/// exist; progress is the buff divided by getQiHuoCount.
	/// </summary>
	protected void updateBufferUI(){
		if(isPlayer()){
			GameObject speedUpNotife = GameObject.Find("PlayerEvent").transform.Find("HUD").Find("buffCount").Find("bg").gameObject;
			speedUpNotife.transform.Find("Text").GetComponent<Text>().text="x"+(this.speedRate_add);
			PlayerBall _this = (PlayerBall)this;
			_this.setProgress(speedRate_add/getQiHuoCount());
		}
    }
	/// <summary>
	/// Picks the effect by truncating the buff for values from 0 up to but excluding 8, e.g. 3.5
	/// plays index 3; values above 8 use index 7.
	/// </summary>
	public void updateHuobaTexiao(){
		if(this.speedRate_add>=0f && this.speedRate_add<8f){
			this.ClearHuobaTeXiao();
			GameObject textObj = handle._huoba[(int)this.speedRate_add];
			this.StartHuobaTeXiao(textObj);
		} else if(this.speedRate_add>8f) {
			this.ClearHuobaTeXiao();
			GameObject textObj = handle._huoba[7];
			this.StartHuobaTeXiao(textObj);
		}
	}
    /// <summary>
    /// Both buffs rise by the same amount, and each decay coroutine is stopped and restarted so the
    /// countdown waits from the latest gain.
    /// </summary>
    public void addBuff(float add){
		this.StopCoroutine ("autoClearAttackSpeedBuff");
		this.attackRate_add+=add;
		StartCoroutine ("autoClearAttackSpeedBuff");

		this.StopCoroutine ("autoClearSpeedRateBuff");
		this.speedRate_add+=add;
		updateBufferUI();
		StartCoroutine ("autoClearSpeedRateBuff");
		// The player's super-fire counter rises on every gain that leaves the buff at 3 or more;
		// the map record keeps the highest whole buff reached.
		if(speedRate_add>=3f && this.isPlayer()){
			DataRuntime.Instance._super_fire_countTemp++;
		}
		if(this.isPlayer() && DataRuntime.Instance._mapFireCount<speedRate_add){
			DataRuntime.Instance._mapFireCount = (int)speedRate_add;
		}
        this.updateHuobaTexiao();
    }
	/// <summary>
	/// Needs an "Audio" child holding swing, levelup, zhongji and Boom sources.
	/// </summary>
	private void StopAllAudio(){
		base.transform.Find("Audio").Find("swing").GetComponent<AudioSource>().Stop();
		base.transform.Find("Audio").Find("levelup").GetComponent<AudioSource>().Stop();
        base.transform.Find("Audio").Find("zhongji").GetComponent<AudioSource>().Stop();
        base.transform.Find("Audio").Find("Boom").GetComponent<AudioSource>().Stop();
	}
	/// <summary>
	/// Threshold for a super swing in beSwing and the divisor of the player's progress bar.
	/// </summary>
	public virtual int getQiHuoCount(){
		return 0;
	}
	/// <summary>
	/// Runs on the ball being hit, with other as the swinger. The swinger's buff rises before the
	/// large-swing roll, so this hit counts toward its own chance: a swinger at 3 rolls with buff
	/// 4, a 40% chance.
	/// </summary>
	public IEnumerator beSwing(Ball other){		
		beAttack();
		other.Attack();
		other.addBuff(1f);
		other.attackCount++;

		// An AI swinger is marked as having swung and, with probability
		// beAttackChangeStrategyRate, allowed to reconsider its target.
		if(!other.isPlayer()){
			var other_ai = (AIBall)other;
			other_ai.swinged = true;
			if(UnityEngine.Random.Range(0f,1f)<beAttackChangeStrategyRate){
				other_ai.canSwitchTargetCheck = true;
			}
		}
		// A dying ball still credits the swinger above but gets no sound, force or food drop.
		if(this.GetWillDie()){
			yield break;
		}
		this._attackerCash = other;
		if(Setting.canMusic() && MainLoop.Instance.gameState == GameState.Playing){
			other.transform.Find("Audio").Find("swing").GetComponent<AudioSource>().Play();
		}
		if (this.isPlayer() && Setting.canVibrate()) {
			MMVibrationManager.Haptic(HapticTypes.MediumImpact);
		} else if (other.isPlayer () && Setting.canVibrate () && !other.canSwingLargeImpluse ()) {
			MMVibrationManager.Haptic (HapticTypes.MediumImpact);
		}
		if(Setting.canMusic() && MainLoop.Instance.gameState == GameState.Playing){
			this.transform.Find("Audio").Find("Boom").GetComponent<AudioSource>().Play();
		}
		// After the delay the swinger may have been destroyed; Unity's overloaded == null catches
		// that.
		yield return new WaitForSeconds(0.15f);
		if (other == null) {
			yield break;
		}
		{
			ParticleSystem particleSystem = this.handle._beAttack1.GetComponent<ParticleSystem>();
			particleSystem.Clear();
		    particleSystem.Stop();
			particleSystem.Play();
		}
		this.BodyLargeBySwing();
		this.lastCollisionBall = other.gameObject;
		float por = other.gameObject.transform.localRotation.eulerAngles.y;
		float mass_swinger = other.gameObject.GetComponent<Rigidbody>().mass;
		float mass_self = this.rb.mass;
		// Cancels any pending resume so the earlier hit cannot end this one early.
		this.StopCoroutine ("resume");
		this.disableAuto = true;
		this.OnBallCollision (new Vector3 (0, 1f, 0), mass_self);
		this.rb.velocity = Vector3.zero;
		{
			// Impulse mass starts at the swinger's mass and grows on a large swing.
			float cal_mass = mass_swinger;
			if(other.canSwingLargeImpluse()){
				if(other.speedRate_add>=0f && other.speedRate_add<8f){
					this.ClearHuoShentiTeXiao();
					GameObject huoqiuPrefab = handle._huoqiuShenTi[(int)other.speedRate_add];
					GameObject huoqiu = Instantiate(huoqiuPrefab, handle._huoqiuShenTiParent.transform);
					huoqiu.transform.localPosition = Vector3.zero;
					if(other.isPlayer()){
						Debug.Log("choose"+(int)other.speedRate_add);
					}
				} else if(other.speedRate_add>8f) {
					this.ClearHuoShentiTeXiao();
					GameObject huoqiuPrefab = handle._huoqiuShenTi[7];
					GameObject huoqiu = Instantiate(huoqiuPrefab, handle._huoqiuShenTiParent.transform);
					huoqiu.transform.localPosition = Vector3.zero;
					if(other.isPlayer()){
						Debug.Log("choose"+(int)other.speedRate_add);
					}
				}
				other.attackCount = 0;
				updateBufferUI();
				// Example: swinger mass 1.2, own mass 1, buff 4 gives cal_mass 1.2 + 0.2 = 1.4.
				cal_mass += mass_self*other.speedRate_add*0.05f;
				// Super swing: the swinger loses 2 buff points and cal_mass grows by 30%.
				// resumeTime uses the reduced buff, 0.102 s per point, capped at 1.8; e.g. buff 4
				// becomes 2, cal_mass 1.82, resumeTime 0.204.
				if(other.speedRate_add>=getQiHuoCount()){
					other.speedRate_add-=2f;
					updateHuobaTexiao();
					cal_mass*=1.3f;
					this.resumeTime = 0.102f*other.speedRate_add;
					if(this.resumeTime>1.8f){
						this.resumeTime = 1.8f;
					}
					this.superBeSwing = true;
					DataRuntime.Instance._super_attack_count++;
				}
				if(Setting.canMusic() && MainLoop.Instance.gameState == GameState.Playing){
					other.StopAllAudio();
					other.transform.Find("Audio").transform.Find("zhongji").GetComponent<AudioSource>().Play();
				}
				if(other.isPlayer() && Setting.canVibrate()){
					MMVibrationManager.Haptic(HapticTypes.HeavyImpact);
				}
			}
			// Magnitude is collisionSpeed * (0.5 + cal_mass) * cal_mass, aimed along the swinger's
			// y rotation. Example: collisionSpeed 10 and cal_mass 1.82 give about 42.2.
			Vector3 swingForce = MyMath.GetImpuseByAngles(por, other.collisionSpeed*(1.5f+(cal_mass-1f))*cal_mass);
			if(other.isPlayer()){
				Debug.Log("player swing force:"+swingForce+"cal_mass="+cal_mass+"other.collisionSpeed="+other.collisionSpeed+"y="+por);
			} else {
				Debug.Log("Ai swing force:"+swingForce+"cal_mass="+cal_mass+"other.collisionSpeed="+other.collisionSpeed+"y="+por);
			}
			this.rb.AddForce(swingForce, ForceMode.Impulse);
		}
		// May be refused if this ball is mid-swing; the impulse above is applied either way.
		updateBallSe(BallState.eBeAttack);
		// At most one food holder is spawned while earlier ones are still listed; resume releases
		// them through updateChelunTexiao.
		if(_FoodList.Count==0){
        	var _tempCH = Instantiate(chelunYinPrefab, this.transform);
        	_tempCH.transform.localPosition = Vector3.zero;
			_tempCH.transform.rotation = Quaternion.identity;
			int type = 0;
        	foodGenarateCheck(_tempCH.transform.Find("food").gameObject,type);
        	this._FoodList.Add(_tempCH);
			if(type == 1){
				this.updateChelunTexiao(true);
			}
		}
		// resume waits resumeTime when a super swing set it, otherwise 0.34 seconds.
		this.StartCoroutine ("resume");
		this.Bleeding ();
	}
	/// <summary>
	/// Runs for every contact with a ball tagged Ball or Player; that object must carry a Ball
	/// component. Unlike beSwing it plays no sound and drops no food.
	/// </summary>
	private void OnCollisionEnter(Collision collision) {
		Ball _temp_other_ball_script = collision.gameObject.GetComponent<Ball>();
		if (collision.gameObject.CompareTag ("Ball") || collision.gameObject.CompareTag ("Player")) {
			if(!_temp_other_ball_script.GetWillDie()){
				this.BodyLargeBySwing();
				
				this.StopCoroutine("resume");
				// Recorded so BallWillExit can credit the kill to the last ball touched.
				this.lastCollisionBall = collision.gameObject;
				float por = collision.gameObject.transform.localRotation.eulerAngles.y;
				float mass_swinger = collision.gameObject.GetComponent<Rigidbody>().mass;
				float mass_self = this.rb.mass;
				Vector3 collisionPoint = Vector3.zero;
				if (collision.contacts.Length > 0)
				{
					var contact = collision.contacts[0];
					collisionPoint = contact.point;
					// Raises a static value shared by every BallController by 0.005 for each
					// collision that reports contacts; both colliding balls run this.
					BallController.f_scale_speed_add += 0.005f;
				}

				this.disableAuto = true;
				this.OnBallCollision(new Vector3(collisionPoint.x,1f, collisionPoint.z ),mass_self);
				this.rb.velocity = Vector3.zero;


				this.updateBallSe(BallState.eBeAttack);

				Transform trans = collision.gameObject.transform;
				// When MyMath.GetAngle reports the headings within 20 degrees of parallel or
				// opposite, the push direction becomes the flat line from the other ball to this
				// one instead of the other ball's heading.
				float rotationAngle = MyMath.GetAngle(this.transform.rotation.eulerAngles.y, trans.rotation.eulerAngles.y);
				float angelLimit = 20f;
				if(rotationAngle<angelLimit || rotationAngle>180f-angelLimit){
					Vector3 targetDir = new Vector3(this.transform.position.x - trans.position.x, 0, this.transform.position.z - trans.position.z);
                    float angle = Quaternion.LookRotation(targetDir).eulerAngles.y;
					por = angle;
				}
				
				float min = Mathf.Min(mass_self,mass_swinger);
				// Example: collisionSpeed 10 with masses 1 and 1.5 gives an impulse of 10 * 0.5 *
				// 1 = 5.
				float cal_collisionSpeed = this.collisionSpeed*0.5f*min;
				
				this.rb.AddForce(MyMath.GetImpuseByAngles(por,cal_collisionSpeed) ,ForceMode.Impulse);
				if(isPlayer()){
					Debug.Log("ai collide:"+(MyMath.GetImpuseByAngles(por,cal_collisionSpeed)));
				}
				this.StartCoroutine ("resume");				
			}
		}
	}
	/// <summary>
	/// DOKill stops a running pulse so repeated hits restart from the current scale; the body grows
	/// to 1.15 over 0.08 seconds, then returns to 1 over 0.15.
	/// </summary>
	private void BodyLargeBySwing(){
		var ball_body = this.ballBody.transform;
		ball_body.DOKill();
		DG.Tweening.ShortcutExtensions.DOScale(ball_body,Vector3.one*1.15f,0.4f/5)
		.OnComplete(()=>{
			ball_body.DOScale(Vector3.one,0.15f);
		});
	}
    /// <summary>
    /// Ends a hit: a dying ball waits one frame, otherwise resumeTime or 0.34 seconds. It then
    /// clears resumeTime, releases dropped food, returns to eWait, removes the body fire effects
    /// and hands control back.
    /// </summary>
    IEnumerator resume()
	{
		if(Die){
			yield return null;
		} else if(this.resumeTime>0f){
			yield return new WaitForSeconds(this.resumeTime);
		} else {
			yield return new WaitForSeconds(0.34f);
		}
		this.resumeTime=0;
		updateChelunTexiao(true);
		this.updateStateToWait();
		this.ClearHuoShentiTeXiao();
		this.disableAuto = false;
	}

	/// <summary>
	/// Layer 19 is ignored. Food becomes edible only once its owning ball has left its trigger, so
	/// a ball cannot eat its own drop while still overlapping it.
	/// </summary>
	public virtual void OnTriggerExit(Collider other){
		if (other.gameObject.layer == 19)
	    {
	        return;
	    }
		if (other.CompareTag ("food")) {
		    if (other.GetComponent<food>()._ball == this) {
		        other.gameObject.GetComponent<food>().canEat = true;
		    }
		}
	}
	/// <summary>
	/// died guards against reporting the same death to the controller twice; it is separate from
	/// Die, which BallWillExit sets.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 19)
		{
			return;
		}
		if ((other.CompareTag("OceanDie") || other.CompareTag("OceanDieMagma")) && !this.died)
		{
			this.died = true;
			this.ballController.BallDie(base.gameObject);
			return;
		}
		if (other.CompareTag("food") && !this.died)
		{
			food chi = other.gameObject.GetComponent<food>();
			bool canChi = chi.canEat;
			// Eating adds one food point and two buff points and destroys the food's parent holder
			// after removing it from the list.
			if (canChi)
			{
				this._foodScore+=1f;
			    this.addBuff(2f);
			    this.removeCheLunList(other.transform.parent.gameObject);
			    UnityEngine.Object.Destroy(other.transform.parent.gameObject);
				if(Setting.canMusic() && MainLoop.Instance.gameState == GameState.Playing){
					base.transform.Find("Audio").Find("levelup").GetComponent<AudioSource>().Play();
				}
			    this.AddScore(1, null);
			}
			
		}
	}

	/// <summary>
	/// Makes up to 100 attempts. When dertaValue is positive, a point is accepted only if NavMesh
	/// rays of that length along -x, +x, -z and +z hit no edge. A failed sample returns the zero
	/// vector at once, and 100 rejected points also return zero, which callers cannot tell from a
	/// real origin.
	/// </summary>
	public static Vector3 StaticRandomFromMap(Vector3 center, float dertaValue, float range)
	{
		for (int i = 0; i < 100; i++) {
		    Vector3 targetPosition = Vector3.zero;
		    if (StaticRandomPoint (center, range, out targetPosition)) {
		        if (dertaValue > 0) {
		            Vector3 temp = new Vector3 (targetPosition.x - dertaValue, targetPosition.y, targetPosition.z);
		            UnityEngine.AI.NavMeshHit hit;
		            UnityEngine.AI.NavMesh.Raycast (targetPosition, temp, out hit, 1);
		            if (!hit.hit) {
		                temp = new Vector3 (targetPosition.x + dertaValue, targetPosition.y, targetPosition.z);
		                UnityEngine.AI.NavMesh.Raycast (targetPosition, temp, out hit, 1);
		                if (!hit.hit) {
		                    temp = new Vector3 (targetPosition.x, targetPosition.y, targetPosition.z - dertaValue);
		                    UnityEngine.AI.NavMesh.Raycast (targetPosition, temp, out hit, 1);
		                    if (!hit.hit) {
		                        temp = new Vector3 (targetPosition.x, targetPosition.y, targetPosition.z + dertaValue);
		                        UnityEngine.AI.NavMesh.Raycast (targetPosition, temp, out hit, 1);
		                        if (!hit.hit) {
		                            return targetPosition;
		                        }
		                    }
		                }
		            }
		        } else 
		        {
		            return targetPosition;
		        }
		    } else {
		        return targetPosition;
		    }
		}
		return Vector3.zero;
	}
	/// <summary>
	/// Same search as StaticRandomFromMap, sampling within this ball's positionRange with a default
	/// edge margin of 1.
	/// </summary>
	protected  Vector3 RandomFromMap(Vector3 center, float dertaValue = 1f)
	{
		for (int i = 0; i < 100; i++) {
		    Vector3 targetPosition = Vector3.zero;
		    if (RandomPoint (center, this.positionRange, out targetPosition)) {
		        if (dertaValue > 0) {
		            Vector3 temp = new Vector3 (targetPosition.x - dertaValue, targetPosition.y, targetPosition.z);
		            UnityEngine.AI.NavMeshHit hit;
		            UnityEngine.AI.NavMesh.Raycast (targetPosition, temp, out hit, 1);
		            if (!hit.hit) {
		                temp = new Vector3 (targetPosition.x + dertaValue, targetPosition.y, targetPosition.z);
		                UnityEngine.AI.NavMesh.Raycast (targetPosition, temp, out hit, 1);
		                if (!hit.hit) {
		                    temp = new Vector3 (targetPosition.x, targetPosition.y, targetPosition.z - dertaValue);
		                    UnityEngine.AI.NavMesh.Raycast (targetPosition, temp, out hit, 1);
		                    if (!hit.hit) {
		                        temp = new Vector3 (targetPosition.x, targetPosition.y, targetPosition.z + dertaValue);
		                        UnityEngine.AI.NavMesh.Raycast (targetPosition, temp, out hit, 1);
		                        if (!hit.hit) {
		                            return targetPosition;
		                        }
		                    }
		                }
		            }
		        } else 
		        {
		            return targetPosition;
		        }
		    } else {
		        return targetPosition;
		    }
		}
		
		return Vector3.zero;
	}
	/// <summary>
	/// Called before the velocity reset with the contact point (y forced to 1), or with (0, 1, 0)
	/// from beSwing, plus this ball's mass.
	/// </summary>
	protected virtual void OnBallCollision(Vector3 collisionPoint, float targetMess)
	{
	}
	public virtual void DidDie()
	{
		this.ClearHuobaTeXiao ();
	}
	/// <summary>
	/// Runs once per ball. If the last ball touched is still alive, it gains the victim's score
	/// plus one (a victim at 4 adds 5), a kill, AddScore, and 3 buff points. The body collider then
	/// becomes a trigger so it no longer blocks other balls.
	/// </summary>
	public virtual void BallWillExit()
	{
		if (this.Die)
		{
			return;
		}
		this.Die = true;
		this.ballInfoItem.bDie = true;
		if (this.lastCollisionBall != null)
		{
			Ball lastBall = this.lastCollisionBall.GetComponent<Ball>();
			this.killerBallInfoItem = lastBall.ballInfoItem;
			if (lastBall.GetWillDie() == false) {
				int targetScore = this.scoreNumber + 1;
				lastBall.scoreNumber += targetScore;
				lastBall.killCount+=1;
				// Static, so it counts credited kills across every ball; killCheck uses it for the
				// first kill of the match.
				killCountTotal+=1;
				lastBall.killCheck();
				lastBall.ballInfoItem.killed+=1;
				lastBall.AddScore(targetScore,this);
				lastBall.speedRate_add+=3f;
				lastBall.updateHuobaTexiao();
			}
		}
		CapsuleCollider cpl = BodyCollider.GetComponent<CapsuleCollider>();
		cpl.isTrigger = true;
		ParticleSystem particleSystem = this.handle._beAttack1.GetComponent<ParticleSystem>();
		particleSystem.Stop();
		ParticleSystem particleSystem2 = this.handle._HuiChen.GetComponent<ParticleSystem>();
		particleSystem2.Stop();
	}

	public bool GetWillDie()
	{
		return this.Die;
	}
	public virtual bool Ignore()
	{
		return false;
	}
	/// <summary>
	/// Tries up to 300 random points inside a sphere of radius r, snapping each to NavMesh area
	/// mask 1 within 1 unit; after all fail it returns false and the zero vector.
	/// </summary>
	public static bool StaticRandomPoint(Vector3 center, float r, out Vector3 result)
	{
		for (int i = 0; i < 300; i++)
		{
			Vector3 randomPoint = center + UnityEngine.Random.insideUnitSphere * r;
			UnityEngine.AI.NavMeshHit hit;
			if (UnityEngine.AI.NavMesh.SamplePosition(randomPoint, out hit,1f,1))
			{
				result = hit.position;
				return true;
			}
		}
		result = Vector3.zero;
		return false;
	}
	private bool RandomPoint(Vector3 center, float r, out Vector3 result)
	{
		for (int i = 0; i < 300; i++)
		{
			Vector3 randomPoint = center + UnityEngine.Random.insideUnitSphere * r;
			UnityEngine.AI.NavMeshHit hit;
			if (UnityEngine.AI.NavMesh.SamplePosition(randomPoint, out hit,1f,1))
			{
				result = hit.position;
				return true;
			}
		}
		result = Vector3.zero;
		return false;
	}
	public virtual void MultipileChild(float widthMultiplier)
	{
	}

	/// <summary>
	/// Size follows scoreNumber: targetScale = 0.5 + scoreNumber * scaleRate. Example: scoreNumber
	/// 10 and scaleRate 0.05 give 1.0 and _scaledSize 2, and the exit's y scale becomes max(0.6 /
	/// 1.0, 0.5) = 0.6.
	/// </summary>
	protected virtual void AddScore(float score, Ball targetBall)
	{
		
		float targetScale = 0.5f+scoreNumber*scaleRate;
		_scaledSize = targetScale/0.5f;
		var scale_real = Vector3.one*targetScale;
		// Growth stops once 1.2 times the world scale would reach 2.5; beyond that the ball keeps
		// its last scale and exit size.
		if(this.transform.lossyScale.y*1.2f<2.5f){
			this.transform.DOScale(scale_real*1.2f,0.15f)
			.OnComplete(()=>{
				this.transform.DOScale(scale_real,0.15f);
			});
			this.ballExit.localScale = new Vector3(1f,Mathf.Max(0.6f/targetScale,0.5f),1f);
		}
		
		// Mass grows linearly with score, which raises both impulses given and resistance in
		// collisions.
		this.rb.mass = 1f + scoreNumber * messRate;
		float widthMultiplier = 1f + this.scoreNumber * scaleRate;
		this.MultipileChild(widthMultiplier);
		ParticleSystem _heilunParticle = this.handle._HuiChen.GetComponent<ParticleSystem>();
		ParticleSystem.MainModule main = _heilunParticle.main;
		ParticleSystem.EmissionModule emissionModule = _heilunParticle.emission;
        var _transScale = ballModel.transform;
		_transScale.DOKill();
		// Pulses the model to 1.25 over 0.28 seconds and back over 0.18; DOKill first stops an
		// earlier pulse.
		var sequence = DOTween.Sequence();
		sequence.Append(_transScale.DOScale(Vector3.one*1.25f, 0.7f/2.5f));
		sequence.Append(_transScale.DOScale(Vector3.one, 0.45f/2.5f));
	}

	public void removeCheLunList(GameObject go){
		this._FoodList.Remove(go);
	}
	/// <summary>
	/// Climbs from body through ColliderExt, Ball_body, Ball_Model and the spawned prefab to the
	/// ball root; the five parent steps match the path Start uses.
	/// </summary>
	public static GameObject getBallGameObjWithBodyCollider(Collider other){
		return other.gameObject.transform.parent.parent.parent.parent.parent.gameObject;
	}
	/// <summary>
	/// Player only, with music enabled. "First Blood" depends on the match-wide total, the rest on
	/// this ball's own count; a player's first kill after someone else's gets no notice.
	/// </summary>
	public void killCheck(){
		if(!Setting.canMusic() || !this.isPlayer()){
			return;
		}
		var _UI_ElementHolder = GameObject.Find("PlayerEvent").GetComponent<UI_ElementHolder>();
		if (Ball.killCountTotal == 1)
		{
			GameObject.Find("Audio").transform.Find ("firstblood").GetComponent<AudioSource> ().Play ();
			_UI_ElementHolder.KillNotif.GetComponent<Text>().text = "First Blood";
			_UI_ElementHolder.KillNotif.SetActive(true);
			Animation ani2 = _UI_ElementHolder.KillNotif.GetComponent<Animation>();
			ani2.Play("AttackNotification", PlayMode.StopAll);
		} else if (this.killCount == 2) {
			GameObject.Find("Audio").transform.Find ("doubleKill").GetComponent<AudioSource> ().Play ();
			_UI_ElementHolder.KillNotif.GetComponent<Text>().text = "Double Kill";
			_UI_ElementHolder.KillNotif.SetActive(true);
			Animation ani2 = _UI_ElementHolder.KillNotif.GetComponent<Animation>();
			ani2.Play("AttackNotification", PlayMode.StopAll);
		} else if (this.killCount == 3) {
			GameObject.Find("Audio").transform.Find ("tripleKill").GetComponent<AudioSource> ().Play ();
			_UI_ElementHolder.KillNotif.GetComponent<Text>().text = "Triple Kill";
			_UI_ElementHolder.KillNotif.SetActive(true);
			Animation ani2 = _UI_ElementHolder.KillNotif.GetComponent<Animation>();
			ani2.Play("AttackNotification", PlayMode.StopAll);
		} else if (this.killCount > 3) {
			GameObject.Find("Audio").transform.Find ("legendary").GetComponent<AudioSource> ().Play ();
			_UI_ElementHolder.KillNotif.GetComponent<Text>().text = "Legendary";
			_UI_ElementHolder.KillNotif.SetActive(true);
			Animation ani2 = _UI_ElementHolder.KillNotif.GetComponent<Animation>();
			ani2.Play("AttackNotification", PlayMode.StopAll);
		}
	}
	/// <summary>
	/// Places the decal 0.5 above the ball with a random yaw; the int overload Random.Range(1, 2)
	/// returns 1, so the decal's scale is multiplied by _scaledSize.
	/// </summary>
	protected virtual void Bleeding(){
		var dI = GameObject.Instantiate(DiHolder.Instance.di,GameObject.Find("Bleeding").transform);
		var posRef = this.transform.position;	
		dI.transform.position = new Vector3(posRef.x,posRef.y+0.5f,posRef.z);
		Vector3 typeArr = dI.transform.rotation.eulerAngles;
		typeArr+=new Vector3(0,UnityEngine.Random.Range(0f,360f),0f);
		dI.transform.rotation=Quaternion.Euler(typeArr);
		dI.transform.localScale *= UnityEngine.Random.Range(1, 2)*this._scaledSize;
		dI.GetComponent<SpriteRenderer>().color = GetColor();
	}
	/// <summary>
	/// All-zero color, i.e. transparent black, unless overridden.
	/// </summary>
	protected virtual Color GetColor(){
		return new Color();
	}

	/// <summary>
	/// Step interval for buff decay during the guide.
	/// </summary>
	private static float guidClearDertaTime = 0.2f;
	public static int[] addScaleConfig = new int[] {
		1,2,4,8,12,16,20,24,28
	};
	public float currentSpeedTemp;
	protected float currentSpeed;
	public float realAttackRate;
	public float speed;
	/// <summary>
	/// Radius used by RandomFromMap.
	/// </summary>
	public float positionRange = 10f;
	public float guidMass;
	public float TailMultiplying;
	/// <summary>
	/// Base impulse strength this ball delivers as a swinger and receives on contact.
	/// </summary>
	public float collisionSpeed;
	public float f_cal_collision_speed;
	public float scaleRate;
	public float messRate;
	public GameObject ballPrefab;
	public GameObject chelunYinPrefab;
	public GameObject lastCollisionBall;
	public BallController ballController;
	public BallInfoItem ballInfoItem;
	public BallInfoItem killerBallInfoItem;
	protected Rigidbody rb;
	/// <summary>
	/// Set while a hit is being resolved and cleared by resume.
	/// </summary>
	protected bool disableAuto;
	public float cacheSpeed;
	/// <summary>
	/// Delay resume waits after a super swing; 0 falls back to 0.34 seconds.
	/// </summary>
	public float resumeTime;
	protected bool Die;
	protected bool died;
	protected float dieTimeOff;
	public GameObject ball;
    protected GameObject ballModel;
	protected GameObject ballBody;
	protected GameObject ballFace;
    public GameObject BodyCollider;
	protected Transform ballExit;
	public int scoreNumber;
	public int killCount;
	public static int killCountTotal;
	public float fTimePerAttack;
	/// <summary>
	/// Food holders spawned by hits on this ball, still parented to it until released.
	/// </summary>
	private List<GameObject> _FoodList;
	public BallState _State;
	public int _dropCount;
	public int _beAttackCountCache;
	public float _fPassTimeAttack;
	public ZwillingePile transingTarget;
	private BaseBallEntityHandle handle;
	public float _foodScore;
	public float _foodScoreLimit;	
	public int n_beAttackCount;
	public float attackRate_add;
	/// <summary>
	/// Shared buff counter; getBallSpeed clamps it to SPEEDRATE_VIEW_ADD_MAX.
	/// </summary>
	public float speedRate_add;
	public const float SPEEDRATE_VIEW_ADD_MAX = 10f;
    public int attackCount;
	public Ball _attackerCash;
	public bool superBeSwing = false;
	/// <summary>
	/// Probability from 0 to 1 that an AI swinger gets canSwitchTargetCheck set.
	/// </summary>
	public float beAttackChangeStrategyRate = 0;
    public float _scaledSize;
}
