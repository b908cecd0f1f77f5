/*
 * Fills one entry of an unlock list with a name and an icon URL. oninit picks a lookup by its
 * flags. Each lookup returns a two-element list, name first and icon URL second, and oninit writes
 * both into the model.
 */
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;

public class ItemUnlockLogic : ItemLogic
{
    public void oninit(bool isbuild,int type,int subtype)
    {
        //bool isbuild=true,此时 type是模型类型123 ，subtype模型的id 例如:1,1
        //isbuild=false ,此时type是道具，subtype没用

		List<string> info = new List<string>();
		// When isbuild is true, type must be 1, 2 or 3. Any other value leaves info empty, and the
		// index on info[1] below then fails.
		if (isbuild)
        {
			if(type == 1)
            {
				info=houseFun(subtype);
			} else if (type == 2)
            {
				info= factroyFun(subtype);
			} else if(type == 3)
            {
				info= cityFun(subtype);
			}
		}
        else
        {
			info = itemFun(type);
		}
		// Index 1 is the icon URL and index 0 is the name, matching the order in which every
		// lookup below adds them.
		model.unlockIcon.asLoader.url = info[1];
		model.unlockName.text = info[0];

	}

	//@is City house factroy
	//@"建筑名字","图片"
	public List<string> houseFun(int sub)
    {
		List<string> info = new List<string>();

		GBuildinghouseConfig config= GBuildinghouseConfig.getG(sub);
		info.Add(config.name);
		// Building icons are addressed inside the UIBuildButtonView package, so config.icon is the
		// component name in that package; the factory and city lookups use the same package.
		info.Add("ui://UIBuildButtonView/" + config.icon);

		return info;
	}

	public List<string> factroyFun(int sub)
	{
		List<string> info = new List<string>();
		GFactoryConfig config = GFactoryConfig.getG(sub);
		info.Add(config.name);
		info.Add("ui://UIBuildButtonView/" + config.icon);
		return info;
	}

	public List<string> cityFun(int sub)
	{
		List<string> info = new List<string>();
		GServicebuildingConfig config = GServicebuildingConfig.getG(sub);
		info.Add(config.name);
		info.Add("ui://UIBuildButtonView/" + config.icon);
		return info;
	}

	public List<string> itemFun(int itemId)
    {
		List<string> info = new List<string>();
        info.Add(Utils.getItemName(itemId));
        info.Add(Utils.getItemTextureUrl(itemId));
		return info;
    }


    #region 内部属性
    //================ get|set ====================
    private new ItemUnlock model
    {
        get
        {
			return (ItemUnlock)_model;
		}
    }
	#endregion
}
