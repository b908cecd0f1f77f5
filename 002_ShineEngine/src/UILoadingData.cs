using System;

/** 对应ui类 */
public class UILoadingData:IShowData
{
	/** 关闭回调 */
	public Action callback;
}
