/*
 * Drives a fire-engine unit along point paths that buildManager builds between buildings.
 * createCar spawns it at a station (parentModel) and sends it to the first target. move tweens one
 * segment at a time and calls onArrive after the last point. On arrival at a fire, runAnimation
 * sprays water and, after a timer, puts the fire out and either drives to the next target or heads
 * home with IsFireEnd set. On arrival home, onArrive sends the car to a new target or destroys it.
 */
using System;
using ShineEngine;
using UnityEngine;
using System.Collections.Generic;

public class CarNode : MonoBehaviour {
    /// <summary>
    /// Building the car is driving to or serving; move overwrites it with each segment's buffModel.
    /// </summary>
    public StructureModel curBuffModel;
    /// <summary>
    /// Station the car set out from; destroyCar clears its fireEngine.
    /// </summary>
    public StructureModel parentModel;
    /// <summary>
    /// Heading code 0–3 chosen in move; getDirOfHouseCar reads it.
    /// </summary>
    private int carDir;
    /// <summary>
    /// True on the trip home, so the next onArrive takes the return branch instead of spraying.
    /// </summary>
    private bool IsFireEnd;
    private GameObject curCar;
    private int timerKey;

    public void setDir(int dir) {
        this.carDir = dir;
        this.transform.localRotation = Quaternion.Euler(0, Utils.getRotate((EDir)dir), 0);
    }

    /// <summary>
    /// Marks targetModel.fireEngine_wait before building the path. The path needs at least two
    /// points because posList[1] is read, and travel runs at 1000 ms per unit.
    /// </summary>
    public static CarNode createCar(StructureModel parentModel, StructureModel targetModel) {
        GameObject car = LoadControl.getAsset("unit/car/qt3020.prefab");
        CarNode component = car.GetComponent<CarNode>();
        component.curBuffModel = targetModel;
        component.parentModel = parentModel;
        targetModel.fireEngine_wait = component;
        List<Vector3> posList = component.createCarPath(parentModel, targetModel);
        car.transform.parent = GameManager.game.carManager.transform;
        car.transform.position = posList[0];
        component.move(car,posList[0], posList[1], 1, posList, 1000, parentModel, targetModel);
        return component;
    }

    public StructureModel getFireTarget() {
        return this.parentModel.getFireTarget();
    }

    public List<Vector3> createCarPath(StructureModel sendModel, StructureModel receiveModel) {
        return GameManager.game.buildManager.createCarPath(sendModel, receiveModel);
    }

    public void move(GameObject car, Vector3 start, Vector3 end, int curPosIndex, List<Vector3> parent, int speed, StructureModel auraModel, StructureModel buffModel) {
        this.curBuffModel = buffModel;
        int dir = 0;
        // Heading 1 is toward smaller z, 3 toward larger z, 2 toward smaller x and 0 toward larger
        // x. Diagonal or zero-length moves keep 0.
        if (end.x == start.x && end.z != start.z) {
            dir = end.z < start.z ? 1 : 3;
        }
        if (end.z == start.z && end.x != start.x) {
            dir = end.x < start.x ? 2 : 0;
        }
        this.setDir(dir);
        Vector3 sub = end - start;
        // Duration in ms is horizontal length times speed, so a 3-unit segment at 1000 takes 3000
        // ms. A zero-length segment counts as arrival at once and skips any remaining points, so
        // callers skip repeated start points.
        float v = Mathf.Sqrt(sub.x * sub.x + sub.z * sub.z) * speed;
        int aniIndex = 0;
        if (v == 0) {
            this.onArrive(car, auraModel);
            return;
        }
        aniIndex = Tween.vector3.create(start, end, (int)v
            , value => {
                // If the car object is destroyed mid-tween, the tween kills itself.
                if (car) {
                    car.transform.position = value;
                } else {
                    Tween.vector3.kill(aniIndex);
                    return;
                }
            }
            , () => {
                if (car) {
                    // Moves on to the next path point; after the last one the car has arrived.
                    if (++curPosIndex < parent.Count) {
                        Vector3 iterator = parent[curPosIndex];
                        this.move(car, end, iterator, curPosIndex, parent, speed, auraModel, buffModel);
                    } else {
                        this.onArrive(car, auraModel);
                        Tween.vector3.kill(aniIndex);
                    }
                } else {
                    Tween.vector3.kill(aniIndex);
                    return;
                }
            }, 1);
    }

