/*
 * Owns one StructureAura per aura type for a single structure model and fans open, refresh and
 * destroy calls out to each of them. update simply runs refreshAura on every aura. It also keeps
 * two id-keyed tables of add-buff and remove-buff callbacks, with ids handed out from one shared
 * counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StructureAuraManager
{
    public Dictionary<int, StructureAura> aurasList = new Dictionary<int, StructureAura>();

    public Dictionary<int, System.Action<int, StructureBuff>> addBuffListener = new Dictionary<int, System.Action<int, StructureBuff>>();
    public Dictionary<int, System.Action<int, StructureBuff>> removeBuffListener = new Dictionary<int, System.Action<int, StructureBuff>>();

    public StructureModel auraManagerModel;
    /// <summary>
    /// Valid only after setBelongModel has been called.
    /// </summary>
    public string key => auraManagerModel.structurekey;

    public void setBelongModel(StructureModel model)
    {
        auraManagerModel = model;
    }

    private bool _isopen = true;
    public bool isOpen
    {
        get
        {
            return _isopen;
        }
        set
        {
            // Each aura's own setter ignores values it already has.
            _isopen = value;
            foreach (KeyValuePair<int, StructureAura> kv in aurasList)
            {
                kv.Value.isOpen = _isopen;
            }
        }
    }


    public void destroy()
    {
        // Detaches buffs but keeps the auras in aurasList; removeAllAure also clears it.
        foreach (KeyValuePair<int, StructureAura> kv in aurasList)
        {
            kv.Value.destroy();
        }
    }

    public void update()
    {
        refreshAura();
    }


    public void refreshAura()
    {
        foreach (KeyValuePair<int, StructureAura> kv in aurasList)
        {
            kv.Value.refreshAura();
        }
    }

    public void addAura(SDAuraData auradata)
    {
        // Only the type is kept; the new aura fetches its data again through
        // MapSystemUtils.getAuraData. Any existing aura of that type is overwritten without its
        // destroy being called.
        int type = auradata.type;
        StructureAura auravalue = new StructureAura(type, this);
        aurasList[type] = auravalue;
    }

    public void removeAure(int type)
    {
        if (aurasList.ContainsKey(type))
        {
            aurasList[type].destroy();
            aurasList.Remove(type);
        }
    }

    public void removeAllAure()
    {
        foreach (KeyValuePair<int,StructureAura> kv in aurasList)
        {
            kv.Value.destroy();
        }
        aurasList.Clear();
    }

    public StructureAura getAure(int type)
    {
        if (aurasList.ContainsKey(type))
        {
            return aurasList[type];
        }
        return null;
    }

    private int _index = 0;

    /// <summary>
    /// The returned id is what destroyAddBuffListener needs to remove it later.
    /// </summary>
    public int registerAddBuffListener(System.Action<int,StructureBuff> func)
    {
        int index = _getIndex();
        addBuffListener.Add(index, func);
        return index;
    }

    public void destroyAddBuffListener(int key)
    {
        addBuffListener.Remove(key);
    }



    public int registerRemoveBuffListener(System.Action<int, StructureBuff> func)
    {
        int index = _getIndex();
        removeBuffListener.Add(index, func);
        return index;
    }

    public void destroyRemoveBuffListener(int key)
    {
        // An unknown id is ignored, because Dictionary.Remove returns false rather than throwing.
        removeBuffListener.Remove(key);
    }



    /// <summary>
    /// Pre-increments, so ids start at 1 and are unique across both listener tables.
    /// </summary>
    private int _getIndex()
    {
        _index++;
        return _index;
    }
}
