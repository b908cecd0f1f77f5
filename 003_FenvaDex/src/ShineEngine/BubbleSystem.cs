/*
 * Keeps, per building key, an ordered list of scene bubbles of which only the first is shown.
 * addBubble tags each bubble 'type_subtype', inserts it in ascending type-then-subtype order,
 * replaces any bubble with the same tag, and hooks the bubble's removal so it drops itself from
 * the group. Adding and removing by tag hide the current head, change the list, then show the new
 * head only when the group's visiable flag is set.
 */
using System;
using System.Collections.Generic;
using shine.data.store.local;
using ShineEngine;
using UnityEngine;

namespace ShineEngine
{
    /// <summary>
    /// 系统-气泡
    /// </summary>
    public class BubbleSystem : BaseSystem<SDBubbleData>
    {
        /// <summary>
        /// 初始化内存
        /// </summary>
        public override void onRegist()
        {
           
        }

        /// <summary>
        /// 实例化游戏数据
        /// </summary>
        public override void onInitSystem()
        {
            
        }

        /// <summary>
        /// 初始化监听
        /// </summary>
        public override void onStartUpdate()
        {

        }

        /// <summary>
        /// 帧循环
        /// </summary>
        public override void onUpdate(int dt)
        {

            
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        /// <param name="eventBindMap"></param>
        public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
        {
            eventBindMap[EnumSysEvent.addSceneBubble] = handleAddItem;
            eventBindMap[EnumSysEvent.removeBubble] = handleRemoveItem;
        }

        private void handleAddItem(BaseSystemEvt evt)
        {
            EventAddSceneBubbleData data = (EventAddSceneBubbleData)evt;
        }

        private void handleRemoveItem(BaseSystemEvt evt)
        {
            EventRemoveBubbleData data = (EventRemoveBubbleData)evt;
        }



    }

    public static class BubbleSystemUtils
    {
        //index 列表下标， type 气泡类型 subtype气泡子类型
       private static  Dictionary<string, BubbleGroup> bubbleDic = new Dictionary<string, BubbleGroup>();


        /// <summary>
        /// 当前气泡
        /// </summary>
        /// <returns></returns>
        public static SceneUIItemBase curBubble(string buildkey)
        {
            if (!bubbleDic.ContainsKey(buildkey))
            {
                return null;
            }
            List<SceneUIItemBase> list = bubbleDic[buildkey].list;

            if (list.Count > 0)
            {
                return list[0];
            }

            return null;
           
        }


        /// <summary>
        /// 获取气泡列表
        /// </summary>
        /// <returns></returns>
        public static List<SceneUIItemBase> getBubbles(string buildkey)
        {
            // A known key returns the group's live list. An unknown key returns a fresh list that
            // is not stored.
            if (!bubbleDic.ContainsKey(buildkey))
            {
                
                return new List<SceneUIItemBase>();
            }
            return bubbleDic[buildkey].list; 
           

        }


        /// <summary>
        /// 设置气泡可见性
        /// </summary>
        public static void setBubbleVisiable(string buildkey,bool visiable)
        {
            // The flag is kept on the group so later adds and removes respect it, and only the
            // head is toggled now. For a key with no group the call has no effect.
            if (bubbleDic.ContainsKey(buildkey))
            {
                bubbleDic[buildkey].visiable = visiable; 

                if (bubbleDic[buildkey].list.Count > 0)
                {
                    bubbleDic[buildkey].list[0].visiable = visiable;
                }

            }

		}


