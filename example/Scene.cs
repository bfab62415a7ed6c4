using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the engine would load: the scene's objects and the prefabs, with their
/// components and fields set. Art is a blank placeholder: named sprites and coloured materials.
/// </summary>
public class Scene
{
	public GameObject config, main, camera, audio, bleeding, playerEvent, menuSkinBall, skinScreen;
	public GameObject ballModel, playerBall, aiBall, drop, bloodMark, spotLight, skinItem;
	public List<GameObject> maps = new List<GameObject>();

	/// <summary>Makes an object under the parent, then adds the components: under an inactive or
	/// prefab parent they wait to wake.</summary>
	public static GameObject Make(Transform parent, string name, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	static GameObject Root(string name, params Type[] components)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	static Sprite Sprite(string name) { return new Sprite { name = name }; }
	static Material Material(string name, float r, float g, float b) { return new Material { name = name, color = new Color(r, g, b) }; }
	static Material[] Skins() { return new[] { Material("red", 1, 0, 0), Material("green", 0, 1, 0), Material("blue", 0, 0, 1), Material("gold", 1, 0.8f, 0) }; }
	static TextAsset Table(string file) { return Resources.Load<TextAsset>(file); }

	/// <summary>Builds the scene and wakes it; with reset, MainLoop erases the saved progress first.</summary>
	public static Scene Load(bool reset = false)
	{
		var s = new Scene();
		s.BuildPrefabs();
		s.BuildScene(reset);
		foreach (GameObject go in new[] { s.main, s.config, s.camera, s.audio, s.bleeding, s.playerEvent, s.menuSkinBall, s.skinScreen })
			go.SetActive(true);
		return s;
	}

	void BuildScene(bool reset)
	{
		config = Root("Config", typeof(AiConfig), typeof(AiRateConfig), typeof(ParagraphConfig), typeof(ParagraphSprite), typeof(DataRuntime), typeof(DiHolder));
		config.GetComponent<AiConfig>().text = Table("AiConfig");
		var rates = config.GetComponent<AiRateConfig>();
		rates.text = Table("AiRateConfig");
		rates.GuidText = Table("GuidAiConfig");
		rates.newBeginerRate = 0.1f;
		config.GetComponent<ParagraphConfig>().text = Table("ParagraphConfig");
		config.GetComponent<ParagraphSprite>().parSprites = Enumerable.Range(0, 6).Select(i => Sprite("rank" + i)).ToArray();
		config.GetComponent<DiHolder>().di = bloodMark;
		Make(config.transform, "Country", typeof(CountrySpriteHolder)).GetComponent<CountrySpriteHolder>().sprites =
			Enumerable.Range(1, 6).Select(i => Sprite(i.ToString())).ToArray();
		var skins = Make(config.transform, "skinconfig", typeof(SkinDataHolder)).GetComponent<SkinDataHolder>();
		Func<string, SkinData[]> part = kind => Enumerable.Range(0, 3)
			.Select(i => new SkinData { meshMat = Material(kind + i, i / 2f, 0.5f, 1 - i / 2f), icon = Sprite(kind + i) }).ToArray();
		skins.hats = part("hat");
		skins.gloves = part("glove");
		skins.bangzis = part("bat");

		main = Root("Main", typeof(MainLoop), typeof(UIManager));
		var loop = main.GetComponent<MainLoop>();
		loop.reset = reset;
		loop.BeginerScenes = maps.Take(2).ToArray();
		loop.levelScenes = maps.Skip(2).ToArray();
		loop.aiBallPrefab = aiBall;
		loop.playerBallPrefab = playerBall;
		loop.goDiGuangPrefab = spotLight;
		loop.PlayerCountryCode = 3;
		loop.mapScalePer = 0.05f;
		var ui = main.GetComponent<UIManager>();
		ui.menuPanel = Make(main.transform, "Menu");
		loop.goNameEdit = Make(ui.menuPanel.transform, "NameEdit");
		loop.paragraphText = Make(ui.menuPanel.transform, "Paragraph", typeof(Text)).GetComponent<Text>();
		GameObject grade = Make(ui.menuPanel.transform, "Grade", typeof(Image), typeof(refreshNameAdnDuanWei), typeof(Grade));
		Make(grade.transform, "text", typeof(Text));
		ui.readyPanel = Make(main.transform, "Ready", typeof(UI_Ready));
		ui.readyPanel.SetActive(false);
		var ready = ui.readyPanel.GetComponent<UI_Ready>();
		ready.namesText = Make(ui.readyPanel.transform, "Names", typeof(Text)).GetComponent<Text>();
		ready.countText = Make(ui.readyPanel.transform, "Count", typeof(Text)).GetComponent<Text>();
		ui.resultPanel = Make(main.transform, "Result", typeof(Text));
		ui.resultText = ui.resultPanel.GetComponent<Text>();
		ui.resultPanel.SetActive(false);

		camera = Root("Main Camera", typeof(Camera), typeof(CameraWin), typeof(AudioListener));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 10, -10);
		camera.transform.rotation = Quaternion.Euler(45, 0, 0);
		camera.GetComponent<CameraWin>()._curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		camera.GetComponent<CameraWin>().enabled = false;

		audio = Root("Audio");
		foreach (string clip in new[] { "firstblood", "doubleKill", "tripleKill", "legendary", "Vectory", "bo" })
			Make(audio.transform, clip, typeof(AudioSource));
		bleeding = Root("Bleeding");

		playerEvent = Root("PlayerEvent", typeof(UI_ElementHolder), typeof(JoyPanelEventReader));
		var holder = playerEvent.GetComponent<UI_ElementHolder>();
		holder.KillNotif = Make(playerEvent.transform, "KillNotif", typeof(Text), typeof(Animation));
		holder.KillNotif.SetActive(false);
		ui.hudPanel = Make(playerEvent.transform, "HUD");
		ui.hudPanel.SetActive(false);
		GameObject buffCount = Make(ui.hudPanel.transform, "buffCount");
		Make(Make(buffCount.transform, "bg").transform, "Text", typeof(Text));
		Make(buffCount.transform, "progress", typeof(Image));
		holder.ctd = Make(ui.hudPanel.transform, "ctd", typeof(countDown), typeof(Text), typeof(Image)).GetComponent<countDown>();
		holder.ctd.countText = holder.ctd.GetComponent<Text>();
		holder.ctd.bar = holder.ctd.GetComponent<Image>();

		menuSkinBall = Root("menuSkinBall", typeof(SkinChange), typeof(RefreshSkin));
		Dress(menuSkinBall);

		skinScreen = Root("SkinScreen", typeof(SkinSetting));
		var setting = skinScreen.GetComponent<SkinSetting>();
		setting._contentCap = Make(skinScreen.transform, "Caps");
		setting._contentBang = Make(skinScreen.transform, "Bats");
		setting._contentGlove = Make(skinScreen.transform, "Gloves");
		setting.image = skinItem;
	}

