/*
 * Wraps a scene-anchored UI element with removal callbacks and a two-flag visibility rule. The
 * display object is shown only when visiable and _visiable are both true, and either setter
 * re-applies that rule. Callbacks are stored under ids from a counter shared by all instances and
 * are run together by _onUIItemListener.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace ShineEngine
{
    public class SceneUIItemBase
    {
        public int id ;
        /// <summary>
        /// Shared by every instance, so callback ids are unique across all items; the first id is
        /// 1.
        /// </summary>
        private static int _index;//气泡生成的唯一标识
        private bool _isVisiable = true;
        public bool _isVisiabletemp = true;//临时可见性
        public BaseModel item;//对象 SceneUIBubbleData 里使用这个
        public string tag = "";
        public GameObject target;//挂载对象
        public float target_h;//高度
        public Vector2 offset;//偏移量
        public Vector3 curPos = new Vector3(0, 0, 0);


        private Dictionary<int, Action<SceneUIItemBase>> removeUIItemListener = new Dictionary<int, Action<SceneUIItemBase>>();
       
        /// <summary>
        /// UI组件移除事件
        /// </summary>
        public void _onUIItemListener()
        {
            // A callback must not add or remove listeners on this item while it runs, since the
            // dictionary is being enumerated.
            foreach (KeyValuePair<int, Action<SceneUIItemBase>> entry in removeUIItemListener)
            {
                entry.Value(this);
            }

        }
        /// <summary>
        /// /这个事件注册不要内调用。在不需要这个事件的时候要及时删除同时参考 destroyRemoveListener 方法。
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        public int registerRemoveListener(Action<SceneUIItemBase> func)
        {
            // The returned id is the only handle destroyRemoveListener accepts.
            int index = _getIndex();
			removeUIItemListener.Add(index, func);

			return index;

		}

        public void destroyRemoveListener(int key)
        {
            removeUIItemListener.Remove(key);
        }
        public void removeAllRemoveListener()
        {
            removeUIItemListener.Clear();
        }

        public bool visiable
        {
            get
            {           
                return _isVisiable;
            }
            set
            {
                _isVisiable = value;
                // When item, its displayObject or its parent is null, the flag is only stored and
                // takes effect the next time either setter runs.
                if (item is not null && item.displayObject is not null)
                {
                    if (item.parent is not null)
                    {
                        if (_isVisiabletemp && _isVisiable)
                        {
                            item.displayObject.visible = true;
                        }
                        else
                        {
                            item.displayObject.visible = false;
                        }
                    }  
                }
            }
        }

        public bool _visiable
        {
            set
            {
                _isVisiabletemp = value;
                if (item is not null && item.displayObject is not null)
                {
                    if (item.parent is not null)
                    {
                        if (_isVisiabletemp && _isVisiable)
                        {
                            item.displayObject.visible = true;
                        }
                        else
                        {
                            item.displayObject.visible = false;
                        }
                    }
                }
            }
    }




        private int _getIndex()
        {
            _index += 1;
			return _index;
        }

    }
}
