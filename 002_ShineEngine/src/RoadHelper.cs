/*
 * Shows and hides three effect objects for road placement: a placement cube, a removal cube and a
 * guide strip. The guide's length is scaled from a size value.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 路网建造时放置效果的辅助类
/// </summary>
public class RoadHelper : MonoBehaviour
{
    [SerializeField]
    public GameObject effectCube; //用于可以放置时的效果模型
    [SerializeField]
    public GameObject removeEffectCube; //用于替换RoadObject被拆除的效果模型
    [SerializeField]
    public GameObject guideEffect;

    private void Awake()
    {
        // All three objects must be assigned in the Inspector, since Awake dereferences them and
        // throws otherwise.
        setEffectActive(false);
        guideEffect.SetActive(false);
    }

    public void setEffectActive(bool isActive)
    {
        effectCube.SetActive(isActive);
    }
    public void setRemoveEffectActive(bool isActive)
    {
        removeEffectCube.SetActive(isActive);
    }

    void setGuideSize(int size)
    {
        // The strip spans size cells on each side plus the centre, e.g. size 3 gives a z scale of
        // 7, flattened to 0.01 in y.
        guideEffect.transform.localScale = new Vector3(1, 0.01f, size * 2 + 1);
    }

    public void showGuideEffect(int size)
    {
        guideEffect.SetActive(true);
        setGuideSize(size);
    }

    public void hideGuideEffect()
    {
        guideEffect.SetActive(false);
    }
}
