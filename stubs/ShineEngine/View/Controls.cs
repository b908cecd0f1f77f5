// Stand-in for ShineEngine (app framework): GameC (the game layer's controls), TouchControl and
// KeyboardControl (the device's input turned into hooks, polled every frame), STouchControl, MainC with
// its audio (records and prints what plays, keeps its switches in the save folder). GameC, TouchControl
// and KeyboardControl are in the global namespace: their game files use them without a using.
using System;
using System.IO;
using UnityEngine;
using ShineEngine;

/// <summary>The game layer's controls.</summary>
public static class GameC
{
	public static FGUIControl fgui;
	public static SceneControl scene;
	public static Player player;
	/// <summary>The main control: start steps, frame update, saving.</summary>
	public static GameMainControl main;
}

/// <summary>Touch and mouse: each frame's presses, releases and wheel go to the hooks; the first finger (the mouse) also to STouchControl.touchOneFunc.</summary>
public class TouchControl
{
	public void update()
	{
		for(int i=0;i<Input.touchCount;i++)
		{
			Touch t=Input.GetTouch(i);
			if(t.phase==TouchPhase.Began)
				onTouch(t,true);
			else if(t.phase==TouchPhase.Ended || t.phase==TouchPhase.Canceled)
				onTouch(t,false);
		}
		if(Input.GetMouseButtonDown(0))
			touchOne(true);
		if(Input.GetMouseButtonUp(0))
			touchOne(false);
		float wheel=Input.GetAxis("Mouse ScrollWheel");
		if(wheel!=0f)
			onMouseWheel(wheel);
	}

	private void touchOne(bool isDown)
	{
		onMouse(isDown);
		onTouchOne(isDown);
		if(STouchControl.touchOneFunc!=null)
			STouchControl.touchOneFunc(isDown);
	}

	protected virtual void onMouse(bool isDown)
	{
	}

	protected virtual void onMouseWheel(float wheel)
	{
	}

	protected virtual void onTouch(Touch touch,bool isDown)
	{
	}

	protected virtual void onTouchOne(bool isDown)
	{
	}
}

/// <summary>Keys: each frame's presses and releases go to onKey.</summary>
public class KeyboardControl
{
	private static KeyCode[] _codes=(KeyCode[])Enum.GetValues(typeof(KeyCode));

	public void update()
	{
		foreach(KeyCode code in _codes)
		{
			if(Input.GetKeyDown(code))
				onKey(code,true);
			else if(Input.GetKeyUp(code))
				onKey(code,false);
		}
	}

	protected virtual void onKey(KeyCode code,bool isDown)
	{
	}
}

namespace ShineEngine
{
	public static class STouchControl
	{
		/// <summary>Called with true when the first finger (the mouse) goes down, false when it comes up.</summary>
		public static Action<bool> touchOneFunc;
	}

	/// <summary>The main layer's controls.</summary>
	public static class MainC
	{
		public static AudioControl audio;
	}

	/// <summary>Plays nothing: records the music playing now and prints what would play. Its two
	/// switches are the app's own settings, kept in the save folder (audio.txt) and read when it is made.</summary>
	public class AudioControl
	{
		private bool _musicSwitch=true;
		private bool _soundSwitch=true;
		private string _musicPath;
		private bool _musicLoop;

		private static string switchFile {get {return Path.Combine(Application.persistentDataPath,"audio.txt");}}

		public AudioControl()
		{
			if(!File.Exists(switchFile))
				return;
			string[] lines=File.ReadAllLines(switchFile);
			_musicSwitch=lines[0]=="music on";
			_soundSwitch=lines[1]=="sound on";
		}

		private void keep()
		{
			File.WriteAllLines(switchFile,new string[]{_musicSwitch ? "music on" : "music off",_soundSwitch ? "sound on" : "sound off"});
		}

		/// <summary>The music playing now (null for none).</summary>
		public string music;

		/// <summary>Music on: the last music asked for plays again; off: it stops.</summary>
		public bool musicSwitch
		{
			get {return _musicSwitch;}
			set
			{
				_musicSwitch=value;
				keep();
				if(!value)
					music=null;
				else if(_musicPath!=null)
					playMusic(_musicPath,_musicLoop,true);
			}
		}

		public bool soundSwitch
		{
			get {return _soundSwitch;}
			set {_soundSwitch=value; keep();}
		}

		/// <summary>Replaces the music (when music is on). The same music already playing carries on unless restart.</summary>
		public void playMusic(string path,bool loop,bool restart)
		{
			_musicPath=path;
			_musicLoop=loop;
			if(!_musicSwitch || (music==path && !restart))
				return;
			music=path;
			Ctrl.log("[audio] music",path,loop ? "loop" : "once");
		}

		public void playSound(string path)
		{
			if(!soundSwitch)
				return;
			Ctrl.log("[audio] sound",path);
		}
	}
}
