// Stand-in for ShineEngine (app framework): the app shell. MainApp (main layer) starts the frame driver
// and, as a hot-fix shell does, finds the game layer's GGameApp.main by name and runs it; GameApp builds
// the game's controls through its GameFactoryControl; GameMainControl runs the start steps (controls,
// FGUI init, first resource, config from res/config, player from the save file, game start), the frame
// update and the saving (player.bin in Application.persistentDataPath, on a timer and at exit).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ShineEngine
{
	public static class ShineSetting
	{
		public static bool useHotFix;
		public static bool localLoadWithOutBundle=true;

		/// <summary>The res folder: in the working directory or a folder above it, or above the program.</summary>
		public static string resPath=findRes();

		private static string findRes()
		{
			foreach(string start in new string[]{Directory.GetCurrentDirectory(),AppContext.BaseDirectory})
			{
				for(DirectoryInfo d=new DirectoryInfo(start);d!=null;d=d.Parent)
				{
					string p=Path.Combine(d.FullName,"res");
					if(Directory.Exists(p))
						return p;
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(),"res");
		}
	}

	/// <summary>Makes the main layer's parts.</summary>
	public class MainFactoryControl
	{
		public virtual AudioControl createAudioControl()
		{
			return new AudioControl();
		}
	}

	/// <summary>The main layer: the app's entry.</summary>
	public class MainApp
	{
		/// <summary>Starts the app on root (kept across scenes, it carries the frame driver), then the game layer's GGameApp.main.</summary>
		public void start(GameObject root)
		{
			initSetting();
			MainFactoryControl factory=createFactoryControl();
			MainC.audio=factory.createAudioControl();
			Object.DontDestroyOnLoad(root);
			root.AddComponent<ShineUpdater>();

			Type app=AppDomain.CurrentDomain.GetAssemblies().Select(a=>a.GetType("GGameApp")).First(t=>t!=null);
			app.GetMethod("main",BindingFlags.Public | BindingFlags.Static).Invoke(null,null);
		}

		protected virtual void initSetting()
		{
		}

		protected virtual MainFactoryControl createFactoryControl()
		{
			return new MainFactoryControl();
		}
	}

	/// <summary>Makes the game layer's parts; the game overrides each.</summary>
	public abstract class GameFactoryControl
	{
		public abstract GameApp createGameApp();

		public abstract ConfigReadData createConfigReadData();

		public abstract Player createPlayer();

		public virtual GameMainControl createGameMainControl()
		{
			return new GameMainControl();
		}

		public virtual KeyboardControl createKeyboardControl()
		{
			return new KeyboardControl();
		}

		public virtual FGUIControl createFGUIControl()
		{
			return new FGUIControl();
		}
	}

	/// <summary>The game layer: builds its factory and main control and starts the steps.</summary>
	public abstract class GameApp
	{
		public void start()
		{
			initSetting();
			GameFactoryControl factory=createGameFactoryControl();
			GameC.main=factory.createGameMainControl();
			GameC.main.start(factory);
		}

		/// <summary>The same start (there is no editor here).</summary>
		public void startForEditor()
		{
			start();
		}

		protected virtual void initSetting()
		{
		}

		protected abstract GameFactoryControl createGameFactoryControl();
	}

	/// <summary>Steps run in number order; a step ends when completeStep is called with its number.</summary>
	public class StepTool
	{
		private SortedDictionary<int,Action> _steps=new SortedDictionary<int,Action>();

		public void addStep(int step,Action func)
		{
			_steps[step]=func;
		}

		/// <summary>Runs the first step.</summary>
		public void start()
		{
			_steps.First().Value();
		}

		/// <summary>Step n is done: runs the next one.</summary>
		public void completeStep(int step)
		{
			foreach(var kv in _steps)
			{
				if(kv.Key>step)
				{
					kv.Value();
					return;
				}
			}
		}
	}

	public class GameMainControl
	{
		/// <summary>Game time between saves, in ms.</summary>
		private const int saveDelay=10000;

		protected StepTool _stepTool=new StepTool();

		private GameFactoryControl _factory;
		private TouchControl _touch;
		private KeyboardControl _keyboard;
		private bool _playerStarted;

		/// <summary>The save file.</summary>
		public static string savePath
		{
			get {return Path.Combine(Application.persistentDataPath,"player.bin");}
		}

		internal void start(GameFactoryControl factory)
		{
			_factory=factory;
			_stepTool.addStep(1,stepInitControl);
			_stepTool.addStep(2,stepFGUIInit);
			_stepTool.addStep(3,stepLoadFirstResource);
			_stepTool.addStep(4,stepLoadConfig);
			_stepTool.addStep(5,stepLoadPlayer);
			_stepTool.addStep(6,stepGameStart);
			_stepTool.start();
		}

		private void stepInitControl()
		{
			GameC.fgui=_factory.createFGUIControl();
			GameC.scene=new SceneControl();
			_keyboard=_factory.createKeyboardControl();
			_touch=new TouchControl();
			_stepTool.completeStep(1);
		}

		private void stepFGUIInit()
		{
			GameC.fgui.init();
			GameC.fgui.onAdapterScreen();
			_stepTool.completeStep(2);
		}

		/// <summary>Loads what must be there before anything shows (the game loads its font).</summary>
		protected virtual void stepLoadFirstResource()
		{
			_stepTool.completeStep(3);
		}

		private void stepLoadConfig()
		{
			_factory.createConfigReadData().readFolder(Path.Combine(ShineSetting.resPath,"config"));
			_stepTool.completeStep(4);
		}

		/// <summary>The player from the save file, or a new one; saved from now on, on a timer and at exit.</summary>
		private void stepLoadPlayer()
		{
			GameC.player=_factory.createPlayer();
			GameC.player.start(File.Exists(savePath) ? File.ReadAllBytes(savePath) : null);
			_playerStarted=true;
			TimeDriver.instance.setTimeOut(saveLoop,saveDelay);
			AppDomain.CurrentDomain.ProcessExit+=(sender,args)=>save();
			_stepTool.completeStep(5);
		}

		/// <summary>The game starts (the game opens its first view after this).</summary>
		protected virtual void stepGameStart()
		{
			Ctrl.log("[GameMainControl] game start");
			_stepTool.completeStep(6);
		}

		private void saveLoop()
		{
			save();
			TimeDriver.instance.setTimeOut(saveLoop,saveDelay);
		}

		/// <summary>Writes the player to the save file.</summary>
		public void save()
		{
			File.WriteAllBytes(savePath,GameC.player.toBytes());
		}

		/// <summary>One frame of dt ms: input, the player's systems, the views.</summary>
		internal void onUpdate(int dt)
		{
			_touch.update();
			_keyboard.update();
			if(_playerStarted)
				GameC.player.onUpdate(dt);
			GameC.fgui.onUpdate(dt);
		}

		internal void lateUpdate()
		{
			GameC.fgui.lateUpdate();
		}
	}

	/// <summary>The frame driver: the game clock (TimeDriver) in whole ms, then the game's frame.</summary>
	internal class ShineUpdater:MonoBehaviour
	{
		private float _ms;

		private void Update()
		{
			_ms+=Time.deltaTime*1000f;
			int dt=(int)_ms;
			_ms-=dt;
			TimeDriver.instance.tick(dt);
			Tween.onFrame(dt);
			GameC.main.onUpdate(dt);
		}

		private void LateUpdate()
		{
			GameC.main.lateUpdate();
		}
	}
}
