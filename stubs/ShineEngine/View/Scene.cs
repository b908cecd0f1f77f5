// Stand-in for ShineEngine (app framework): scenes (SceneControl, BaseScene, SceneDefine, BaseSceneLogic):
// a scene's resources are loaded, then its engine scene, then it joins the event routing and runs onSceneLoad.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace ShineEngine
{
	/// <summary>What a scene needs: its engine scene name and the resources loaded before it.</summary>
	public class SceneDefine
	{
		public string sceneName;

		internal List<string> loadRes=new List<string>();

		public void addLoadRes(string[] list)
		{
			loadRes.AddRange(list);
		}
	}

	public class BaseScene
	{
		protected SceneDefine _sceneDefine;

		private List<BaseSceneLogic> _logics=new List<BaseSceneLogic>();

		internal SceneDefine sceneDefine
		{
			get {return _sceneDefine;}
		}

		/// <summary>The engine scene is loaded: adds the scene logics, binds their events and inits them.</summary>
		public virtual void onSceneLoad()
		{
			registLogics();
			foreach(BaseSceneLogic logic in _logics)
			{
				SMap<int,Action<BaseSystemEvt>> map=new SMap<int,Action<BaseSystemEvt>>();
				logic.onGetSysRegisters(map);
				BaseSystemEvt.bind(logic,map);
				logic.init();
			}
		}

		/// <summary>The scene adds its logics here (addLogic).</summary>
		protected virtual void registLogics()
		{
		}

		protected void addLogic<T>() where T:BaseSceneLogic,new()
		{
			T logic=new T();
			logic.setScene(this);
			_logics.Add(logic);
		}

		/// <summary>Event handlers this scene wants while open.</summary>
		public virtual void onGetSysRegisters(SMap<int,Action<BaseSystemEvt>> eventBindMap)
		{
		}
	}

	/// <summary>A logic part of a scene.</summary>
	public class BaseSceneLogic
	{
		protected BaseScene _scene;

		internal void setScene(BaseScene scene)
		{
			_scene=scene;
		}

		/// <summary>Runs once the scene is loaded.</summary>
		public virtual void init()
		{
		}

		public virtual void onGetSysRegisters(SMap<int,Action<BaseSystemEvt>> eventBindMap)
		{
		}
	}

	public class SceneControl
	{
		/// <summary>Loads the scene's resources (over the next frames), then its engine scene by name; then binds its events and runs onSceneLoad.</summary>
		public void openScene(BaseScene scene)
		{
			List<string> res=scene.sceneDefine.loadRes;
			int left=res.Count+1;
			Action one=()=>
			{
				if(--left>0)
					return;
				SceneManager.LoadScene(scene.sceneDefine.sceneName);
				SMap<int,Action<BaseSystemEvt>> map=new SMap<int,Action<BaseSystemEvt>>();
				scene.onGetSysRegisters(map);
				BaseSystemEvt.bind(scene,map);
				scene.onSceneLoad();
			};
			foreach(string path in res)
				LoadControl.loadOne(path,one);
			one();
		}
	}
}
