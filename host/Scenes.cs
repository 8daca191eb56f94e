// The engine's part that Unity's scene files and prefabs play: builds the prefabs and the scenes "001" (game)
// and "002" (hub) in code, with the scripts attached and the inspector fields they use wired. No art: sprites
// are names only.
using System;
using UnityEngine;

namespace GameHost
{
	/// <summary>
	/// Builds every object in code: each scene builder goes to Engine.RegisterScene as a delegate
	/// and is not called here, while prefabs are made once and kept by Resources under their paths.
	/// </summary>
	public static class Scenes
	{
		// A fresh engine with the prefabs and both scenes registered, then the named scene loaded.
		public static void Start(string scene)
		{
			Engine.Reset();
			// Prefabs are registered before the scene loads, so they are already in Resources when
			// the scene's scripts run their first frame.
			RegisterPrefabs();
			Engine.RegisterScene("001", BuildGame);
			Engine.RegisterScene("002", BuildHub);
			Load(scene);
		}

		// Loads a scene and runs its first frame, so its Start calls have run before any input, as in Unity.
		public static void Load(string scene)
		{
			Engine.LoadScene(scene);
			Engine.Run(Engine.FrameTime);
		}

		/// <summary>
		/// A null parent leaves the object at the scene root; only each scene's UI Root is made
		/// that way.
		/// </summary>
		static GameObject Node(string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				go.transform.parent = parent.transform;
			}
			return go;
		}

		/// <summary>
		/// Used for panels that scripts switch on later, and for UI Root, which each builder
		/// switches on only after every field is wired.
		/// </summary>
		static GameObject Hidden(string name, GameObject parent)
		{
			GameObject go = Node(name, parent);
			go.SetActive(false);
			return go;
		}

