using System;

/// <summary>
/// Show data for the bubble layer; callback runs once the model has loaded.
/// </summary>
public class SceneBubbleViewData:IShowData
{
    /// <summary>
	/// 打开界面回调
	/// </summary>
	public Action callback;
}
