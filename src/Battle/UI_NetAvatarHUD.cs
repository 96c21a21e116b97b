/// <summary>
/// The head-up bar of a net match's avatar, knowing it as the net avatar it is.
/// </summary>
public class UI_NetAvatarHUD : UI_AvatarHUD
{
	public Avatar_Net avatarNet;
}