		static UILabel Label(string name, GameObject parent, string text)
		{
			UILabel label = Node(name, parent).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		static UISprite Sprite(string name, GameObject parent, string spriteName)
		{
			UISprite sprite = Node(name, parent).AddComponent<UISprite>();
			sprite.spriteName = spriteName;
			return sprite;
		}

		// A prefab named after the last part of its path.
		static GameObject Prefab(string path)
		{
			// The object's name is the text after the last slash: "Prefab/Particle/baozha" gives
			// "baozha"; a path with no slash, where LastIndexOf gives -1, keeps the whole path.
			GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			// Register marks the object as an asset, so it stays outside the scene and is found
			// only through Resources.Load.
			Resources.Register(path, go);
			return go;
		}

		static void ScoreLabel(string path, string tag)
		{
			GameObject go = Prefab(path);
			go.tag = tag;
			go.AddComponent<UILabel>();
			go.AddComponent<ScoreAnimation>();
		}

		static void RegisterPrefabs()
		{
			GameObject animal = Prefab("Prefab/mAnimal");
			animal.AddComponent<DrawAnimal>();
			// The host's tile checks read this BoxCollider's enabled flag to decide whether a tile
			// takes taps and drags.
			animal.AddComponent<BoxCollider>();
			// The face is a child that shares the prefab's name, scaled to 100 by 100, and carries
			// the sprite and its animation.
			GameObject face = Node("mAnimal", animal);
			face.transform.localScale = new Vector3(100f, 100f, 1f);
			face.AddComponent<UISprite>();
			face.AddComponent<UISpriteAnimation>();

			// These prefabs are bare objects with no components; only their paths and names are
			// given.
			foreach (string path in new[] { "Prefab/TractorIcon", "Prefab/DieAnimation", "Prefab/SuperTime", "Prefab/Particle/Animation_tishi",
				"Prefab/Particle/baozha", "Prefab/Particle/shandian2", "Prefab/Baopo" })
			{
				Prefab(path);
			}
			ScoreLabel("Prefab/Label", "score");
			ScoreLabel("Prefab/SuperFenShu", "superScore");

			GameObject perfect = Prefab("Prefab/perfect");
			perfect.AddComponent<UISprite>();
			perfect.AddComponent<PerfectAni>();
			GameObject shock = Prefab("Prefab/ESAni");
			shock.AddComponent<UISprite>();
			shock.AddComponent<UISpriteAnimation>();
			GameObject tractor = Prefab("Prefab/Tractor");
			tractor.AddComponent<UISprite>().spriteName = "tuolaji";
			tractor.AddComponent<Tractor>();
			GameObject bull = Prefab("Prefab/GongNiu");
			bull.AddComponent<UISprite>().spriteName = "gongniu00101";
			bull.AddComponent<GongNiu>();

			// One leaderboard row: a picture sprite and three empty labels for rank, name and
			// score.
			GameObject row = Prefab("Prefab/RankingsUI");
			Sprite("picture", row, "baiji00101");
			Label("RankingNum", row, "");
			Label("Name", row, "");
			Label("Score", row, "");
		}

		// The game scene: UI Root > Camera, Panel > GameMain > Game > NumberImage, _Animal, and the round's UI.
		static void BuildGame()
		{
			// UI Root starts inactive, so nothing beneath it is active while the scripts' fields
			// are still unset; the last step turns the whole tree on at once.
			GameObject root = Hidden("UI Root", null);
			GameObject camera = Node("Camera", root);
			for (int i = 0; i < 4; i++)
			{
				camera.AddComponent<AudioSource>();
			}
			GameObject panel = Node("Panel", root);
			GameObject main = Node("GameMain", panel);
			GameMain gm = main.AddComponent<GameMain>();
			GameObject game = Node("Game", main);
			ShowTime time = Node("NumberImage", game).AddComponent<ShowTime>();
			// Show prints this offset as at=-270,270; the other nodes this builder makes stay at
			// the origin and print no position.
			Node("_Animal", game).transform.localPosition = new Vector3(-270f, 270f, 0f);

			// Plain numbers for GameMain's inspector fields, set while the tree is still inactive.
			gm.jiaohuansudu = 0.2f;
			gm.xiaoluosudu = 0.3f;
			gm.Readyshijian = 0.02f;
			gm.ReadyfangdaX = 10f;
			gm.ReadyfangdaY = 4.7f;
			gm.goshijian = 0.02f;
			gm.gofangdaX = 8f;
			gm.gofangdaY = 4.3f;
			gm.m_mCamera = camera;
			gm.m_GamePanel = game;
			gm.ReadyObj = Node("Ready", main);
			gm.GoObj = Node("Go", main);
			// Ready and Go start at zero scale, so neither shows until something scales them up.
			gm.ReadyObj.transform.localScale = Vector3.zero;
			gm.GoObj.transform.localScale = Vector3.zero;
			gm.TimeOver = Hidden("TimeOver", main);
			gm.m_Score = Label("Score", main, "0");
			gm.m_SheepNum = Label("SheepNum", main, "0");
			// The round's clock starts showing 60 with its bar full at 1; ShowTime holds both.
			time.m_GameTime = Label("Time", main, "60");
			UISlider timeBar = Node("TimeBar", main).AddComponent<UISlider>();
			timeBar.sliderValue = 1f;
			time.Slider1 = timeBar.gameObject;
			UISlider chain = Node("m_Chain", main).AddComponent<UISlider>();
			// The chain bar starts empty; its Foreground child carries the bar's sprite.
			chain.sliderValue = 0f;
			gm.m_Chain = chain.gameObject;
			Sprite("Foreground", gm.m_Chain, "shangjindutiao");
			gm.m_Barrier = Hidden("Barrier", main);
			gm.m_Barrier1 = Hidden("Barrier1", main);
			gm.m_Barrier2 = Hidden("Barrier2", main);
			gm.m_PauseUI = Hidden("PauseUI", main);
			gm.youkeUI = Hidden("youkeUI", main);
			gm.youkepingzhang = Hidden("youkepingzhang", main);
			gm.Pause_Pingzhang = Hidden("Pause_Pingzhang", main);

			// The end screen is hidden, and its current, max and gold labels start at "0" beneath
			// it.
			gm.m_EndUI = Hidden("m_EndUI", main);
			gm.m_CurrentScoreLabel = Label("CurrentScore", gm.m_EndUI, "0");
			gm.m_MaxScoreLabel = Label("MaxScore", gm.m_EndUI, "0");
			gm.goGoldLbl = Label("Gold", gm.m_EndUI, "0");
			// GameOver_Jinbi's DangqianScore is given the CurrentScore label's object, not the
			// UILabel itself.
			Node("Jinbi", gm.m_EndUI).AddComponent<GameOver_Jinbi>().DangqianScore = gm.m_CurrentScoreLabel.gameObject;
			GameObject giving = Label("Giving", gm.m_EndUI, "").gameObject;
			giving.AddComponent<GivingShow>();
			GameObject flee = Sprite("Flee", gm.m_EndUI, "").gameObject;
			flee.AddComponent<FleeAni>();

			gm.Over_Animation = Hidden("Over_Animation", main);
			gm.Time_Over = Sprite("Time_Over", main, "").gameObject;
			root.SetActive(true);
		}

		// The hub: the start button, the task button, the login reward panel, the task panel and the leaderboard.
		static void BuildHub()
		{
			GameObject root = Hidden("UI Root", null);
			Node("Camera", root);
			GameObject panel = Node("Panel", root);
			GameObject start = Node("StartButton", panel);
			// The host's click command reaches StartGame by SendMessage, whatever the collider's
			// state.
			start.AddComponent<StartGame>();
			start.AddComponent<BoxCollider>();
			GameObject taskButton = Node("TaskButton", panel);
			// Btn_Task fetches the UISprite on its own object in Awake, so the sprite goes on this
			// node; renwu0 is what Btn_Task shows when nothing can be claimed.
			UISprite taskSprite = taskButton.AddComponent<UISprite>();
			taskSprite.spriteName = "renwu0";
			taskButton.AddComponent<Btn_Task>();

			BuildReward(panel);
			// The task panel is handed the hub's task button and its sprite, which it keeps in
			// btn_task and Renwu_Btn.
			BuildTasks(panel, taskButton, taskSprite);

			GameObject board = Node("Rankings", panel);
			Rankings rankings = board.AddComponent<Rankings>();
			// m_gGrid holds a child Grid with a UIGrid; in the stub that grid stacks its children
			// by name, 100 px apart, once repositionNow is set.
			rankings.m_gGrid = Node("m_gGrid", board);
			Node("Grid", rankings.m_gGrid).AddComponent<UIGrid>();
			rankings.m_lNum = Label("MyRank", board, "").gameObject;
			rankings.m_lName = Label("MyName", board, "").gameObject;
			rankings.m_lScore = Label("MyScore", board, "").gameObject;
			root.SetActive(true);
		}

		static void BuildReward(GameObject panel)
		{
			GameObject node = Node("Reward", panel);
			Reward reward = node.AddComponent<Reward>();
			reward.m_uGoldUI = Label("Gold", node, "0");
			reward.m_uDiamondUI = Label("Diamond", node, "0");
			reward.m_gPropsUI = Hidden("PropsUI", node);
			reward.m_Button = Node("Button", node);
			reward.exchangeBtn = Node("exchangeBtn", node);
			reward.Hide_Btn = new[] { Node("Hide_Btn0", node), Node("Hide_Btn1", node) };
			reward.Show_Btn = new[] { Hidden("Show_Btn0", node), Hidden("Show_Btn1", node), Hidden("Show_Btn2", node) };

			reward.m_gLogUI = Node("LogUI", node);
			// LogUI sits at (0, 50, -1); the slide's from and to are left at zero, so playing it
			// before a script sets them moves LogUI to the origin.
			reward.m_gLogUI.transform.localPosition = new Vector3(0f, 50f, -1f);
			TweenPosition slide = reward.m_gLogUI.AddComponent<TweenPosition>();
			slide.enabled = false;
			// With duration 0.5 the slide ends after half a second of frame time, then disables
			// itself.
			slide.duration = 0.5f;
			// As the scene wires it: the slide's end calls Reward.LandingSet.
			slide.onFinished = delegate { node.SendMessage("LandingSet"); };
			reward.m_gDayUI = Node("DayUI", reward.m_gLogUI);
			// Seven day cells named "1" to "7"; each amount label reads 300 plus 200 per day after
			// the first: day 1 gives 300, day 7 gives 1500.
			for (int day = 1; day <= 7; day++)
			{
				GameObject cell = Node(day.ToString(), reward.m_gDayUI);
				Hidden("lingqu", cell);
				Sprite("Bag", cell, "");
				Label("LabelDay", cell, day.ToString());
				Label("Label", cell, (300 + 200 * (day - 1)).ToString());
				Sprite("baoxiang", cell, "baoxiang_1");
				Hidden("guang", cell);
			}
			reward.m_gContinuousUI = Hidden("ContinuousUI", reward.m_gLogUI);
			reward.m_gReceive = Hidden("Receive", reward.m_gLogUI);
			reward.m_bRewards = Node("RewardsButton", reward.m_gLogUI).AddComponent<UIButton>();
			// m_bBag is a UISprite on the same node as the RewardsButton's UIButton.
			reward.m_bBag = reward.m_bRewards.gameObject.AddComponent<UISprite>();
		}

		static void BuildTasks(GameObject panel, GameObject taskButton, UISprite taskSprite)
		{
			GameObject node = Node("Task", panel);
			TaskButton tasks = node.AddComponent<TaskButton>();
			tasks.btn_task = taskButton;
			tasks.Renwu_Btn = taskSprite;
			tasks.m_GlodNum = Label("Gold", node, "0");
			tasks.m_DiamondNum = Label("Diamond", node, "0");

			tasks.m_Task = Node("m_Task", node);
			tasks.m_Task.AddComponent<TweenScale>().enabled = false;
			tasks.m_DayLabel = Label("DayLabel", tasks.m_Task, "");
			tasks.m_ChallengekLabel = Label("ChallengeLabel", tasks.m_Task, "");
			tasks.TaskID = Label("TaskID", tasks.m_Task, "");
			tasks.hat = Node("hat", tasks.m_Task);
			tasks.m_Icon = Hidden("Icon", tasks.m_Task);
			tasks.Dyiwancheng = Sprite("Dyiwancheng", tasks.m_Task, "");
			tasks.Cweiwancheng = Sprite("Cweiwancheng", tasks.m_Task, "");
			tasks.obj_kelingqu_D = Node("obj_kelingqu_D", tasks.m_Task);
			tasks.obj_kelingqu_C = Node("obj_kelingqu_C", tasks.m_Task);
			tasks.kelingqu_D = Spin(tasks.obj_kelingqu_D);
			tasks.kelingqu_C = Spin(tasks.obj_kelingqu_C);
			tasks.m_bdBag = Sprite("DayBag", tasks.m_Task, "");
			tasks.m_bcBag = Sprite("ChallengeBag", tasks.m_Task, "");
			tasks.m_DRewardLabel = Label("DayReward", tasks.m_Task, "");
			tasks.m_DRewardTxture = Sprite("DayRewardIcon", tasks.m_Task, "");

			// The daily and challenge task groups start hidden, each holding its claim button.
			tasks.m_DayTask = Hidden("m_DayTask", node);
			tasks.m_bdButton = Node("DayButton", tasks.m_DayTask).AddComponent<UIButton>();
			tasks.m_ChallengeTaskB = Hidden("m_ChallengeTaskB", node);
			tasks.m_bcButton = Node("ChallengeButton", tasks.m_ChallengeTaskB).AddComponent<UIButton>();
			tasks.m_CRewardLabel = Label("ChallengeReward", tasks.m_ChallengeTaskB, "");
			tasks.m_CRewardTxture = Sprite("ChallengeRewardIcon", tasks.m_ChallengeTaskB, "").gameObject;
			tasks.jiangli = Hidden("jiangli", node);
		}

		// The claimable marker's spin: off until a reward can be claimed.
		static TweenRotation Spin(GameObject go)
		{
			TweenRotation spin = go.AddComponent<TweenRotation>();
			spin.enabled = false;
			// From stays at zero, so with the default one-second duration a run turns the marker
			// once about z and then stops.
			spin.to = new Vector3(0f, 0f, 360f);
			return spin;
		}
	}
}
