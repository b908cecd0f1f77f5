/*
 * Places circular markers for service lines, coloured by service type: water, electricity, or
 * rubbish for any other value. One overload puts a marker at the start or end of a LineRenderer
 * and pulls that line endpoint slightly toward its neighbouring point. The other places a marker
 * at a structure's position and sizes it from a given radius-like value.
 */
using UnityEngine;
using ShineEngine;

class LineNode : MonoBehaviour 
{
	public MeshRenderer inside;
	public MeshRenderer outer;

    public void init(int type, int servertype, LineRenderer parent) {
        this.transform.localScale = new Vector3(2.5f, 1f, 2.5f);
        this.transform.parent = parent.transform;
        // Type 1 uses the last point and its predecessor; any other type uses points 0 and 1, so
        // the line needs at least two points.
        int index = type == 1 ? parent.positionCount - 1 : 0;
        var position = parent.GetPosition(index);
        this.transform.position = position;
        var position2 = parent.GetPosition(type == 1 ? parent.positionCount - 2 : 1);
        // Only axis-aligned end segments are adjusted: with scale 2.5, the endpoint moves 2.5 / 2
        // × 0.25 = 0.3125 toward its neighbour and its y is set to 0.
        if (position2.x == position.x) {
            if (position2.z > position.z) {
                parent.SetPosition(index, new Vector3(position.x, 0, position.z + this.transform.localScale.z / 2 * 0.25f));
            } else {
                parent.SetPosition(index, new Vector3(position.x, 0, position.z - this.transform.localScale.z / 2 * 0.25f));
            }
        } else if(position2.z == position.z) {
            if (position2.x > position.x) {
                parent.SetPosition(index, new Vector3(position.x + this.transform.localScale.x / 2 * 0.25f, 0, position.z));
            } else {
                parent.SetPosition(index, new Vector3(position.x - this.transform.localScale.x / 2 * 0.25f, 0, position.z));
            }
        }
        this.outer.material = servertype == EnumServicesType.Water ? Common.waterMat : (servertype == EnumServicesType.Electricity ? Common.powerMat : Common.rubbishMat);
        this.inside.material = servertype == EnumServicesType.Water ? Common.waterMat1 : (servertype == EnumServicesType.Electricity ? Common.powerMat1 : Common.rubbishMat1);
    }

    public void init(float size, int servertype, StructureModel parent) {
        // Scale is size divided by 0.25, so size 1 gives a 4 × 4 marker; it is not parented to the
        // structure.
        this.transform.localScale = new Vector3(size / 0.25f, 1f, size / 0.25f);
        this.transform.position = parent.transform.position;
        this.outer.material = servertype == EnumServicesType.Water ? Common.waterMat : (servertype == EnumServicesType.Electricity ? Common.powerMat : Common.rubbishMat);
        this.inside.material = servertype == EnumServicesType.Water ? Common.waterMat1 : (servertype == EnumServicesType.Electricity ? Common.powerMat1 : Common.rubbishMat1);
    }

    public void OnDestroy() {
    }
}
