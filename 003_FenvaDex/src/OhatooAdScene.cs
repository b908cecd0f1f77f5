/// <summary>
/// The ad scene a rewarded video is shown for; its name goes out as the rit_scene of the show
/// event. 其他 comes first, so default(OhatooAdScene) means "other".
/// </summary>
public enum OhatooAdScene
{
    其他,
    reward,
    production,
    Factory_Make_UnLock_WithoutVip,
    Adv202,
    上传广告位,
}
