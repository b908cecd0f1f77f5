/*
 * Opens and closes the guide mask panel through GameC.fgui, keeping each serial ID so dispose(-1)
 * can close every mask. On show it fits the mask image around GameManager.game.guideSprite.
 * TopGuildePanelLogic closes all masks at the start of each guide step.
 */
using ShineEngine;

/// <summary>
/// TopMaskPanel界面
/// 创建时间：08/02/2021 16:01:46
/// </summary>
public class TopMaskPanelLogic:BaseLogic
{
	/// <summary>
	/// Set in onShow to the latest shown model.
	/// </summary>
	public static TopMaskPanel selfModel;

	/// <summary>
	/// This class's own static map, separate from the one in TopGuildePanelLogic, so dispose(-1)
	/// here closes only mask panels.
	/// </summary>
	private static IntIntMap serialIDDict = new IntIntMap();

	private TopMaskPanel model { get { return (TopMaskPanel)_model; } }

	private TopMaskPanelData showData { get { return (TopMaskPanelData)_showData; } }

	public TopMaskPanelLogic():base("TopMaskPanel")
	{
		bindChilds();
	}

	/// <summary>
	/// 构造
	/// </summary>
	public TopMaskPanelLogic(string name="") : base(name)
	{
		bindChilds();
	}

	//绑定child
	private void bindChilds()
	{
		
	}

	public override string getModelName()
	{
		return "TopMaskPanel";
	}

	public override int getViewType()
	{
		return 7;
	}

	public override string getPackageName()
	{
		return "TopGuide";
	}

	public static TopMaskPanelData newData()
	{
		return new TopMaskPanelData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	public static int show(TopMaskPanelData showData = null)
	{
		if (showData == null)
		{
			showData = newData();
		}
		int serialID = GameC.fgui.addView(new TopMaskPanelLogic(), showData);
		serialIDDict[serialID] = serialID;
		return serialID;
	}

	public static void dispose(int serialID = -1)
	{
		if (serialID == -1)
		{
			int[] keys = serialIDDict.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				GameC.fgui.removeView(keys[i], false);
			}
			return;
		}
		GameC.fgui.removeView(serialID, false);
	}

	public override void onShow()
	{
		selfModel = model;
		init();
	}

	/// <summary>
	/// Does nothing when there is no guide sprite, leaving the mask image as built.
	/// </summary>
	public void init()
	{
		if (GameManager.game.guideSprite != null)
		{
			UnityEngine.Vector2 buttonSize = GameManager.game.guideSprite.size*GameManager.game.guideSprite.scale;
			UnityEngine.Vector2 buttonbPos = GameManager.game.guideSprite.LocalToGlobal(UnityEngine.Vector2.zero);
			buttonbPos = new UnityEngine.Vector2(buttonbPos.x / FairyGUI.UIContentScaler.scaleFactor, buttonbPos.y / FairyGUI.UIContentScaler.scaleFactor);
			UnityEngine.Vector2 buttonPivot = GameManager.game.guideSprite.pivot;
			bool isAnchor = GameManager.game.guideSprite.pivotAsAnchor;
			// The mask is 20 units larger than the scaled sprite in each dimension; e.g. a 200 by
			// 100 sprite at scale 1 gives 220 by 120.
			model.maskicon.SetSize(buttonSize.x+20, buttonSize.y+20);
			// With the pivot as anchor the global point is the pivot, so the mask is offset by its
			// own size times the pivot; e.g. x 400, width 220 and pivot 0.5 give 290, centring the
			// mask.
			if (isAnchor)
			{
				model.maskicon.position = new UnityEngine.Vector3(buttonbPos.x - model.maskicon.size.x * buttonPivot.x, buttonbPos.y - model.maskicon.size.y * buttonPivot.y, 0);
			}
			else
			{
				// Otherwise the mask starts at the sprite's origin, so the extra 20 units extend
				// only past the sprite's far edges.
				model.maskicon.position = new UnityEngine.Vector3(buttonbPos.x, buttonbPos.y, 0);
			}
		}
	}

	public override void onDispose()
	{
		base.onDispose();
	}
}
