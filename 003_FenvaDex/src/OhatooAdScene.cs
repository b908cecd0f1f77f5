/// <summary>
/// The ad scene a rewarded video is shown for; its name goes out as the rit_scene of the show
/// event.
/// </summary>
public enum OhatooAdScene
{
    reward,
    production,
    Factory_Make_UnLock_WithoutVip,
    Adv202,
}
