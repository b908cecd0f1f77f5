using System;
using System.Diagnostics;
using System.IO;

/// <summary>Runs the built host as a player would: a command script on stdin, a save folder of its own.</summary>
public static class Device
{
	public static readonly string root=findRoot();

	private static string findRoot()
	{
		DirectoryInfo d=new DirectoryInfo(AppContext.BaseDirectory);
		while(!File.Exists(Path.Combine(d.FullName,"Game.sln")))
			d=d.Parent;
		return d.FullName;
	}

	public static string newSaveFolder()
	{
		string dir=Path.Combine(Path.GetTempPath(),"game-save-"+Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>What the host printed for the commands.</summary>
	public static string run(string saveFolder,params string[] commands)
	{
		return runIn(root,saveFolder,commands);
	}

	/// <summary>The same, started in workDir (the host reads the res folder found there), on the given first scene.</summary>
	public static string runIn(string workDir,string saveFolder,string[] commands,string scene="main")
	{
		string config=new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
		ProcessStartInfo info=new ProcessStartInfo("dotnet",new[]{Path.Combine(root,"host","bin",config,"net10.0","Host.dll"),scene});
		info.WorkingDirectory=workDir;
		info.RedirectStandardInput=true;
		info.RedirectStandardOutput=true;
		info.RedirectStandardError=true;
		info.Environment["GAME_SAVE_DIR"]=saveFolder;
		using(Process p=Process.Start(info))
		{
			p.StandardInput.Write(string.Join("\n",commands)+"\n");
			p.StandardInput.Close();
			var err=p.StandardError.ReadToEndAsync();
			string output=p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output+err.Result;
		}
	}
}
