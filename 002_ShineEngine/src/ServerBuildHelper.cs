/*
 * Works out the rectangle of map cells a service building covers and scales a flat range object to
 * that rectangle. Materials and visibility are set on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

//暂时用作绘制技术塔布尔
class ServerBuildHelper : MonoBehaviour
{
    public GameObject radiationObject; //范围01图模型
    public void Awake()
    {
        setActive(false);
    }
    public void setSize(int x, int z)
    {
        radiationObject.transform.localScale = new Vector3(x, 0.01f, z);
    }
    public List<Vector2Int> getListHoldPos(GServicebuildingConfig config, StructureModel model)
    {
        List<Vector2Int> Holdinlist = new List<Vector2Int>();
        // The range is built outward from the model's position, and the model's own size sits in
        // the middle.
        Vector2Int modelecentre = model.getPos();
        //便利地图的宽
        string[] sizeAll = config.volume.Split(',');
        // volume is "a,b"; e.g. position (10,10), volume "2,1" and size (1,1) start at (8,9) and
        // span 5 by 3, giving 15 cells.
        Vector2Int currentPos = new Vector2Int(modelecentre.x - int.Parse(sizeAll[0]), modelecentre.y - int.Parse(sizeAll[1]));
        int longValue = 2 * int.Parse(sizeAll[0]) + model.getSize().x;
        int heightValue = 2 * int.Parse(sizeAll[1]) + model.getSize().y;
        // The visual is scaled to the same width and height as the returned cell list.
        setSize(longValue, heightValue);
        for (int sizeX = 0; sizeX < longValue; sizeX++)
        {
            for (int sizeY = 0; sizeY < heightValue; sizeY++)
            {
                Vector2Int pos = new Vector2Int(currentPos.x + sizeX, currentPos.y + sizeY);
                Holdinlist.Add(pos);
            }
        }
        return Holdinlist;
    }
    //设置组件被激活
    public void setActive(bool active)
    {
        radiationObject.SetActive(active);
    }
    //设置材质
    public void setMat(Material mat)
    {
        // Requires a MeshRenderer on radiationObject; this replaces that renderer's material
        // instance.
        radiationObject.GetComponent<MeshRenderer>().material = mat;
    }
}
