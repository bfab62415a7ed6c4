/*
 * Manages the competing balls. Update shrinks the map box, and the object named "Bleeding", while
 * more than one ball remains and the map is above 30% of its starting scale on x or z, and it sets
 * the local nav mesh builder's disable flag to match. Begin starts every ball, releases each
 * non-player ball after a random delay, and rebuilds ballInfoList. AI balls ask getOtherTarget for
 * a food or ball to chase, and BallDie removes a ball from balls. End and Win read the remaining
 * count and the player's state. Start must run first, since it fetches the nav mesh builder and
 * records the original map scale.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


/// <summary>
/// 球的管理
/// </summary>
public class BallController : MonoBehaviour {
	public List<GameObject> balls = new List<GameObject> ();
	public GameObject playerBall;
	public GameObject mapBox;
	public string killerName;
	private LocalNavMeshBuilder localNavMesh;
	public List<BallInfoItem> ballInfoList = new List<BallInfoItem>();
	public List<BallInfoItem> killBallInfoList = new List<BallInfoItem> ();

	private Vector3 originMapScale;
	private float timeAdd;

	public bool scaleMap;
	public float f_passtime;
	/// <summary>
	/// Static, so it is shared by every instance. Update resets it to 0 once f_passtime passes one
	/// second, so a boost lasts about a second at most; 0.5 makes the map shrink 1.5 times as fast.
	/// </summary>
	public static float f_scale_speed_add;
	// Use this for initialization
	void Start () {
		localNavMesh = mapBox.transform.GetComponentInChildren<LocalNavMeshBuilder> ();
		scaleMap = true;
		f_scale_speed_add = 0;
		f_passtime = 0;
		originMapScale = mapBox.transform.localScale;
	}

	// Update is called once per frame
	void Update () {
		if (!(MainLoop.Instance.gameState == GameState.Readying || MainLoop.Instance.gameState == GameState.Starting)) {
			if (!MainLoop.Instance.timeUp) {
				f_passtime += Time.deltaTime;
				if (f_passtime > 1) {
					f_passtime = 0;
					f_scale_speed_add = 0;
				}
				Vector3 v = mapBox.transform.localScale;
				if (balls.Count > 1) {
					// Shrinking continues while either axis is still above 30% of its original
					// size.
					if (v.x > (originMapScale.x * 0.3f) || v.z > (originMapScale.z * 0.3f)) {
						if (scaleMap) {
							float f_time = MainLoop.Instance.mapScalePer * (1 + f_scale_speed_add);
							// Each frame removes deltaTime × original scale × f_time from x and z.
							// With mapScalePer 0.05 and no boost, each axis loses 5% of its
							// original size per second, so it reaches 30% after about 14 seconds.
							mapBox.transform.localScale = new Vector3 (v.x - (Time.deltaTime * originMapScale.x * f_time), v.y, v.z - (Time.deltaTime * originMapScale.z) * f_time);
							// Gets the same new x and z as the map, and the map's y.
							GameObject.Find ("Bleeding").gameObject.GetComponent<Transform> ().localScale = new Vector3 (v.x - (Time.deltaTime * originMapScale.x * f_time), v.y, v.z - (Time.deltaTime * originMapScale.z) * f_time);
						}
						localNavMesh.disableDymicNavMesh = false;
					} else {
						localNavMesh.disableDymicNavMesh = true;
					}
				} else {
					localNavMesh.disableDymicNavMesh = true;
				}
			}
		}
	}

	/// <summary>
	/// 得到Ai作为目标球的对象
	/// </summary>
	/// <param name="thisGameObject">This game object.</param>
	/// <param name="ball">Ball.</param>
	public GameObject getOtherTarget(GameObject thisGameObject,AIBall ball){
		GameObject target = thisGameObject;
		List<GameObject> liveBalls = LiveBall ();
		GameObject[] foods = GameObject.FindGameObjectsWithTag ("food");
		List<GameObject> chooseTargets = ball.chooseTargets;
		// With at most one live ball there is nothing to chase, so callers get null.
		if (liveBalls.Count <= 1) {
			return null;
		}
		if (chooseTargets.Count > 0) {
            //	获取食物作为第一目标 食物为空 再进行选择
            if (foods.Length > 0 && UnityEngine.Random.Range(0f,1f)<ball.followFoodRate) {
				int index = UnityEngine.Random.Range (0, foods.Length);
				target = foods [index];
			}else{
				//优先选择大的球
				int index = UnityEngine.Random.Range (0, chooseTargets.Count);
				target = chooseTargets[index];
			}
		}
		// If chooseTargets is empty, target is still the caller, so the loop runs at least once.
		// liveBalls may contain the caller, so the loop repeats draws until it picks food or
		// another ball.
		while (target == thisGameObject) {
            // 获取食物作为第一目标 食物为空 再进行选择
            if (foods.Length > 0 && UnityEngine.Random.Range(0f, 1f) < ball.followFoodRate)
            {
                int index = UnityEngine.Random.Range(0, foods.Length);
                target = foods[index];
            }
            else
            {
                int index = UnityEngine.Random.Range(0, liveBalls.Count);
                target = liveBalls[index];
            }
        }
		return target;
	}
	/// <summary>
	/// 获取存活的球
	/// </summary>
	/// <returns>The ball.</returns>
	List<GameObject> LiveBall(){
		List<GameObject> result = new List<GameObject> ();
		for (int i = 0; i < balls.Count; i++) {
			GameObject ball = balls [i];
			if (IsBallLive (ball)) {
				result.Add (ball);
			}
		}
		return result;
	}
	/// <summary>
	/// 杀死球
	/// </summary>
	/// <param name="gameObject">Game object.</param>
	public void BallDie(GameObject gameObject){
		gameObject.GetComponent<Ball>().DidDie();
		int index = balls.IndexOf (gameObject);
		balls.RemoveAt(index);
		// The object is destroyed 0.8 seconds later. It has already left balls, so counts drop
		// immediately.
		Destroy (gameObject,0.8f);
	}
	/// <summary>
	/// 球是否存活
	/// </summary>
	/// <param name="g">Ball object.</param>
	bool IsBallLive(GameObject g){
		if(g == null){
			return false;
		}
		Ball ball = g.GetComponent<Ball>();
		// A ball counts as dead as soon as GetWillDie is true, even before it is destroyed.
		return !ball.GetWillDie();
	}
	/// <summary>
	/// Player球是否存活
	/// </summary>
	public  bool PlayerIsLive(){
		return IsBallLive (playerBall);
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void Begin(){
		localNavMesh.disableDymicNavMesh = false;
        ballInfoList = new List<BallInfoItem>();
        for (int i = 0; i < balls.Count; i++) {
			GameObject ball = balls [i];
			Ball b = ball.GetComponent<Ball>();
			b.BeginGame();
			if (ball != playerBall) {
				// Range with ints excludes 20, so this gives a delay of 0 to 1.9 seconds in
				// 0.1-second steps.
				int time = UnityEngine.Random.Range (0, 20);
				//延迟操纵AI球出场
				StartCoroutine (ExecuteAfterTime (ball, (time / 10.0f) ));
			}
			ballInfoList.Add (b.ballInfoItem);
		}
	}
	/// <summary>
	/// 注册一定时间才操作AI 球
	/// </summary>
	/// <param name="time">Time.</param>
	IEnumerator ExecuteAfterTime(GameObject ball,float time){
		yield return new WaitForSeconds(time);
		ball.SetActive (true);
	}
	/// <summary>
	/// 判断游戏结束
	/// </summary>
	public bool End(){
		// The game ends when the player reference is null or one ball is left. Win also needs that
		// last ball to be the live player.
		return playerBall == null || balls.Count == 1;
	}
	public bool Win(){
		return PlayerIsLive () && balls.Count == 1;
	}
}