        /// <summary>
        /// 气泡层查询方法
        /// </summary>
        /// <returns></returns>
        public static SceneUIItemBase getBubble(string buildkey,int type,int subtype)
        {
            if (!bubbleDic.ContainsKey(buildkey))
            {
                return null;
            }
            var list = bubbleDic[buildkey].list;

            for (int i = 0; i < list.Count; i++)
            {
                SceneUIItemBase item = list[i];
                // Every bubble in a list carries an 'int_int' tag written by addBubble, which this
                // parsing relies on.
                string[] tags = item.tag.Split('_');
                int _type = Convert.ToInt32(tags[0]);
                int _subtype = Convert.ToInt32(tags[1]);
                if (type == _type && subtype == _subtype)
                {

                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 气泡层添加方法
        /// </summary>
        public static void addBubble(string buildkey, int type, int subtype, SceneUIItemBase bubble)
        {
            if (!bubbleDic.ContainsKey(buildkey))
            {
                BubbleGroup newbubble = new BubbleGroup();
                bubbleDic[buildkey] = newbubble;
            }

            var bubblegroup = bubbleDic[buildkey];

            bubble.visiable = false;
            var list = bubbleDic[buildkey].list;
            bubble.tag = type.ToString() + '_' + subtype.ToString();

            // The listener re-reads the tag when the bubble's _onUIItemListener fires, then
            // removes the bubble by that type and subtype.
            bubble.registerRemoveListener((item)=> {
                string[] tags = item.tag.Split('_');
                int _type = Convert.ToInt32(tags[0]);
                int _subtype = Convert.ToInt32(tags[1]);
                removeBubble(buildkey, _type, _subtype);
            });//注册的删除气泡的事件


            if (list.Count > 0)
            {
                list[0].visiable = false;
                //设置当前状态为不可见
            }

            //插入操作
            int index = 0;
            // Walk until the first entry with a greater type, or the same type and a greater
            // subtype. For example, 1_2, 3_0 plus a new 2_5 gives index 1, producing 1_2, 2_5,
            // 3_0.
            for (int i = 0; i < list.Count; i++)
            {
                SceneUIItemBase item = list[i];
                string[] tags = item.tag.Split('_');
                int _type = Convert.ToInt32(tags[0]);
                int _subtype = Convert.ToInt32(tags[1]);
                if(type < _type)
                {
                    break;
                }
                else if(type == _type)
                {
                    // A same-tagged entry is removed without advancing index, so the new bubble
                    // takes its slot. Clearing the old entry's listeners stops its later removal
                    // from removing the new bubble.
                    if(subtype == _subtype)
                    {
                        if (item != bubble)
                        {
                            item.removeAllRemoveListener();
                        }
                        list.RemoveAt(i);
                        break;
                    }
                    else if(subtype < _subtype)
                    {
                        break;
                    }
                }
                index++;
            }

            list.Insert(index, bubble);


            if (bubblegroup.visiable)
            {
                list[0].visiable = true;
                //设置第一个可见性显示
            }

        }


        /// <summary>
        /// 气泡层移除
        /// </summary>
        /// <returns></returns>
        public static void removeBubble(string buildkey)
        {
            if (!bubbleDic.ContainsKey(buildkey))
            {
                return;
            }
            var list = bubbleDic[buildkey].list;
            // Listeners are cleared so a bubble firing later cannot remove a same-tagged bubble
            // from a group re-created under this key.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].removeAllRemoveListener();
            }

            bubbleDic.Remove(buildkey);
		}



        /// <summary>
        /// 气泡层移除
        /// </summary>
        /// <returns></returns>
        public static void removeBubble(string buildkey, int type, int subtype)
        {
            if (!bubbleDic.ContainsKey(buildkey))
            {
                return ;
            }

            BubbleGroup group = bubbleDic[buildkey];
            var list = group.list;

            // The head is hidden first because it may be the bubble removed. If it survives, it is
            // shown again below.
            if (list.Count > 0)
            {
                list[0].visiable = false;
            }

            for (int i = 0; i < list.Count; i++)
            {
                SceneUIItemBase item = list[i];
                string[] tags = item.tag.Split('_');
                int _type = Convert.ToInt32(tags[0]);
                int _subtype = Convert.ToInt32(tags[1]);
                // Only the first match is removed; addBubble keeps tags unique within a group.
                if (type == _type && subtype == _subtype)
                {
                    list.RemoveAt(i);
                    break;
                }
            }

            if (group.visiable && list.Count > 0)
            {
                list[0].visiable = true;
            }

        }

    }

    /// <summary>
    /// Holds one building's ordered bubbles and a group-wide flag. visiable starts true, so a new
    /// group shows its head as soon as a bubble is added.
    /// </summary>
    public class BubbleGroup
    {
        public List<SceneUIItemBase> list = new List<SceneUIItemBase>();


        public bool visiable = true;

    }
}
