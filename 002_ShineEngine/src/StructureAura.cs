/*
 * Manages one aura type on a structure: it picks nearby house structures, attaches its buff to
 * each and detaches it again when a house falls out of range or off the shared way. The aura's
 * settings and the keys of the buff managers it feeds live in an SDAuraData fetched lazily by
 * owner key and type. refreshAura first prunes existing buffs with checkBuff, then fills free
 * slots from getStructureModelList until checkPower says the cap is reached. Every attach or
 * detach updates both auradata.buffs and the target StructureBuffManager, so the two sides stay
 * paired.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StructureAura
{
    public StructureAuraManager auraManager;

    public int type;
    public string key => auraManager.key;


    /// <summary>
    /// Cached on first read of auradata; the lookup needs auraManager to already have its model
    /// set, since key reads it. A null result is fetched again on the next read.
    /// </summary>
    private SDAuraData _auradata;
    public SDAuraData auradata
    {
        get
        {
            if (_auradata == null)
            {
                _auradata = MapSystemUtils.getAuraData(key, type);
            }
            return _auradata;
        }
    }

    /// <summary>
    /// Starts open; the setter below only acts on real changes.
    /// </summary>
    private bool _isopen = true;

    /// <summary>
    /// Buff-manager keys saved on close and re-attached on reopen.
    /// </summary>
    private List<string> receiveAuraBuffManagerListTemp = new List<string>();
    public StructureAura(int type, StructureAuraManager parent)
    {
        this.type = type;
        auraManager = parent;
    }

    public bool isNeedWay
    {
        get
        {
            return auradata.isNeedWay;
        }
        set
        {
            auradata.isNeedWay = value;
        }
    }

    public bool isOverlay
    {
        get
        {
            return auradata.isOverlay;
        }
        set
        {
            auradata.isOverlay = value;
        }
    }



    public bool isOpen
    {
        get
        {
            return _isopen;
        }
        set
        {
            if (_isopen == value)
            {
                return;
            }
            // Closing saves the current keys before removeAllBuff empties auradata.buffs.
            // Reopening re-attaches every saved key whose model still exists, without running the
            // range, way or power checks again.
            _isopen = value;
            if (!_isopen)
            {
                receiveAuraBuffManagerListTemp.Clear();
                receiveAuraBuffManagerListTemp.AddRange(auradata.buffs);
                removeAllBuff();
            }
            else
            {
                for (int i = 0; i < receiveAuraBuffManagerListTemp.Count; i++)
                {
                    StructureBuffManager buffManager = getBuffManager(receiveAuraBuffManagerListTemp[i]);
                    if (buffManager != null)
                    {
                        addBuff(buffManager);
                    }
                }
                receiveAuraBuffManagerListTemp.Clear();
            }
        }
    }

    public void setPower(int power)
    {
        auradata.power = power;
    }


    public void setSize(int w,int h)
    {
        auradata.w = w;
        auradata.h = h;
    }


    public void destroy()
    {
        removeAllBuff();
    }

    public void checkBuff()
    {
        // Walks backwards because removeBuff deletes from auradata.buffs. Keys whose model no
        // longer exists are skipped and stay in the list.
        for (int i = auradata.buffs.Count - 1; i >= 0; i--)
        {
            StructureBuffManager buffManager = getBuffManager(auradata.buffs[i]);
            if (buffManager != null)
            {
                if (!checkRange(buffManager) || !checkWay(buffManager))
                {
                    ShineEngine.Ctrl.log("删除不满足条件的buff");
                    removeBuff(buffManager);
                }
            }
        }
    }


    public void refreshAura()
    {
        checkBuff();
        // Example with power 3 and two buffs attached: checkPower passes, one house is added, the
        // count reaches 3 and the loop breaks.
        if (_isopen && checkPower())
        {
            List<StructureModel> modellist = getStructureModelList();
            for (int i = 0; i < modellist.Count; i++)
            {
                StructureModel model = modellist[i];
                addBuff(model.buffs);
                if (!checkPower())
                {
                    break;
                }
            }
        }
    }


    public List<StructureModel> getStructureModelList()
    {
        // An owner that is not in front of a walk road gets no candidates.
        if (!auraManager.auraManagerModel.IsFrontWalkRoad())
        {
            return new List<StructureModel>();
        }
        List<StructureModel> list = GameManager.game.buildManager.getModelOfType(EBuildType.House);

        // Removes backwards so that RemoveAt does not shift entries that have not been checked
        // yet.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            StructureBuffManager buffManager = list[i].buffs;
            if (!checkRange(buffManager) || !checkWay(buffManager) ||!checkOverlay(buffManager))
            {
                list.RemoveAt(i);
            }
        }
        list = Utils.sortModelOfDistance(list, auraManager);
        return list;
    }

    public bool checkWay(StructureBuffManager buffmgr)
    {
        if (!isNeedWay)
        {
            return true;
        }
        // A way index of -1 on either side never matches, even when both are -1.
        if(buffmgr.buffManagerModel.getWayIndex() == -1 || auraManager.auraManagerModel.getWayIndex() == -1)
        {
            return false;
        }
        else if(buffmgr.buffManagerModel.getWayIndex() == auraManager.auraManagerModel.getWayIndex())
        {
            return true;
        }

        return false;
    }



    public bool checkOverlay(StructureBuffManager buffmgr)
    {
        // With overlay on, a house may carry this buff type from several structures, but not twice
        // from this one. With overlay off, it takes the buff only if it has none of this type yet.
        StructureBuff buff = buffmgr.buffManagerModel.buffs.getBuff(type);
        if (isOverlay)
        {
            if(buff != null && buff.auraProvideList.ContainsKey(auraManager.key))
            {
                return false;
            }
            return true;
        }
        else
        {
            if(buff == null)
            {
                return true;
            }
        }

        return false;
    }

    public bool checkPower()
    {
        // A power of zero or less means the number of buffs is not capped.
        if (auradata.power > 0 && auradata.buffs.Count >= auradata.power)
        {
            return false;
        }
        return true;
    }


    public bool checkRange(StructureBuffManager buffmgr)
    {
        // The box spans the owner's footprint widened by w and h on every side. For example, an
        // owner at (10,10) with size (2,2) and w=h=3 gives corners (7,7) and (15,15), so a house
        // whose corner is at (14,14) is in range. If w or h is zero or less, range is unlimited.
        if (auradata.w > 0 && auradata.h > 0)
        {
            Vector2Int size = auraManager.auraManagerModel.getSize();
            Vector2 pos1 = (Vector2)auraManager.auraManagerModel.getPos() - new Vector2(auradata.w, auradata.h);
            Vector2 pos2 = (Vector2)auraManager.auraManagerModel.getPos() + new Vector2(auradata.w, auradata.h) + new Vector2(size.x,size.y);

            Vector2Int pos = buffmgr.buffManagerModel.getPos();
            Vector2Int size2 = buffmgr.buffManagerModel.getSize();
            List<Vector2> checkList = new List<Vector2>();
            checkList.Add(pos);
            checkList.Add(pos + new Vector2(size2.x, 0));
            checkList.Add(pos + new Vector2(0, size2.y));
            checkList.Add(pos + new Vector2(size2.x, size2.y));

            foreach (Vector2 p in checkList)
            {
                if (Utils.checkInRange(pos1, pos2, p))
                {
                    return true;
                }
            }
            return false;
        }
        return true;
    }


    public void addBuff(StructureBuffManager buffManager)
    {
        // The key is recorded before the buff manager is told, and no check for duplicates is made
        // here.
        auradata.buffs.Add(buffManager.key);
        buffManager.addBuff(this);
    }

    public void removeBuff(StructureBuffManager buffManager)
    {
        // The buff manager is told first with this aura's type, then one occurrence of the key is
        // dropped.
        buffManager.removeBuff(type,this);
        auradata.buffs.Remove(buffManager.key);
    }

    public void removeAllBuff()
    {
        for (int i = auradata.buffs.Count - 1; i >= 0; i--)
        {
            StructureBuffManager buffManager = getBuffManager(auradata.buffs[i]);
            if (buffManager != null)
            {
                removeBuff(buffManager);
            }
        }
    }

    private StructureBuffManager getBuffManager(string key)
    {
        // Resolves a key through BuildManager.getModel; null when that structure is gone.
        StructureModel model = BuildManager.getModel(key);
        if(model != null)
        {
            return model.buffs;
        }
        return null;
    }


}
