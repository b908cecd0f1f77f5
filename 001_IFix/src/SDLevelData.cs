/*
 * Holds the current level number and a list of map saves that starts empty.
 */
using System.Collections.Generic;

public class SDLevelData : BaseSaveData
{
	public int curLevel;
	public List<SDMapData> map = new List<SDMapData>();
}