	/// <summary>The parts that take a skin, and the body skins.</summary>
	static void Dress(GameObject go)
	{
		var change = go.GetComponent<SkinChange>();
		change.glove = Make(go.transform, "glove", typeof(SkinnedMeshRenderer));
		change.cap = Make(go.transform, "cap", typeof(SkinnedMeshRenderer));
		change.bat = Make(go.transform, "bat", typeof(SkinnedMeshRenderer));
		change.body = Make(go.transform, "skin", typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
		change.bodySkins = Skins();
	}

	static GameObject Particles(Transform parent, string name)
	{
		return Make(parent, name, typeof(ParticleSystem));
	}

	void BuildPrefabs()
	{
		bloodMark = Engine.NewPrefab("di");
		bloodMark.AddComponent<SpriteRenderer>();
		spotLight = Engine.NewPrefab("diguang");
		spotLight.AddComponent<MeshRenderer>();
		skinItem = Engine.NewPrefab("skinItem");
		Make(skinItem.transform, "icon", typeof(Image), typeof(SkinSetAction));

		drop = Engine.NewPrefab("chelunYin");
		GameObject food = Make(drop.transform, "food", typeof(food), typeof(Rigidbody), typeof(SphereCollider));
		food.tag = "food";
		food.GetComponent<Rigidbody>().isKinematic = true;
		food.GetComponent<SphereCollider>().isTrigger = true;

		ballModel = Engine.NewPrefab("BallModel");
		ballModel.AddComponent<BaseBallEntityHandle>();
		ballModel.AddComponent<Animator>();
		ballModel.AddComponent<SkinChange>();
		ballModel.AddComponent<RefreshSkin>();
		Dress(ballModel);
		var handle = ballModel.GetComponent<BaseBallEntityHandle>();
		handle.bangAnimator = ballModel.GetComponent<Animator>();
		handle._beAttack1 = Particles(ballModel.transform, "beAttack1");
		handle._HuiChen = Particles(ballModel.transform, "HuiChen");
		handle._HuiChen.SetActive(false);
		handle._huoqiuShenTiParent = Make(ballModel.transform, "huoqiuShenTi");
		handle._huobaParent = Make(ballModel.transform, "huoba");
		handle._huoba = Enumerable.Range(0, 8).Select(i => Particles(handle._huobaParent.transform, "huoba" + i)).ToArray();
		handle._huoqiuShenTi = Enumerable.Range(0, 8).Select(i =>
		{
			GameObject fire = Engine.NewPrefab("huoqiu" + i);
			fire.AddComponent<ParticleSystem>();
			return fire;
		}).ToArray();
		Make(ballModel.transform, "Exit", typeof(BallExit), typeof(SphereCollider));
		GameObject colliders = Make(Make(Make(ballModel.transform, "Ball_Model").transform, "Ball_body").transform, "ColliderExt");
		GameObject body = Make(colliders.transform, "body", typeof(CapsuleCollider));
		body.tag = "Body";
		body.layer = 14;
		Make(colliders.transform, "HuiBangArea", typeof(HuiBang), typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;

		playerBall = Ball<PlayerBall>("PlayerBall", "Player", 5f);
		var player = playerBall.GetComponent<PlayerBall>();
		player.headInfo = Make(playerBall.transform, "headInfo", typeof(Image), typeof(refreshNameAdnDuanWei)).GetComponent<refreshNameAdnDuanWei>();
		Make(player.headInfo.transform, "text", typeof(Text));

		aiBall = Ball<AIBall>("AIBall", "Ball", 4f);
		aiBall.AddComponent<NavMeshAgent>();
		var ai = aiBall.GetComponent<AIBall>();
		ai.infoGo = Make(aiBall.transform, "info");
		ai.nameGo = Make(ai.infoGo.transform, "name", typeof(TextMesh));
		ai.conutryGo = Make(ai.infoGo.transform, "flag", typeof(SpriteRenderer));
		Make(aiBall.transform, "sight", typeof(SphereCollider)).GetComponent<SphereCollider>().isTrigger = true;

		for (int i = 0; i < 5; i++) maps.Add(Map(i + 1, 3 + i % 2));
	}

	GameObject Ball<T>(string name, string tag, float speed) where T : Ball
	{
		GameObject go = Engine.NewPrefab(name);
		go.tag = tag;
		go.transform.localScale = Vector3.one * 0.5f;
		T ball = go.AddComponent<T>();
		go.AddComponent<Rigidbody>().drag = 2f;
		ball.ballPrefab = ballModel;
		ball.chelunYinPrefab = drop;
		ball.speed = speed;
		ball.collisionSpeed = 6f;
		ball.scaleRate = 0.05f;
		ball.messRate = 0.05f;
		ball.fTimePerAttack = 2f;
		GameObject sounds = Make(go.transform, "Audio");
		foreach (string clip in new[] { "swing", "levelup", "zhongji", "Boom" })
			Make(sounds.transform, clip, typeof(AudioSource));
		return go;
	}

	static GameObject Map(int id, int aiCount)
	{
		GameObject map = Engine.NewPrefab("Map" + id);
		map.AddComponent<ID>().id = id;
		map.AddComponent<CameraDistanceSetting>().distance = 12f;
		Make(map.transform, "PlayerTemp").transform.localPosition = new Vector3(0, 0, -3);
		GameObject ais = Make(map.transform, "Ais");
		for (int i = 0; i < aiCount; i++)
		{
			GameObject spawn = Make(ais.transform, "Ai" + i, typeof(guidAiID));
			spawn.GetComponent<guidAiID>().ID = i + 1;
			spawn.transform.localPosition = Quaternion.Euler(0, 360f * i / aiCount, 0) * new Vector3(0, 0, 4);
		}
		GameObject ground = Make(map.transform, "Map", typeof(LocalNavMeshBuilder), typeof(BoxCollider));
		ground.tag = "Map";
		ground.transform.localScale = new Vector3(10, 1, 10);
		GameObject ocean = Make(map.transform, "OceanDie", typeof(BoxCollider));
		ocean.tag = "OceanDie";
		return map;
	}
}