    public void onArrive(GameObject car, StructureModel auraModel) {
        if (!this.IsFireEnd) {
            runAnimation(car, auraModel);
        } else {
            StructureModel target = auraModel.getFireTarget();
            if (target != null) {
                target.fireEngine_wait = this;
                IsFireEnd = false;
                List<Vector3> vl = GameManager.game.buildManager.createCarPath(auraModel, target);
                Vector3 v1 = vl[1];
                // Picks the first point that differs from vl[0] so the first segment has length.
                // It defaults to vl[1], so the path needs two points.
                for (int i = 0; i < vl.Count; i++) {
                    if (vl[i] == vl[0]) { } else {
                        v1 = vl[i];
                        break;
                    }
                }
                move(car, vl[0], v1, 1, vl, 1000, auraModel, target);
            } else {
                TimeDriver.instance.clearTimeOut(timerKey);
                this.destroyCar();
            }
        }
    }

    public void destroyCar() {
        // Frees the station's engine slot before the object is destroyed.
        parentModel.fireEngine = null;
        Destroy(this.gameObject);
    }

    public void setWaterDir(GameObject water) {
        // Yaw of 0 or 180 degrees relative to the car.
        water.transform.localRotation = Quaternion.Euler(0, getDirOfHouseCar() * 90, 0);
    }

    /// <summary>
    /// Returns 0 or 2 to turn the spray toward the target's side. For z-axis headings it compares
    /// the target's x with the car's x; for x-axis headings it compares the target's getPos().y
    /// with the absolute car z. It reads curCar, which runAnimation sets.
    /// </summary>
    public int getDirOfHouseCar() {
        if (this.carDir == 1) {
            if (curBuffModel.getPos().x > curCar.transform.position.x) {
                return 0;
            } else {
                return 2;
            }
        }

        if (this.carDir == 3) {
            if (curBuffModel.getPos().x > curCar.transform.position.x) {
                return 2;
            } else {
                return 0;
            }
        }

        if (this.carDir == 0) {
            if (curBuffModel.getPos().y > Math.Abs(curCar.transform.position.z)) {
                return 2;
            } else {
                return 0;
            }
        }

        if (this.carDir == 2) {
            if (curBuffModel.getPos().y > Math.Abs(curCar.transform.position.z)) {
                return 0;
            } else {
                return 2;
            }
        }

        return 0;
    }

    public void runAnimation(GameObject car, StructureModel auraModel) {
        GameObject waterEff = LoadControl.getAsset("sceneEffect/Water.prefab");
        waterEff.transform.parent = car.transform;
        waterEff.transform.localEulerAngles = new Vector3(-20, 0, 0);
        waterEff.transform.localPosition = new Vector3(0.12f, 0.17f, 0);
        // Must precede setWaterDir, which reads curCar's position.
        curCar = car;
        setWaterDir(waterEff);
        // After 1700 ms the fire is put out. The engine then heads for the next target, or heads
        // home with IsFireEnd set, so its next arrival runs the return branch of onArrive.
        timerKey = TimeDriver.instance.setTimeOut(() => {
            if (waterEff) {
                Destroy(waterEff);
                waterEff = null;
            }
            curBuffModel.setFire(false);
            StructureModel target = getFireTarget();
            if (target != null) {
                List<Vector3> vl = GameManager.game.buildManager.createCarPath(curBuffModel, target);
                // Unlike onArrive, the fallback here is vl[0]. If every point equals it, move gets
                // a zero-length segment and arrives at once.
                Vector3 v1 = vl[0];
                for (int i = 0; i < vl.Count; i++) {
                    if (vl[i] == vl[0]) { } else {
                        v1 = vl[i];
                        break;
                    }
                }
                move(car, vl[0], v1, 1, vl, 1000, auraModel, target);
            } else {
                // The trip home starts at the building just served, and curBuffModel is passed as
                // buffModel so it stays the current building.
                List<Vector3> vl = GameManager.game.buildManager.createCarPath(curBuffModel, auraModel);
                IsFireEnd = true;
                move(car, vl[0], vl[1], 1, vl, 1000, auraModel, curBuffModel);
            }
        }, 1700);
    }
}
