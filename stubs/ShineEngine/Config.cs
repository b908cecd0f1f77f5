// Stand-in for ShineEngine's ConfigReadData: reads res/config (one CSV per table, first row
// "field:type,...") by writing each table into the byte layout the generated readers expect and
// calling them (readBytesOne, refreshDataOne, setToConfigOne, afterReadConfigAllOne), then runs
// every IConfigEx of the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ShineEngine
{
	public abstract class ConfigReadData
	{
		protected virtual void readBytesOne(int type,BytesReadStream stream)
		{
		}

		public virtual void refreshDataOne(int type)
		{
		}

		public virtual void setToConfigOne(int type)
		{
		}

		public virtual void addToConfigOne(int type)
		{
		}

		public virtual void afterReadConfigAllOne(int type)
		{
		}

		public virtual void makeConstSize()
		{
		}

		public virtual bool checkConfigVersion(int configVersion)
		{
			return true;
		}

		/// <summary>Table bytes from CSV text: a length then the rows, or one row bare for a single record.</summary>
		public static byte[] csvToBytes(string csv,bool single)
		{
			List<string[]> rows=csv.Replace("\r","").Split('\n').Where(l=>l.Length>0).Select(splitLine).ToList();
			string[] types=rows[0].Select(h=>h.Contains(":") ? h.Substring(h.IndexOf(':')+1) : "string").ToArray();
			BytesWriteStream stream=new BytesWriteStream();
			if(!single)
				stream.writeLen(rows.Count-1);
			for(int r=1;r<rows.Count;r++)
			{
				for(int i=0;i<types.Length;i++)
				{
					string v=i<rows[r].Length ? rows[r][i] : "";
					switch(types[i])
					{
						case "int":
							stream.writeInt(v.Length==0 ? 0 : int.Parse(v,CultureInfo.InvariantCulture));
							break;
						case "float":
							stream.writeFloat(v.Length==0 ? 0f : float.Parse(v,CultureInfo.InvariantCulture));
							break;
						case "bool":
							stream.writeBoolean(v=="1" || v.ToLower()=="true");
							break;
						default:
							stream.writeUTF(v);
							break;
					}
				}
			}
			return stream.getByteArray();
		}

		/// <summary>Splits one CSV line; fields may be quoted with "" for a quote.</summary>
		private static string[] splitLine(string line)
		{
			List<string> re=new List<string>();
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			bool quoted=false;
			for(int i=0;i<line.Length;i++)
			{
				char c=line[i];
				if(quoted)
				{
					if(c=='"' && i+1<line.Length && line[i+1]=='"')
					{
						sb.Append('"');
						i++;
					}
					else if(c=='"')
						quoted=false;
					else
						sb.Append(c);
				}
				else if(c=='"')
					quoted=true;
				else if(c==',')
				{
					re.Add(sb.ToString());
					sb.Clear();
				}
				else
					sb.Append(c);
			}
			re.Add(sb.ToString());
			return re.ToArray();
		}

		/// <summary>Reads one table from CSV text and publishes it as the game-wide table.</summary>
		public void readTable(int type,string csv,bool single)
		{
			readBytesOne(type,new BytesReadStream(csvToBytes(csv,single)));
			refreshDataOne(type);
			setToConfigOne(type);
		}

		/// <summary>
		/// Reads every table of the folder: a file NAME.csv is the table whose id is the constant NAME
		/// of the game's ConfigType class ("Global" is a single record). Then runs the after-read
		/// steps and the game's IConfigEx extensions.
		/// </summary>
		public void readFolder(string dir)
		{
			Assembly game=GetType().Assembly;
			Type ids=game.GetType("ConfigType");
			List<int> read=new List<int>();
			makeConstSize();
			foreach(FieldInfo f in ids.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f=>f.IsLiteral && f.FieldType==typeof(int)))
			{
				string file=Path.Combine(dir,f.Name+".csv");
				if(!File.Exists(file))
					continue;
				int type=(int)f.GetRawConstantValue();
				readTable(type,File.ReadAllText(file),f.Name=="Global");
				read.Add(type);
			}
			foreach(int type in read)
				afterReadConfigAllOne(type);
			foreach(Type t in game.GetTypes().Where(t=>typeof(IConfigEx).IsAssignableFrom(t) && !t.IsAbstract))
				((IConfigEx)Activator.CreateInstance(t)).onInit();
		}
	}
}
